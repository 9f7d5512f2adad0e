/*
 * A one-time scare. When the Player-tagged object enters, it shows the doll and plays two sounds,
 * one at this spot and one through soundEffects. It then destroys this trigger so it cannot fire
 * again.
 */
using UnityEngine;

[System.Serializable]
public class scareDollTrigger : MonoBehaviour {

	public GameObject scareDoll;
	public AudioClip scareDollSound;
	public GameObject soundEffectsHolder;
	// Use this for initialization
	public virtual void  Start (){
		soundEffectsHolder = GameObject.Find("SoundEffects");
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Player") {
			scareDoll.SetActive(true);
			AudioSource.PlayClipAtPoint(scareDollSound, transform.position);
			soundEffectsHolder.GetComponent<soundEffects>().scareDoll();
			Destroy(this.gameObject);
			
		}
	}
}
