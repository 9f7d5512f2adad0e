/*
 * Destroys its own game object 180 seconds after it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyObjectTimer : MonoBehaviour 
{	
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds (180);
		Destroy(gameObject);
	}
}
