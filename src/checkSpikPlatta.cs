/*
 * Respawns a child object: when this object has no children, Update sets noSpikPlatta and starts
 * SpikPlattatimer. After 10 seconds, that coroutine instantiates newSpikPlatta at
 * SpikPlattaSpawnPoint as a child and clears the flag.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class checkSpikPlatta : MonoBehaviour
{
	public bool noSpikPlatta;
	public GameObject newSpikPlatta;
	public GameObject SpikPlattaSpawnPoint;
			
	public void Start ()
	{
	
	
	}
	
	
	public void Update ()
	{ 
		// The flag stops Update from starting a new timer every frame while one runs; if
		// noSpikPlatta starts true, no respawn ever happens.
		if (this.transform.childCount == 0 && noSpikPlatta==false){
			print ("No MYNT!!");
			noSpikPlatta=true;
			StartCoroutine(SpikPlattatimer());
		}
	}
	
	
  public IEnumerator SpikPlattatimer() { 
		  
		yield return new WaitForSeconds (10);
		GameObject SpikPlattaObject = (GameObject)Instantiate (newSpikPlatta, SpikPlattaSpawnPoint.transform.position, SpikPlattaSpawnPoint.transform.rotation);
        SpikPlattaObject.transform.parent = transform;
		noSpikPlatta=false;
	}
	
}
