using UnityEngine;
using System.Collections;

// The maniac's breathing, looping on this object's AudioSource: slow while he wanders, fast while
// he hunts.
public class maniacBreath : MonoBehaviour
{
	public AudioClip breathSlow;
	public AudioClip breathFast;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public void maniacBreathSlow ()
	{
		playBreath(breathSlow);
	}

	public void maniacBreathFast ()
	{
		playBreath(breathFast);
	}

	void playBreath (AudioClip breath)
	{
		// A call for the breathing already playing leaves it running instead of restarting it.
		if (audio.clip == breath && audio.isPlaying) return;

		audio.clip = breath;
		audio.loop = true;
		audio.Play();
	}
}
