/*
 * When a Player-tagged collider enters this trigger, plays the spike plate animation and sound,
 * then destroys the trigger so it fires only once.
 */
using UnityEngine;

[System.Serializable]
public class triggerSpikPlatta : MonoBehaviour 
{	
	public GameObject spikPlatta;
	public AudioClip spikPlattaSound;
	
	public virtual void Start ()
	{
	
	}
	
		public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			spikPlatta.animation.Play("SpikPlatta");
			AudioSource.PlayClipAtPoint(spikPlattaSound, transform.position);
			Destroy (gameObject);
		}
	}
}
