/*
 * Opens the horizontal inner door once a Maniac-tagged collider has stayed inside this trigger for
 * 10 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class SafetyDoorTrigger : MonoBehaviour
{
	public bool maniacStuck;

	public float stuckTimer;

	public GameObject door;
	
	public virtual void Start()
	{}
	
	public virtual void Update()
	{
		if (maniacStuck)
		{
			stuckTimer -= Time.deltaTime;
			if (stuckTimer <= 0f)
			{
				door.animation.Play("InnerDoorHOpen");
				maniacStuck = false;
				// A maniac still inside after the door opens gets no new enter event, so it must
				// leave and re-enter to start another countdown.
				stuckTimer = 10f;
			}
		}
		else if (!maniacStuck)
			stuckTimer = 10f;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Maniac")
			maniacStuck = true;
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Maniac")
			maniacStuck = false;
	}
}
