/*
 * Spawns newScareDoll as a child in Start, so childCount starts above zero. Whenever this object
 * has no children, Update sets noScareDoll and starts ScareDolltimer. After 100 seconds, that
 * coroutine spawns a replacement at ScareDollSpawnPoint and clears the flag.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class checkScareDoll : MonoBehaviour
{
	public bool noScareDoll;
	public GameObject newScareDoll;
	public GameObject ScareDollSpawnPoint;
			
	public void Start ()
	{
		GameObject ScareDollObject = (GameObject)Instantiate (newScareDoll, ScareDollSpawnPoint.transform.position, ScareDollSpawnPoint.transform.rotation);
        ScareDollObject.transform.parent = transform;
	
	}
	
	
	public void Update ()
	{ 
		// The flag allows only one pending respawn at a time; if noScareDoll starts true, no
		// respawn ever happens.
		if (this.transform.childCount == 0 && noScareDoll==false){
			print ("No MYNT!!");
			noScareDoll=true;
			StartCoroutine(ScareDolltimer());
		}
	}
	
	
  public IEnumerator ScareDolltimer() { 
		  
		yield return new WaitForSeconds (100);
		GameObject ScareDollObject = (GameObject)Instantiate (newScareDoll, ScareDollSpawnPoint.transform.position, ScareDollSpawnPoint.transform.rotation);
        ScareDollObject.transform.parent = transform;
		noScareDoll=false;
	}
	
}
