/*
 * The soundPlaying latch lets disarmAtrap call play every frame without restarting the clip, and
 * stop resets it.
 */
using UnityEngine;

public class playDisarmTrapSound : MonoBehaviour {
	
	public  AudioClip  disarmTrap;
	public bool soundPlaying;

	// Use this for initialization
	public virtual void  Start (){
	}
	
	public virtual void play(){
		if(soundPlaying == false){
			soundPlaying = true;
			audio.Play();
			Debug.Log("playing Sound");
		}
	}
	
	public virtual void stop(){
		audio.Stop();
		soundPlaying = false;
	}		
}
