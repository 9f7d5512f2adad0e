/*
 * Shows mynt at one of three spots, chosen at random and chosen again every 180 seconds.
 * randomOnOff latches once a spot is set, so Update acts once per roll. NewRandom waits, rolls
 * again and clears the latch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class randomMyntPlacering : MonoBehaviour {
	public bool randomOnOff;
	public GameObject myntPlace1;
	public GameObject myntPlace2;
	public GameObject myntPlace3;
	
	public float randomNumber;

	// Use this for initialization
	public virtual void  Start (){
	
	   // The integer overload gives 1, 2 or 3.
	   randomNumber = Random.Range(1,4);
	   StartCoroutine(NewRandom());
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	   
	  if(randomNumber == 1 && !randomOnOff){
	      randomOnOff = true;
	      myntPlace1.SetActive(true);
		  myntPlace2.SetActive(false);
	      myntPlace3.SetActive(false);
		  StartCoroutine(NewRandom());
	  }
	  
	  if(randomNumber == 2 && !randomOnOff){
	      randomOnOff = true;
	      myntPlace1.SetActive(false);
		  myntPlace2.SetActive(true);
	      myntPlace3.SetActive(false);
		  StartCoroutine(NewRandom());
	  }
	  
	  if(randomNumber == 3 && !randomOnOff){
	      randomOnOff = true;
	      myntPlace1.SetActive(false);
		  myntPlace2.SetActive(false);
	      myntPlace3.SetActive(true);
		  StartCoroutine(NewRandom());
	  }
	  
	}
	
	
	public virtual IEnumerator  NewRandom (){
	   // WaitForSeconds uses scaled time, so the wait does not advance while timeScale is 0.
	   yield return new WaitForSeconds(180);
	   randomNumber = Random.Range(1,4);
	   randomOnOff = false;
	}
}
