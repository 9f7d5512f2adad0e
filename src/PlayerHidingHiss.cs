using UnityEngine;
using System;

[Serializable]
public class PlayerHidingHiss :MonoBehaviour
{
	public GameObject ManiacMan;
	public GameObject ManiacMan2;
	public GameObject ManiacMan3;
	
	public void Start (){
		
	}
	
	
	public void Update(){
	}
	
	
	//En trigger som checkar om spelaren är gömd
	public void OnTriggerEnter (Collider other) {
		// Works like the locker trigger but only tells the three pursuers. Exit clears the flag
		// even if another hiding trigger still holds the player.
		if ( other.gameObject.tag == "Player"){
		
				((AIfollow) ManiacMan.GetComponent (typeof(AIfollow))).playerHiding = true;
				((AIfollow2) ManiacMan2.GetComponent (typeof(AIfollow2))).playerHiding = true;
				((AIfollow3) ManiacMan3.GetComponent (typeof(AIfollow3))).playerHiding = true;
		}
	}
	
	
	//En trigger som checkar om spelaren INTE är gömd
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player"){
		
				((AIfollow) ManiacMan.GetComponent (typeof(AIfollow))).playerHiding = false;
				((AIfollow2) ManiacMan2.GetComponent (typeof(AIfollow2))).playerHiding = false;
				((AIfollow3) ManiacMan3.GetComponent (typeof(AIfollow3))).playerHiding = false;
			
		}
	}
	
	

	
}
