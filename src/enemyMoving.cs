/*
 * Copies the rigidbody's awake state into maniacMoving each frame and logs a message every frame
 * while it sleeps.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyMoving : MonoBehaviour
{
	 public bool maniacMoving;

	public void Start ()
	{
	}

	public void Update ()
	{
		if (this.rigidbody.IsSleeping())
		{
			print("Maniac Stop Moving!!");
			maniacMoving = false;
		}
		else
		{
			maniacMoving = true;
		}
	}
}
