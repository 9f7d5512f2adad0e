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
		
				ManiacMan.GetComponent<AIfollow>().playerHiding = true;
				ManiacMan2.GetComponent<AIfollow2>().playerHiding = true;
				ManiacMan3.GetComponent<AIfollow3>().playerHiding = true;
		}
	}
	
	
	//En trigger som checkar om spelaren INTE är gömd
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player"){
		
				ManiacMan.GetComponent<AIfollow>().playerHiding = false;
				ManiacMan2.GetComponent<AIfollow2>().playerHiding = false;
				ManiacMan3.GetComponent<AIfollow3>().playerHiding = false;
			
		}
	}
	
	

	
}
