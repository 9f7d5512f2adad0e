/*
 * Every 200 seconds, picks one of the two bear trap places to enable and disables the other.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class randomBearTrapPlacering : MonoBehaviour 
{	
	public bool randomOnOff;
	public GameObject bearTrapPlace1;
	public GameObject bearTrapPlace2;
	public float randomNumber;
	
	public virtual void Start ()
	{
		// Range with integer arguments excludes the maximum, so this yields 1 or 2.
		randomNumber = Random.Range(1, 3);
		StartCoroutine(NewRandom());
	}
	
	public virtual void Update()
	{
		// randomOnOff makes each roll take effect only once; it stays set until NewRandom clears
		// it after the wait.
		if(randomNumber == 1 && randomOnOff == false)
		{
			randomOnOff = true;
			bearTrapPlace1.SetActive(true);
			bearTrapPlace2.SetActive(false);
			// Each time a placement is applied, a new 200-second wait starts for the next roll.
			StartCoroutine(NewRandom());
		}
		
		if(randomNumber == 2 && randomOnOff == false)
		{
			randomOnOff = true;
			bearTrapPlace1.SetActive(false);
			bearTrapPlace2.SetActive(true);
			StartCoroutine(NewRandom());
		}
	}
	
	/// <summary>
	/// After 200 seconds, a new roll from Range(1, 3) returns 1 or 2. Clearing randomOnOff lets
	/// Update act on the result.
	/// </summary>
	public virtual IEnumerator NewRandom() {
		yield return new WaitForSeconds (200);
		randomNumber = Random.Range (1, 3);
		randomOnOff = false;
	}
}
