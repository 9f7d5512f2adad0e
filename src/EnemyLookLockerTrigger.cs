/*
 * When a collider tagged Maniac enters this trigger, sets ManiacSeeLocker true on the AIfollow,
 * AIfollow2 and AIfollow3 components of the three maniac objects; a Maniac leaving sets it false
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyLookLockerTrigger : MonoBehaviour
{
	public GameObject ManiacMan;
	public GameObject ManiacMan2;
	public GameObject ManiacMan3;
	public GameObject door;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Maniac")
		{
			ManiacMan.GetComponent<AIfollow>().ManiacSeeLocker = true;
			ManiacMan2.GetComponent<AIfollow2>().ManiacSeeLocker = true;
			ManiacMan3.GetComponent<AIfollow3>().ManiacSeeLocker = true;
		}
	}
	
	/// <summary>
	/// Any one Maniac leaving clears the flag for all three, even if another Maniac-tagged collider
	/// is still inside.
	/// </summary>
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Maniac")
		{
			ManiacMan.GetComponent<AIfollow>().ManiacSeeLocker = false;
			ManiacMan2.GetComponent<AIfollow2>().ManiacSeeLocker = false;
			ManiacMan3.GetComponent<AIfollow3>().ManiacSeeLocker = false;
		}
	}
	
}
