/*
 * Casts a ray forward from this object every frame. If the ray hits a Player-tagged collider while
 * robotIsDead is false, it sets seePlayer on the appleMonster component of seePlayerAlarm. It also
 * keeps a local sighting flag that clears about 10 seconds after the last hit.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyMonsterEye4 : MonoBehaviour
{
	public Transform target;

	public GameObject seePlayerAlarm;

	public GameObject animationHolder;

	public bool robotIsDead;

	public bool seePlayerTemp;

	public float seePlayerTimer;

	public float eyeDistance;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		RaycastHit hitInfo;
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, forward * eyeDistance, Color.red);
		// Only the first collider within eyeDistance counts, so anything in front of the player
		// blocks the sighting.
		if (Physics.Raycast(transform.position, forward, out hitInfo, eyeDistance) && !robotIsDead)
		{
			if (hitInfo.collider.gameObject.tag == "Player")
			{
				seePlayerAlarm.GetComponent<appleMonster>().seePlayer = true;
				seePlayerTemp = true;
				seePlayerTimer = 10f;
				print("See the Player");
			}
		}
		if (seePlayerTemp)
			seePlayerTimer -= Time.deltaTime;
		if (seePlayerTimer <= 0f)
		{
			seePlayerTemp = false;
			seePlayerTimer = 10f;
		}
	}
}
