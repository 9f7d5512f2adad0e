/*
 * Plays the hunting clip on this object's AudioSource from the start and then, each frame, raises
 * its volume while any of the three enemies sees the player and lowers it otherwise, fading in
 * quickly and out slowly.
 */
using UnityEngine;

public class fadeToHuntingMusic : MonoBehaviour {
	
	public AudioClip huntingMusic;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public  bool  huntingMusicPlaying;

	// Use this for initialization
	public virtual void  Start (){
		GetComponent<AudioSource>().clip = huntingMusic;
		GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Volume rises at 1.3 per second, reaching full about 0.77 s after silence, and falls at
		// 0.2 per second, taking 5 s to go from full to silent.
		if(enemy1.GetComponent<AIfollow>().seePlayer == false && enemy2.GetComponent<AIfollow2>().seePlayer == false && enemy3.GetComponent<AIfollow3>().seePlayer == false){
			huntingMusicPlaying = false;
		}
		else{
			huntingMusicPlaying = true;
		}
		
		if(huntingMusicPlaying == false){
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.2f*Time.deltaTime;
		}
		
		if(huntingMusicPlaying){
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 1.3f*Time.deltaTime;
		}
	}
}
