/*
 * When the Player-tagged collider enters, it activates trigger and destroys this object, so it
 * fires only once.
 */
using UnityEngine;

using System;

[Serializable]
public class activateSpikPlattaTrigger : MonoBehaviour
{
	public GameObject trigger;
	
	public void OnTriggerEnter (Collider other)
	{
		
	
		if (other.gameObject.tag ==  "Player"){
			
			trigger.SetActive (true);
			
			Destroy(this.gameObject);
			
		}
	}
	
	
	
	
	
}
