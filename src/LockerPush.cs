/*
 * Accumulates an impact vector when a collider tagged "pusher" enters the trigger, pointing away
 * from the pusher and scaled by hitForce over mass.
 */
using UnityEngine;

public class LockerPush : MonoBehaviour
{
	public float hitForce = 20.5f;
	private Vector3 impact = Vector3.zero;
	public float mass = 3.0f;

	// Use this for initialization
	public void Start () {
	
	}
	
// Update is called once per frame
	public void Update () {
	
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "pusher") {
			Vector3 pushDir = transform.position - other.transform.position;
			AddImpact(pushDir * hitForce);
			
			Debug.Log("hit by pusher");
			
		} //if pushertag
	}
	
	public void AddImpact(Vector3 force)
	{
		Vector3 dir = force.normalized;
		// Fixing y at 50.5 before renormalizing tilts any push almost straight up.
		dir.y = 50.5f;
		impact += dir.normalized * force.magnitude / mass;
		
	}
}
