/*
 * Each time this object's trigger touches a closed inner door, it takes 20 health from that door
 * and plays the smash clip at this object's position.
 */
using System;
using UnityEngine;

[Serializable]
public class ManiacArmSmash : MonoBehaviour
{
	public AudioClip smashSound;
	
	public virtual void Start()
	{}
	
	public virtual void Update()
	{}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// Horizontal and vertical doors carry different door components, so the tag decides which
		// one is read and written. All other tags are ignored.
		if (other.gameObject.tag == "innerdoorHClosed" || other.gameObject.tag == "innerdoorVClosed")
		{
			if (other.gameObject.tag == "innerdoorHClosed")
			{
				other.gameObject.GetComponent<OpenCloseDoor>().doorHealth = other.gameObject.GetComponent<OpenCloseDoor>().doorHealth - 20;
				AudioSource.PlayClipAtPoint(smashSound, transform.position);
			}
			else if (other.gameObject.tag == "innerdoorVClosed")
			{
				other.gameObject.GetComponent<OpenCloseDoorV>().doorHealth = other.gameObject.GetComponent<OpenCloseDoorV>().doorHealth - 20;
				AudioSource.PlayClipAtPoint(smashSound, transform.position);
			}
		}
	}
}
