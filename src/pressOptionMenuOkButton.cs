/*
 * Closes the options menu on release over this GUITexture, the inverse of pressOptionButton. It
 * shows the same five controls again, plays a click, and sets timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]
public class pressOptionMenuOkButton : MonoBehaviour {
  	public GameObject optionMenu;
	
	public GameObject eatButton;
	public GameObject appleCounter;
	public GameObject flashlightButton;
	public GameObject joystick;
	public GameObject joystickRing;
	
	public GameObject soundEffectsHolder;

	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				
				optionMenu.SetActive(false);
				
				eatButton.SetActive(true);
			    appleCounter.SetActive(true);
			    flashlightButton.SetActive(true);
			    joystick.SetActive(true);
			    joystickRing.SetActive(true);
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
				
				// Without this the game stays frozen, because pressOptionButton set the scale to
				// 0.
				Time.timeScale = 1;
			}
		 }
	   }
		
	}
}
