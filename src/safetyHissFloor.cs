/*
 * A floor trigger that moves the assigned player object to a fixed position three seconds after
 * the Player-tagged object enters.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class safetyHissFloor : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// Each entry starts its own timer.
		if (other.gameObject.tag == "Player") StartCoroutine(stuckTimer());
	}
	
	public virtual IEnumerator  stuckTimer (){
		yield return new WaitForSeconds(3);
		player.transform.position = new Vector3(0.0844726f,1.353897f,5.861212f);
		
	}
}
