/*
 * Start screen. Start freezes game time, and a touch released on this GUITexture runs GameStart
 * once, guarded by startFading. GameStart plays a click, resumes time, fades both start-screen
 * textures to transparent, then shows the controls and disables the start-screen object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startSkylt : MonoBehaviour {

  
  public GUITexture startscreen;
  public GUITexture startscreenOk;
  public GameObject startscreendisable;
  public GameObject joystick;
  public GameObject joystickRing;
  
  public GameObject eatButton;
  public GameObject appleCounter;
  public GameObject lightButton;
  public GameObject optionButton;
  public GameObject soundEffectsHolder;
  
  public float fadeBlackSpeed;
  public bool  startFading = false;
  
  public virtual IEnumerator  Fade ( float  startLevel ,   float  endLevel ,   float  duration  ){
		float  t = 0;
		// t rises by deltaTime times fadeBlackSpeed each frame, so a fadeBlackSpeed of 0.5 gives
		// about 2 seconds. Alpha is set before t is advanced, so the final alpha stays just above
		// endLevel.
		while(t < 1.0){
			var c = startscreen.color;
			c.a = Mathf.Lerp (startLevel, endLevel, t);
			startscreen.color = c;
			var c1 = startscreenOk.color;
			c1.a = Mathf.Lerp (startLevel, endLevel, t);
			startscreenOk.color = c1;
			yield return null;
			t += Time.deltaTime * fadeBlackSpeed;
		}
	}

	// Use this for initialization
	public virtual void  Start (){
	    
		Time.timeScale = 0;
		
	}
	
	
	// Update is called once per frame
	public virtual void  Update () {
	
	   
	  foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position ) && !startFading) {
				StartCoroutine(GameStart());
				startFading = true;
			}
		 }
	   }
		
	}
	
	public virtual IEnumerator  GameStart (){
	    soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
		// This must come before the fade. Time.deltaTime is 0 while timeScale is 0, so the fade
		// would never advance.
		Time.timeScale = 1;
		yield return StartCoroutine(Fade(1.0f,0,2.0f));
		joystick.SetActive(true);
		joystickRing.SetActive(true);
		
		eatButton.SetActive(true);
		appleCounter.SetActive(true);
		lightButton.SetActive(true);
		optionButton.SetActive(true);
		
		startscreendisable.SetActive(false);
	}
}
