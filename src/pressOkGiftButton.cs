/*
 * Confirms a gift. On release over this GUITexture, it restores the light, eat and apple-counter
 * controls, then reads the flags set by the randomGift component and pays out two apples, two mynt
 * or full health, each with its own pickup sound. It then sets noMoreReward on the player, hides
 * the gift panel and resumes time.
 */
using UnityEngine;

[System.Serializable]
public class pressOkGiftButton : MonoBehaviour {

	public GameObject randomGiftHolder;
	public GameObject appleHolder;
	public GameObject MyntHolder;
	public GameObject HealthHolder;
	public GameObject soundEffectsHolder;
	
	public GameObject LightButton;
	public GameObject EatButton;
	public GameObject AppleCounter;
	
	public GameObject player;
	// Use this for initialization
	public virtual void  Start (){
	
	}



	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				LightButton.SetActive(true);
			    EatButton.SetActive(true);
			    AppleCounter.SetActive(true);
			    // The flags are checked one by one, so every flag that is set pays out.
			    if(randomGiftHolder.GetComponent<randomGift>().appleGift) {
				   appleHolder.GetComponent<EatApple>().appleCount = appleHolder.GetComponent<EatApple>().appleCount + 2;
				   soundEffectsHolder.GetComponent<soundEffects>().pickUpApple();
				} 
				if(randomGiftHolder.GetComponent<randomGift>().myntGift) {
				   MyntHolder.GetComponent<myntCounter>().myntCount = MyntHolder.GetComponent<myntCounter>().myntCount + 2;
				   soundEffectsHolder.GetComponent<soundEffects>().pickUpCoin();
				} 
				if(randomGiftHolder.GetComponent<randomGift>().healthGift) {
				   // Health is set to 100 outright rather than added to.
				   HealthHolder.GetComponent<healthSystem>().health = 100;
				   soundEffectsHolder.GetComponent<soundEffects>().pickUpHealth();
				}
				player.GetComponent<healthSystem>().noMoreReward = true;
				randomGiftHolder.SetActive(false);
				Time.timeScale = 1;
			}
		 }
	   }
		
	}
}
