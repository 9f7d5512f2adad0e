/*
 * Opens the quit dialog on the Escape key, which Unity also reports for the Android back button.
 * It freezes game time, stops all sound through StopAllSound, and hides the options and on-screen
 * controls so that only the dialog remains.
 */
using UnityEngine;

[System.Serializable]
public class pressBackButton : MonoBehaviour {

	
	public GameObject quitGameMenu;
	public GameObject audioStop;
	public GameObject optionsMenu;
	public GameObject optionsButton;
	
	public GameObject eatButton;
	public GameObject appleCounter;
	public GameObject flashlightButton;
	public GameObject joystick;
	public GameObject joystickRing;
	
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	
	
	// Update is called once per frame
	public virtual void  Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale = 0;
			quitGameMenu.SetActive(true);
			audioStop.GetComponent<StopAllSound>().stopSounds();
			
			optionsMenu.SetActive(false);
			optionsButton.SetActive(false);
			
			eatButton.SetActive(false);
			appleCounter.SetActive(false);
			flashlightButton.SetActive(false);
			joystick.SetActive(false);
			joystickRing.SetActive(false);
			
			
		}
		
	}
}
