/*
 * When a touch is released over this GUI texture, closes the how-to menu, restores the play and
 * quit buttons that pressHowButton hid, and plays the click sound.
 */
using System;
using UnityEngine;

[Serializable]
public class pressOkButton : MonoBehaviour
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
				howMenu.SetActive(false);
				playButton.SetActive(true);
				quitButton.SetActive(true);
				soundHolder.GetComponent<knappLjud>().klickKnapp();
			}
		}
	}
}
