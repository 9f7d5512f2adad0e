/*
 * Decline button of the reward offer. On release over this GUITexture, it closes the offer and the
 * video box and sets the player's noMoreReward flag. It then restores the lamp, eat and
 * apple-counter controls and the option button, plays a click, and resumes time.
 */
using UnityEngine;

[System.Serializable]
public class pressNoReward : MonoBehaviour {

	
	public GameObject rewardedMenu;
	
	
	public GameObject lampButton;
	public GameObject EatButton;
	public GameObject appleCounter;
	public GameObject videoBox;
	public GameObject player;
	public GameObject optionButton;
	public GameObject soundEffectsHolder;
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	
	
	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				rewardedMenu.SetActive(false);
			
				player.GetComponent<healthSystem>().noMoreReward = true;
				lampButton.SetActive(true);
				EatButton.SetActive(true);
				appleCounter.SetActive(true);

				videoBox.SetActive(false);
				optionButton.SetActive(true);
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
				Time.timeScale = 1;

			}
		 }
	   }
		
	}
}
