using UnityEngine;
using System;

[Serializable]
public class TriggerManiacBild : MonoBehaviour
{
	/*GameObjects som kan behövas styras  */
	public GameObject maniacBild;
	
	/* Ljudfiler som ska spelas upp vid olika tillfällen  Storskärmen */
	public AudioClip scaryBild;
	
	
	/* Ska ej behövas vid körning av spelet, används av unity*/
	public void Start ()
	{
	
	}
	
	public void OnTriggerEnter (Collider other)
	{
		
	
		if (other.gameObject.tag ==  "Player"){
			maniacBild.animation.Play("ManiacBild");
			
			AudioSource.PlayClipAtPoint (scaryBild, transform.position);
			
			// Self-destruct makes the scare one-shot. PlayClipAtPoint makes its own temporary
			// source, so the sound keeps playing.
			Destroy(this.gameObject);
			
		}
	}
	
	
	
	
	
}
