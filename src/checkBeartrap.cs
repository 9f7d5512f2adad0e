/*
 * Respawns a child object: when this object has no children, Update sets noBeartrap and starts
 * Beartraptimer. After 100 seconds, that coroutine instantiates newBeartrap at BearTrapSpawnPoint
 * as a child and clears the flag.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class checkBeartrap : MonoBehaviour
{
	public bool noBeartrap;
	public GameObject newBeartrap;
	public GameObject BearTrapSpawnPoint;
			
	public void Start ()
	{
	
	
	}
	
	
	public void Update ()
	{ 
		// The flag stops Update from starting a new timer every frame while one runs; if
		// noBeartrap starts true, no respawn ever happens.
		if (this.transform.childCount == 0 && noBeartrap==false){
			print ("No MYNT!!");
			noBeartrap=true;
			StartCoroutine(Beartraptimer());
		}
	}
	
	
  public IEnumerator Beartraptimer() { 
		  
		yield return new WaitForSeconds (100);
		GameObject beartrapObject = (GameObject)Instantiate (newBeartrap, BearTrapSpawnPoint.transform.position, BearTrapSpawnPoint.transform.rotation);
        beartrapObject.transform.parent = transform;
		noBeartrap=false;
	}
	
}
