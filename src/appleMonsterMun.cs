/*
 * Makes contact with the monster's bite trigger cost the player one apple and play a bite sound,
 * but only while the monster sees the player.
 */
using System;
using UnityEngine;

[Serializable]
public class appleMonsterMun : MonoBehaviour
{
	public AudioClip monsterBite;
	public GameObject monster;
	
	public GameObject appleCounter;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		// The count > 0 check keeps this trigger from taking the apple count below zero.
		if (other.gameObject.tag == "Player" && monster.GetComponent<appleMonster>().seePlayer && appleCounter.GetComponent<EatApple>().appleCount > 0)
		{
			appleCounter.GetComponent<EatApple>().appleCount = appleCounter.GetComponent<EatApple>().appleCount - 1;
			AudioSource.PlayClipAtPoint(monsterBite, this.transform.position);
		}
	}
}
