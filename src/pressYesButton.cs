/*
 * The quit dialog's Yes button. On release over this GUITexture, it plays a click and loads the
 * Menu scene.
 */
using UnityEngine;

[System.Serializable]
public class pressYesButton : MonoBehaviour {
   
   
   
   public GameObject soundEffectsHolder;

	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				
				
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
				// timeScale is global and survives a scene load, so the pause has to be cleared
				// first.
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
		 }
	   }
		
	}
}
