/*
 * Plays footstep audio and a head-bob animation for the player, choosing the clip by the tag of
 * the last surface the character controller touched. OnControllerColliderHit records the surface
 * in the three *Walk flags. walk starts the matching clip, and stopwalk silences everything. The
 * walking* flags remember which clip is already playing.
 */
using System;
using UnityEngine;

[Serializable]
public class Footsteps : MonoBehaviour
{
	public AudioClip footstepStairs;
	public AudioClip footstepCarpet;
	public AudioClip footstepConcrete;
	public bool isWalking;
	public bool carpetWalk;
	public bool concreteWalk;
	public bool stairsWalk;
	public GameObject headBob;
	public bool walkingCarpet;
	public bool walkingConcrete;
	public bool walkingStairs;

	public Footsteps ()
	{
		isWalking = true;
	}

	public virtual void Start ()
	{
		AudioSource source = this.GetComponent<AudioSource>();
		source.clip = footstepConcrete;
	}

	/// <summary>
	/// Safe to call every frame: the walking* flag for the current surface stops its clip from
	/// restarting. The other two flags are cleared, so a change of surface plays the new clip once.
	/// If no surface flag is set yet, only the head bob runs.
	/// </summary>
	public virtual void walk ()
	{
		isWalking = true;
		
		if (concreteWalk)
		{
			walkingCarpet = false;
			walkingStairs = false;
			
			if (!walkingConcrete)
			{
				this.audio.clip = footstepConcrete;
				this.audio.Play();
				walkingConcrete = true;
			}
		}
		else
		{
			if (carpetWalk)
			{
				walkingConcrete = false;
				walkingStairs = false;
				
				if (!walkingCarpet)
				{
					this.audio.clip = footstepCarpet;
					this.audio.Play();
					walkingCarpet = true;
				}
			}
			else
			{
				if (stairsWalk)
				{
					walkingConcrete = false;
					walkingCarpet = false;
					
					if (!walkingStairs)
					{
						this.audio.clip = footstepStairs;
						this.audio.Play();
						walkingStairs = true;
					}
				}
			}
		}
		
		headBob.animation.Play("HeadBobAnimation");
	}

	/// <summary>
	/// Clearing all walking* flags makes the next walk call restart its clip from the beginning.
	/// </summary>
	public virtual void stopwalk ()
	{
		walkingConcrete = false;
		walkingCarpet = false;
		walkingStairs = false;
		isWalking = false;
		this.audio.Stop();
		headBob.animation.Stop("HeadBobAnimation");
	}

	/// <summary>
	/// Tags other than these three leave the previous surface in place.
	/// </summary>
	public virtual void OnControllerColliderHit (ControllerColliderHit collision)
	{
		if (collision.collider.gameObject.tag == "Concrete")
		{
			concreteWalk = true;
			carpetWalk = false;
			stairsWalk = false;
		}
		else
		{
			if (collision.collider.gameObject.tag == "Carpet")
			{
				carpetWalk = true;
				concreteWalk = false;
				stairsWalk = false;
			}
			else
			{
				if (collision.collider.gameObject.tag == "Stairs")
				{
					stairsWalk = true;
					concreteWalk = false;
					carpetWalk = false;
				}
			}
		}
	}
}
