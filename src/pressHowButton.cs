/*
 * When a touch is released over this GUI texture, shows the how-to menu, hides the play and quit
 * buttons and plays the click sound. pressOkButton undoes this.
 */
using System;
using UnityEngine;

[Serializable]
public class pressHowButton : MonoBehaviour
{
	public GameObject howMenu;
	public GameObject playButton;
	public GameObject quitButton;
	public GameObject soundHolder;

	public void Start ()
	{
	}

	public void Update ()
	{
		foreach (Touch touch in  Input.touches) 
		{
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
				howMenu.SetActive(true);
				playButton.SetActive(false);
				quitButton.SetActive(false);
				soundHolder.GetComponent<knappLjud>().klickKnapp();
			}
		}
	}
}
