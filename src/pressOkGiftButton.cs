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
	   // Compared against each gift flag; only flags set true by randomGift grant anything.
	   bool  check = true;
	   
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				LightButton.SetActive(true);
			    EatButton.SetActive(true);
			    AppleCounter.SetActive(true);
			    // Adds 2 apples when the apple gift was drawn.
			    if(((randomGift)(object)randomGiftHolder.GetComponent(typeof(randomGift))).appleGift == check) {
				   ((EatApple)(object)appleHolder.GetComponent(typeof(EatApple))).appleCount = ((EatApple)(object)appleHolder.GetComponent(typeof(EatApple))).appleCount + 2;
				   ((soundEffects)(object)soundEffectsHolder.GetComponent(typeof(soundEffects))).pickUpApple();
				} 
				// Adds 2 coins when the coin gift was drawn.
				if(((randomGift)(object)randomGiftHolder.GetComponent(typeof(randomGift))).myntGift == check) {
				   ((myntCounter)(object)MyntHolder.GetComponent(typeof(myntCounter))).myntCount = ((myntCounter)(object)MyntHolder.GetComponent(typeof(myntCounter))).myntCount + 2;
				   ((soundEffects)(object)soundEffectsHolder.GetComponent(typeof(soundEffects))).pickUpCoin();
				} 
				// The health gift sets health to 100 rather than adding to it.
				if(((randomGift)(object)randomGiftHolder.GetComponent(typeof(randomGift))).healthGift == check) {
				   ((healthSystem)(object)HealthHolder.GetComponent(typeof(healthSystem))).health = 100;
				   ((soundEffects)(object)soundEffectsHolder.GetComponent(typeof(soundEffects))).pickUpHealth();
				}
				((healthSystem)(object)player.GetComponent(typeof(healthSystem))).noMoreReward = true;
				// Hiding the holder stops randomGift's Update from running while it stays
				// inactive.
				randomGiftHolder.SetActive(false);
				Time.timeScale = 1;
			}
		 }
	   }
		
	}
	public virtual void  Main (){}
}
