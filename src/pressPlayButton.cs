/*
 * Starts the game when a touch is released over this GUI texture. It hides all three menu buttons,
 * shows the loading text and loads the scene named Scene1.
 */
using System;
using UnityEngine;

[Serializable]
public class pressPlayButton : MonoBehaviour
{
	 public GameObject quitButton;
	 public GameObject howButton;
	 public GameObject playButton;
	 public GameObject loadingText;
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
				quitButton.SetActive(false);
				howButton.SetActive(false);
				playButton.SetActive(false);
				loadingText.SetActive(true);
				// Loading by name needs Scene1 to be listed in the build settings.
				Application.LoadLevel("Scene1");
				soundHolder.GetComponent<knappLjud>().klickKnapp();
			}
		}
	}
}
