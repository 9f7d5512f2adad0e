/*
 * Lets other code play one of two clips on this object's AudioSource. Each call replaces the
 * current clip and restarts playback.
 */
using System;
using UnityEngine;

[Serializable]
public class MainManiacAudioControl : MonoBehaviour
{
	public AudioClip seePlayerSound;
	public AudioClip scream;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public virtual void maniacSeePlayer ()
	{
		this.audio.clip = seePlayerSound;
		this.audio.Play();
	}

	public virtual void maniacScream ()
	{
		this.audio.clip = scream;
		this.audio.Play();
	}
}
