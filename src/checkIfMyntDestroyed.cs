/*
 * When this object has no children left, it waits 100 seconds and then spawns a new mynt at the
 * spawn point as its child.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class checkIfMyntDestroyed : MonoBehaviour 
{	
	public bool noMynt;
	public GameObject newMynt;
	public GameObject myntSpawnPoint;


	public virtual void Start ()
	{
	
	}
	
	
	public virtual void Update ()
	{
		// noMynt stops Update from starting a second timer while one is pending.
		if(transform.childCount == 0 && noMynt == false)
		{
			print("No MYNT!!");
			noMynt = true;
			StartCoroutine(Mynttimer());
		}
	}
	
	public virtual IEnumerator Mynttimer() {
		yield return new WaitForSeconds (100);
		GameObject myntObject = (GameObject)Instantiate(newMynt, myntSpawnPoint.transform.position, myntSpawnPoint.transform.rotation);
		// Parenting the copy makes childCount nonzero again, which rearms the check.
		myntObject.transform.parent = transform;
		noMynt = false;
	}
}
