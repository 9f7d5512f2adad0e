/*
 * When a Maniac-tagged collider enters, all three pursuers stop chasing and stop their audio,
 * their breathing slows, their eye objects are hidden and they start random navigation. When one
 * leaves, the eyes are shown and the retreat starts again. Each goAway run shows the eyes again
 * after 15 seconds, even if no exit happens.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ManiacHissDoortrigger : MonoBehaviour
{
	public GameObject Maniac;

	public GameObject Maniac2;

	public GameObject Maniac3;

	public GameObject ManiacEyes;

	public GameObject Maniac2Eyes;

	public GameObject Maniac3Eyes;

	public GameObject breathHolder1;

	public GameObject breathHolder2;

	public GameObject breathHolder3;
	
	public virtual void Start()
	{}
	
	public virtual void Update()
	{}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// Any one maniac entering resets all three pursuers, not only the one that touched the
		// trigger.
		if (other.gameObject.tag == "Maniac")
		{
			Maniac.GetComponent<AIfollow>().seePlayer = false;
			Maniac.GetComponent<AIfollow>().audio.Stop();
			breathHolder1.GetComponent<maniacBreath>().maniacBreathSlow();
			Maniac2.GetComponent<AIfollow2>().seePlayer = false;
			Maniac2.GetComponent<AIfollow2>().audio.Stop();
			breathHolder2.GetComponent<maniacBreath>().maniacBreathSlow();
			Maniac3.GetComponent<AIfollow3>().seePlayer = false;
			Maniac3.GetComponent<AIfollow3>().audio.Stop();
			breathHolder3.GetComponent<maniacBreath>().maniacBreathSlow();
			StartCoroutine(goAway());
			ManiacEyes.SetActive(false);
			Maniac2Eyes.SetActive(false);
			Maniac3Eyes.SetActive(false);
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Maniac")
		{
			ManiacEyes.SetActive(true);
			Maniac2Eyes.SetActive(true);
			Maniac3Eyes.SetActive(true);
			StartCoroutine(goAway());
		}
	}
	
	/// <summary>
	/// The followers' coroutines run on this component rather than on the followers, so disabling
	/// this object also stops their random navigation.
	/// </summary>
	public virtual IEnumerator goAway()
	{
		StartCoroutine(Maniac.GetComponent<AIfollow>().randomNavAfterAttack());
		StartCoroutine(Maniac2.GetComponent<AIfollow2>().randomNavAfterAttack());
		StartCoroutine(Maniac3.GetComponent<AIfollow3>().randomNavAfterAttack());
		yield return new WaitForSeconds(15f);
		ManiacEyes.SetActive(true);
		Maniac2Eyes.SetActive(true);
		Maniac3Eyes.SetActive(true);
		UnityEngine.Debug.Log("Maniac is going away");
	}
}
