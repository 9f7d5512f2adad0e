/*
 * Watches this object's Animation each frame and, when a movement clip is playing, plays a sound
 * and waits for the ride before marking the arrival floor. HissBF, HissPL1 and HissPL2 name the
 * current floor and are all false during a ride. checkFloor stops Update from reacting again until
 * a coroutine clears it. Each coroutine sets its floor flag, colours the matching button green and
 * colours the other two red.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Hisskontroll : MonoBehaviour
{
	public bool HissBF;
	public bool HissPL1;
	public bool HissPL2;
	public bool checkFloor;
	public GameObject hissKnappBV;
	public GameObject hissKnappPL1;
	public GameObject hissKnappPL2;
	public AudioClip hissLjud;
	public AudioClip hissLjudLong;

	/// <summary>
	/// Only HissBF starts true, and button colours are not set until the first ride ends.
	/// </summary>
	public void Start ()
	{
		HissBF = true;
	}

	public void Update ()
	{
		// checkFloor is set in the same frame as the match, so each ride starts one coroutine and
		// one sound. If a clip is still playing when the coroutine clears checkFloor, the next
		// Update starts another cycle.
		if (!checkFloor)
		{
			if (this.GetComponent<Animation>().IsPlaying("HissUppPL1"))
			{
				StartCoroutine(hissOnPL1());
				HissPL1 = false;
				HissPL2 = false;
				HissBF = false;
				checkFloor = true;
				this.audio.PlayOneShot(hissLjud);
			}
			else
			{
				if (this.GetComponent<Animation>().IsPlaying("HissUppPL2"))
				{
					StartCoroutine(hissOnPL2());
					HissPL2 = false;
					HissPL1 = false;
					HissBF = false;
					checkFloor = true;
					this.audio.PlayOneShot(hissLjud);
				}
				else
				{
					// HissNerPL1 also ends in hissOnPL1, so HissUppPL1 and HissNerPL1 arrive at
					// the same floor.
					if (this.GetComponent<Animation>().IsPlaying("HissNerPL1"))
					{
						StartCoroutine(hissOnPL1());
						HissPL1 = false;
						HissPL2 = false;
						HissBF = false;
						checkFloor = true;
						this.audio.PlayOneShot(hissLjud);
					}
					else
					{
						if (this.GetComponent<Animation>().IsPlaying("HissNerBV"))
						{
							StartCoroutine(hissOnBF());
							HissBF = false;
							HissPL2 = false;
							HissPL1 = false;
							checkFloor = true;
							this.audio.PlayOneShot(hissLjud);
						}
						else
						{
							// The two clips that span BV and PL2 use the longer sound and a 14
							// second wait instead of 7.
							if (this.GetComponent<Animation>().IsPlaying("HissUppBVtillPL2"))
							{
								StartCoroutine(hissOnBFtillPL2());
								HissBF = false;
								HissPL2 = false;
								HissPL1 = false;
								checkFloor = true;
								this.audio.PlayOneShot(hissLjudLong);
							}
							else
							{
								if (this.GetComponent<Animation>().IsPlaying("HissNerPL2tillBV"))
								{
									StartCoroutine(hissOnPL2tillBV());
									HissBF = false;
									HissPL2 = false;
									HissPL1 = false;
									checkFloor = true;
									this.audio.PlayOneShot(hissLjudLong);
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator hissOnBF ()
	{
		yield return new WaitForSeconds(7);
		HissBF = true;
		HissPL2 = false;
		HissPL1 = false;
		checkFloor = false;
		hissKnappBV.renderer.material.color = Color.green;
		hissKnappPL1.renderer.material.color = Color.red;
		hissKnappPL2.renderer.material.color = Color.red;
	}

	public virtual IEnumerator hissOnPL1 ()
	{
		yield return new WaitForSeconds(7);
		HissPL1 = true;
		HissPL2 = false;
		HissBF = false;
		checkFloor = false;
		hissKnappBV.renderer.material.color = Color.red;
		hissKnappPL1.renderer.material.color = Color.green;
		hissKnappPL2.renderer.material.color = Color.red;
	}

	public virtual IEnumerator hissOnPL2 ()
	{
		yield return new WaitForSeconds(7);
		HissPL2 = true;
		HissPL1 = false;
		HissBF = false;
		checkFloor = false;
		hissKnappBV.renderer.material.color = Color.red;
		hissKnappPL1.renderer.material.color = Color.red;
		hissKnappPL2.renderer.material.color = Color.green;
	}

	public virtual IEnumerator hissOnBFtillPL2 ()
	{
		yield return new WaitForSeconds(14);
		HissPL2 = true;
		HissPL1 = false;
		HissBF = false;
		checkFloor = false;
		hissKnappBV.renderer.material.color = Color.red;
		hissKnappPL1.renderer.material.color = Color.red;
		hissKnappPL2.renderer.material.color = Color.green;
	}

	public virtual IEnumerator hissOnPL2tillBV ()
	{
		yield return new WaitForSeconds(14);
		HissPL2 = false;
		HissPL1 = false;
		HissBF = true;
		checkFloor = false;
		hissKnappBV.renderer.material.color = Color.green;
		hissKnappPL1.renderer.material.color = Color.red;
		hissKnappPL2.renderer.material.color = Color.red;
	}
}
