/*
 * Each frame, casts a ray along the forward axis up to eyeDistance; a hit on a Player-tagged
 * collider while robotIsDead is false sets seePlayer on seePlayerAlarm's AIfollow2 and restarts a
 * 10-second seePlayerTemp countdown.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyEye2 : MonoBehaviour
{
	public Transform target;
	public GameObject seePlayerAlarm;
	public GameObject animationHolder;
	
	public bool robotIsDead = false;
	public bool seePlayerTemp = false;
	public float seePlayerTimer = 0;
	public float eyeDistance = 0;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		RaycastHit hit;
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, forward * eyeDistance, Color.red);
		
        // The && chain short-circuits, so hit is read only after Raycast has returned true and
        // filled it, and a dead robot ignores any hit.
        if(Physics.Raycast(transform.position, forward, out hit, eyeDistance) && robotIsDead == false && hit.collider.gameObject.tag == "Player") 
        {
            seePlayerAlarm.GetComponent<AIfollow2>().seePlayer = true;
            seePlayerTemp = true;
            seePlayerTimer = 10;
        	print("See the Player");
        }
		
		if (seePlayerTemp == true)
			seePlayerTimer -= Time.deltaTime;
		
		if (seePlayerTimer <= 0)
		{
			seePlayerTemp = false;
			seePlayerTimer = 10;
		}
		
	}
	
}
