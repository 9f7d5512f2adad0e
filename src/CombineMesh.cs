/*
 * Merges the meshes of this object and all its children into one new mesh on its own MeshFilter at
 * startup, hides the source objects, then gives the merged result a MeshCollider.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMesh : MonoBehaviour
{
    public virtual void  Start (){

        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        for (int i=0; i<meshFilters.Length; i++){
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Vertices are baked in world space, so a rotation or scale left on this object is
            // applied to them a second time.
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        transform.localPosition = Vector3.zero;
        gameObject.AddComponent (typeof(MeshCollider));
        // Needed because GetComponentsInChildren includes this object's own filter, so the loop
        // deactivated it too.
        gameObject.SetActive(true);
    }
    
}
