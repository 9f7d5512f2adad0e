/*
 * Opens the vertical inner door once a Maniac-tagged collider has stayed inside this trigger for
 * 10 seconds. Any exit restarts the countdown.
 */
using System;
using UnityEngine;

[Serializable]
public class SafetyDoorVTrigger : MonoBehaviour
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
				door.animation.Play("InnerDoorVOpen");
				maniacStuck = false;
				// Clearing the flag means a maniac still inside must exit and re-enter before the
				// countdown runs again.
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
