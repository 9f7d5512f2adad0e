/*
 * Performs the same startup merge as CombineMesh, baking every child's shared mesh into one new
 * mesh here, but adds no collider.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class CombineMesh2 : MonoBehaviour
{
    public virtual void  Start (){

        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        for (int i=0; i<meshFilters.Length; i++){
            combine[i].mesh = meshFilters[i].sharedMesh;
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        transform.localPosition = Vector3.zero;
        // Reactivates this object, which the loop switched off along with its children.
        gameObject.SetActive(true);
    }
    
}
