/*
 * Plays the button click clip at this object's position; the menu buttons call klickKnapp.
 */
using System;
using UnityEngine;

[Serializable]
public class knappLjud : MonoBehaviour
{
	public AudioClip knappljud;

	public virtual void klickKnapp ()
	{
		AudioSource.PlayClipAtPoint(knappljud, this.transform.position);
	}
}
