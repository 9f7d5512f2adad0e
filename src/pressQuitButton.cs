/*
 * When a touch is released over this GUI texture, plays the click sound and then quits.
 * Application.Quit has no effect in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class pressQuitButton : MonoBehaviour
{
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
				soundHolder.GetComponent<knappLjud>().klickKnapp();
				Application.Quit();
			}
		}
	}
}
