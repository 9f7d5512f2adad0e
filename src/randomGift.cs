/*
 * Picks one of three gifts at start and keeps showing it. Random.Range with integer bounds 1 and 4
 * returns 1, 2 or 3. Update then turns on the matching object and its flag, which
 * pressOkGiftButton reads.
 */
using UnityEngine;

[System.Serializable]
public class randomGift : MonoBehaviour {
	
	public float randomNumber;
	public GameObject apple;
	public GameObject mynt;
	public GameObject health;
	public bool appleGift;
	public bool myntGift;
	public bool healthGift;
	
	// Use this for initialization
	public virtual void  Start (){
		randomNumber = Random.Range(1, 4);
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	   if(randomNumber == 1){
	      apple.SetActive(true);
		  appleGift = true;
	   }
	   if(randomNumber == 2){
	      mynt.SetActive(true);
		  myntGift = true;
	   }
	   if(randomNumber == 3){
	      health.SetActive(true);
		  healthGift = true;
	   }
		
	}
}
