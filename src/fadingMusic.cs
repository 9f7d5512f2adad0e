/*
 * Plays the background clip and does the reverse of the hunting-music fade: it ducks the volume
 * while any of the three enemies sees the player and brings it back once none does.
 */
using UnityEngine;

public class fadingMusic : MonoBehaviour {
	
	public AudioClip backgroundMusic;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public  bool  huntingMusicPlaying;

	// Use this for initialization
	public virtual void  Start (){
		GetComponent<AudioSource>().clip = backgroundMusic;
		GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(enemy1.GetComponent<AIfollow>().seePlayer == false && enemy2.GetComponent<AIfollow2>().seePlayer == false && enemy3.GetComponent<AIfollow3>().seePlayer == false){
			huntingMusicPlaying = false;
		}
		else{
			huntingMusicPlaying = true;
		}
		
		// Volume falls at 0.2 per second, taking 5 s to go from full to silent, and comes back at
		// 1.3 per second, taking about 0.77 s.
		if(huntingMusicPlaying){
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.2f*Time.deltaTime;
		}
		
		if(huntingMusicPlaying == false){
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 1.3f*Time.deltaTime;
		}
	}
}
