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
	
	/// <summary>
	/// Any object tagged Maniac entering calms all three maniacs at once, not just the one that
	/// entered.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Maniac")
		{
			((AIfollow)Maniac.GetComponent(typeof(AIfollow))).seePlayer = false;
			((AIfollow)Maniac.GetComponent(typeof(AIfollow))).audio.Stop();
			((maniacBreath)breathHolder1.GetComponent(typeof(maniacBreath))).maniacBreathSlow();
			((AIfollow2)Maniac2.GetComponent(typeof(AIfollow2))).seePlayer = false;
			((AIfollow2)Maniac2.GetComponent(typeof(AIfollow2))).audio.Stop();
			((maniacBreath)breathHolder2.GetComponent(typeof(maniacBreath))).maniacBreathSlow();
			((AIfollow3)Maniac3.GetComponent(typeof(AIfollow3))).seePlayer = false;
			((AIfollow3)Maniac3.GetComponent(typeof(AIfollow3))).audio.Stop();
			((maniacBreath)breathHolder3.GetComponent(typeof(maniacBreath))).maniacBreathSlow();
			// Eyes are hidden here and reshown by goAway after 15 seconds, or sooner when a maniac
			// leaves the trigger.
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
			// Leaving also starts goAway, so one pass through the trigger runs it twice and each
			// maniac gets two wander coroutines.
			StartCoroutine(goAway());
		}
	}
	
	/// <summary>
	/// Starts each maniac's wander coroutine without waiting on them, then waits 15 seconds before
	/// restoring the eyes.
	/// </summary>
	public virtual IEnumerator goAway()
	{
		StartCoroutine(((AIfollow)Maniac.GetComponent(typeof(AIfollow))).randomNavAfterAttack());
		StartCoroutine(((AIfollow2)Maniac2.GetComponent(typeof(AIfollow2))).randomNavAfterAttack());
		StartCoroutine(((AIfollow3)Maniac3.GetComponent(typeof(AIfollow3))).randomNavAfterAttack());
		yield return new WaitForSeconds(15f);
		ManiacEyes.SetActive(true);
		Maniac2Eyes.SetActive(true);
		Maniac3Eyes.SetActive(true);
		UnityEngine.Debug.Log("Maniac is going away");
	}
}
