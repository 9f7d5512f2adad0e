/*
 * Tracks in hissOK whether one of three named colliders is inside this trigger. It starts true,
 * entering sets it true and leaving sets it false, even while another named collider is still
 * inside.
 */
using System;
using UnityEngine;

[Serializable]
public class HissDoorTrigger : MonoBehaviour
{
	public bool hissOK;

	public void Start ()
	{
		hissOK = true;
	}

	public void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "HissDoorBF" || other.gameObject.name == "HissDoorFL1" || other.gameObject.name == "HissDoorFL2")
		{
			hissOK = true;
		}
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "HissDoorBF" || other.gameObject.name == "HissDoorFL1" || other.gameObject.name == "HissDoorFL2")
		{
			hissOK = false;
		}
	}
}
