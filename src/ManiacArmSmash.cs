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
		// Only closed inner doors take damage; open doors carry other tags and are ignored.
		if (other.gameObject.tag == "innerdoorHClosed" || other.gameObject.tag == "innerdoorVClosed")
		{
			if (other.gameObject.tag == "innerdoorHClosed")
			{
				((OpenCloseDoor)other.gameObject.GetComponent(typeof(OpenCloseDoor))).doorHealth = ((OpenCloseDoor)other.gameObject.GetComponent(typeof(OpenCloseDoor))).doorHealth - 20;
				AudioSource.PlayClipAtPoint(smashSound, transform.position);
			}
			else if (other.gameObject.tag == "innerdoorVClosed")
			{
				((OpenCloseDoorV)other.gameObject.GetComponent(typeof(OpenCloseDoorV))).doorHealth = ((OpenCloseDoorV)other.gameObject.GetComponent(typeof(OpenCloseDoorV))).doorHealth - 20;
				AudioSource.PlayClipAtPoint(smashSound, transform.position);
			}
		}
	}
}
