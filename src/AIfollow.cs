using UnityEngine;
using System.Collections;

// The maniac's AI: patrols the waypoints Nav1..Nav14 and hunts the player once an eye has seen
// him (seePlayer), until the sight timer runs out.
public class AIfollow : MonoBehaviour
{
	public Transform target;
	public Transform player;
	public Transform[] navPoints;
	public NavMeshAgent navComponent;

	public GameObject animationHolder;
	public GameObject yellowRay1;
	public GameObject yellowRay2;
	public GameObject breathSoundHolder;
	public GameObject screamSoundHolder;
	public GameObject soundeffectsHolder;

	public AudioClip maniacFootstepsWalk;
	public AudioClip maniacFootstepsFollow;

	public bool seePlayer;
	public bool PlayerVisible;
	public bool playerHiding;
	public bool ManiacSeeLocker;
	public bool attackingPlayer;
	public bool maniacSeePlayer;
	public bool reduseraTimerHiding;

	public float playerVisibleTimer = 10;
	public float Stucktimer;
	public float yellowRayLenght = 20;
	public float attackRange = 4;
	public float maniacSpeed = 3.6f;
	public float rotationSpeed = 5;
	public float distance;

	public void Start ()
	{
		navComponent = GetComponent<NavMeshAgent>();
		navComponent.updateRotation = true;
		navComponent.speed = maniacSpeed;
		player = GameObject.Find("Player").transform;

		navPoints = new Transform[14];
		for (int i = 0; i < navPoints.Length; i++)
			navPoints[i] = GameObject.Find("Nav" + (i + 1)).transform;

		newNav();
		breathSoundHolder.GetComponent<maniacBreath>().maniacBreathSlow();
	}

	public void Update ()
	{
		distance = Vector3.Distance(player.position, transform.position);
		RaycastHit hit;

		// Sight ray: only a hit on the player (or on the own knife swinging in front of the eye)
		// counts as seeing him, and each such hit gives another 10 seconds of hunting.
		PlayerVisible = false;
		if (seePlayer && Physics.Raycast(yellowRay1.transform.position, yellowRay1.transform.TransformDirection(Vector3.forward), out hit, yellowRayLenght))
		{
			string hitTag = hit.collider.gameObject.tag;
			if (hitTag == "Player" || hitTag == "maniacKnife")
			{
				PlayerVisible = true;
				playerVisibleTimer = 10;
			}
		}

		if (seePlayer)
		{
			playerVisibleTimer -= Time.deltaTime;

			// Hiding cuts the time left to 2 seconds, once per hide.
			if (playerHiding && !reduseraTimerHiding)
			{
				reduseraTimerHiding = true;
				if (playerVisibleTimer > 2) playerVisibleTimer = 2;
			}

			if (playerVisibleTimer <= 0) seePlayer = false;
		}
		if (!playerHiding) reduseraTimerHiding = false;

		// Fast breathing and one scream per sighting; when the sighting ends (timer, or a caller
		// setting seePlayer false) slow breathing and off to a random waypoint.
		if (seePlayer && !maniacSeePlayer)
		{
			maniacSeePlayer = true;
			breathSoundHolder.GetComponent<maniacBreath>().maniacBreathFast();
			screamSoundHolder.GetComponent<MainManiacAudioControl>().maniacSeePlayer();
		}
		else if (!seePlayer && maniacSeePlayer)
		{
			maniacSeePlayer = false;
			playerVisibleTimer = 10;
			breathSoundHolder.GetComponent<maniacBreath>().maniacBreathSlow();
			StartCoroutine(randomNavAfterAttack());
		}

		if (seePlayer)
		{
			target = player;
			attackingPlayer = PlayerVisible && distance < attackRange;

			if (distance < attackRange)
			{
				Vector3 toPlayer = player.position - transform.position;
				toPlayer.y = 0;
				if (toPlayer != Vector3.zero)
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toPlayer), Time.deltaTime * rotationSpeed);
			}
		}
		else
		{
			// Patrol: a reached waypoint, or 40 seconds without reaching one, gives a new one.
			Stucktimer += Time.deltaTime;
			if (Vector3.Distance(target.position, transform.position) < 2 || Stucktimer > 40) newNav();
		}

		// An attack keeps the maniac standing; after the player is lost that stance lasts until
		// randomNavAfterAttack moves him on.
		navComponent.speed = attackingPlayer ? 0 : maniacSpeed;
		navComponent.stoppingDistance = seePlayer ? 2.3f : 0;
		navComponent.SetDestination(target.position);

		// Door ray: at a locker the player hides in, a closed door is opened.
		if (seePlayer && ManiacSeeLocker && Physics.Raycast(yellowRay2.transform.position, yellowRay2.transform.TransformDirection(Vector3.forward), out hit, 3))
		{
			GameObject door = hit.collider.gameObject;
			if (door.tag == "lockerDoor" && door.GetComponent<lockerdoorscript>().doorOpen == false)
			{
				door.animation.Play("LockerDoorOpen");
				door.tag = "Untagged";
				soundeffectsHolder.GetComponent<soundEffects>().openLockerDoor();
			}
		}

		bool moving = navComponent.velocity != Vector3.zero;

		if (attackingPlayer && seePlayer)
		{
			animationHolder.animation["attack"].speed = 0.6f;
			animationHolder.animation.CrossFade("attack");
		}
		else if (moving)
		{
			animationHolder.animation["Walk"].speed = 1.0f;
			animationHolder.animation.CrossFade("Walk");
		}
		else
		{
			animationHolder.animation["idle"].speed = 0.3f;
			animationHolder.animation.CrossFade("idle");
		}

		footsteps(moving);
	}

	void footsteps (bool moving)
	{
		if (audio == null) return;

		AudioClip step = seePlayer ? maniacFootstepsFollow : maniacFootstepsWalk;
		if (!moving)
		{
			if (audio.isPlaying) audio.Stop();
		}
		else if (!audio.isPlaying || audio.clip != step)
		{
			audio.clip = step;
			audio.loop = true;
			audio.Play();
		}
	}

	public void newNav ()
	{
		target = navPoints[Random.Range(0, navPoints.Length)];
		Stucktimer = 0;
	}

	/// <summary>
	/// Picks a random waypoint at once; after 10 seconds the attack stance ends and he moves on.
	/// </summary>
	public IEnumerator randomNavAfterAttack ()
	{
		newNav();
		yield return new WaitForSeconds(10);
		attackingPlayer = false;
	}
}
