/*
 * When a Player-tagged collider enters, plays the spikPlatta animation and sound, disables this
 * trigger so it fires once, and destroys spikPlatta twenty seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerRandomSpikPlatta : MonoBehaviour
{
	public GameObject spikPlatta;
	public AudioClip spikPlattaSound;
	
    void Start()
    {
    }
	
	
	void OnTriggerEnter(Collider other)
	{
        
		if (other.gameObject.tag == "Player")
		{
		spikPlatta.animation.Play("SpikPlatta");
		
		AudioSource.PlayClipAtPoint(spikPlattaSound, this.transform.position);
		
		StartCoroutine (destroyTrap());
		collider.enabled = false;
		}
	}
	
	public IEnumerator destroyTrap()
	{
		yield return new WaitForSeconds(20);
		Destroy(spikPlatta);
	}
	

}
