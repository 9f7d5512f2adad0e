/*
 * Tracks whether the Player-tagged collider is inside this trigger. It copies that state to the
 * playerHiding field of the three ManiacMan followers and shows doorButton while the player is
 * inside. On exit it also retags and closes the locker door and plays the close sound through
 * soundEffects.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerHiding :MonoBehaviour
{
	public GameObject ManiacMan;
	public GameObject ManiacMan2;
	public GameObject ManiacMan3;
	public GameObject doorButton;
	public bool playerHiding;
	public GameObject door;
	public GameObject soundeffectsHolder;
	
	public void Start (){
	
	}
	
	
	public void Update(){
	
	
	
		// Runs every frame while both hold, setting "lockerDoor" again each time. That tag matches
		// none of the tags OpenDoors reacts to, so taps on the door do nothing meanwhile.
		if (playerHiding && doorButton.GetComponent<LockerDoorButton>().doorClosed) {
			
				 			
		
		door.tag="lockerDoor";
		
		}
	
	}
	
	
	
	
	
	//En trigger som checkar om spelaren är gömd
	public void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player"){
		
				ManiacMan.GetComponent<AIfollow>().playerHiding = true;
				ManiacMan2.GetComponent<AIfollow2>().playerHiding = true;
				ManiacMan3.GetComponent<AIfollow3>().playerHiding = true;
			
			doorButton.SetActive (true);
			
			playerHiding = true;
			
		}
	}
	
	
	//En trigger som checkar om spelaren INTE är gömd
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player"){
		
				ManiacMan.GetComponent<AIfollow>().playerHiding = false;
				ManiacMan2.GetComponent<AIfollow2>().playerHiding = false;
				ManiacMan3.GetComponent<AIfollow3>().playerHiding = false;
			
			doorButton.SetActive (false);
			
			playerHiding = false;
			
				// Restores the tag OpenDoors opens on, so the locker can be tapped open again
				// after the player leaves.
				door.tag="lockerdoorclosed";
				
				door.animation.Play("LockerDoorClose");
				
				soundeffectsHolder.GetComponent<soundEffects>().closeLockerDoor();
		}
	}
	
	
	

	
}
