/*
 * Opens the options menu on release over this GUITexture. It hides the eat, apple-counter,
 * flashlight and joystick controls and freezes game time; pressOptionMenuOkButton reverses each of
 * these steps.
 */
using UnityEngine;

[System.Serializable]
public class pressOptionButton : MonoBehaviour {
    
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
				
				optionMenu.SetActive(true);
				
			    eatButton.SetActive(false);
			    appleCounter.SetActive(false);
			    flashlightButton.SetActive(false);
			    joystick.SetActive(false);
			    joystickRing.SetActive(false);
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
				// Time is frozen last. Update and touch input keep running at timeScale 0, so the
				// menu stays usable.
				Time.timeScale = 0;
			}
		 }
	   }
		
	}
}
