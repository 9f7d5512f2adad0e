/*
 * Every 200 seconds, picks one of the two scare doll places to enable and disables the other.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class randomScareDollPlace : MonoBehaviour 
{	
	public bool randomOnOff;
	public GameObject scareDollPlace1;
	public GameObject scareDollPlace2;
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
			scareDollPlace1.SetActive(true);
			scareDollPlace2.SetActive(false);
			// Each time a placement is applied, a new 200-second wait starts for the next roll.
			StartCoroutine(NewRandom());
		}
		
		if(randomNumber == 2 && randomOnOff == false)
		{
			randomOnOff = true;
			scareDollPlace1.SetActive(false);
			scareDollPlace2.SetActive(true);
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
