/*
 * Toggles a locker door between its closing and opening animations, with matching sounds, whenever
 * a touch is released over this object's GUI texture.
 */
using System;
using UnityEngine;

[Serializable]
public class LockerDoorButton : MonoBehaviour
{
	public bool doorClosed;
	public GameObject lockerDoor;
	public GameObject soundeffectsHolder;

	public void Start ()
	{
	}

	public void Update ()
	{
		foreach (Touch touch in  Input.touches) 
		{
			// Each matching touch toggles once, so two touches ending in the same frame flip the
			// state twice.
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
				if (!doorClosed)
				{
					lockerDoor.animation.Play("LockerDoorClose");
					doorClosed = true;
					soundeffectsHolder.GetComponent<soundEffects>().closeLockerDoor();
				}
				else
				{
					if (doorClosed)
					{
						lockerDoor.animation.Play("LockerDoorOpen");
						doorClosed = false;
						soundeffectsHolder.GetComponent<soundEffects>().openLockerDoor();
					}
				}
			}
		}
	}

	/// <summary>
	/// Re-enabling resets doorClosed, so the first tap after that plays the closing animation.
	/// </summary>
	public virtual void OnEnable ()
	{
		doorClosed = false;
	}
}
