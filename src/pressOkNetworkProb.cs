/*
 * Dismisses the network-problem notice. On release over this GUITexture, it hides the notice and
 * shows the Yes and No buttons again, which pressYesRewardButton hides when no ad is available,
 * then plays a click.
 */
using UnityEngine;

[System.Serializable]
public class pressOkNetworkProb : MonoBehaviour {
    
	public GameObject networkProbMenu;
	
	public GameObject eatButton;
	public GameObject appleCounter;
	public GameObject flashlightButton;
	public GameObject joystick;
	public GameObject joystickRing;
	
	public GameObject yesButton;
	public GameObject NoButton;
	public GameObject soundEffectsHolder;

	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				
				networkProbMenu.SetActive(false);
				
				
				yesButton.SetActive(true);
				NoButton.SetActive(true);
				
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
			}
		 }
	   }
		
	}
}
