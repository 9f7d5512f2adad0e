/*
 * The quit dialog's No button. On a touch released over this GUITexture, it undoes the back-button
 * pause: it resumes time and sound, closes the dialog, shows the options button and controls
 * again, and plays a click.
 */
using UnityEngine;

[System.Serializable]
public class pressNoButton : MonoBehaviour {

	
	public GameObject quitGameMenu;
	public GameObject audioStop;
	public GameObject optionsButton;
	
	public GameObject eatButton;
	public GameObject appleCounter;
	public GameObject flashlightButton;
	public GameObject joystick;
	public GameObject joystickRing;
	
	public GameObject soundEffectsHolder;
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	
	
	// Update is called once per frame
	public virtual void  Update () {
	   // The button acts on release. Each touch that ends over it in this frame runs the block.
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				Time.timeScale = 1;
				quitGameMenu.SetActive(false);
				audioStop.GetComponent<StopAllSound>().startSounds();
				optionsButton.SetActive(true);
				
			
				eatButton.SetActive(true);
				appleCounter.SetActive(true);
				flashlightButton.SetActive(true);
				joystick.SetActive(true);
				joystickRing.SetActive(true);
				
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
			}
		 }
	   }
		
	}
}
