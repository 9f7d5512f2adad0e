using UnityEngine;
using System.Collections;

// An inner door (H). OpenDoors and the break-open below play its clips; this script watches them
// and shows the door's state through its tag once a clip has played (2 s). The door never closes
// itself.
public class OpenCloseDoor : MonoBehaviour
{
	public bool doorOpen = false;
	public float doorHealth = 100;

	// OpenCloseDoorV swaps in the V clips and tags.
	protected string openClip = "InnerDoorHOpen";
	protected string closeClip = "InnerDoorHClose";
	protected string openTag = "innerdoorHOpen";
	protected string closedTag = "innerdoorHClosed";

	public void Start ()
	{
		doorHealth = 100;
	}

	public void Update ()
	{
		// ManiacArmSmash takes 20 a hit from the closed door; at 0 it breaks open, as good as new.
		if (doorHealth <= 0)
		{
			doorHealth = 100;
			animation.Play(openClip);
		}

		if (doorOpen == false)
		{
			if (animation.IsPlaying(openClip))
			{
				doorOpen = true;
				// No open or closed tag while it swings, so it can be neither tapped nor smashed.
				gameObject.tag = "Untagged";
				StartCoroutine(timerDooropen());
			}
		}
		else if (animation.IsPlaying(closeClip))
		{
			doorOpen = false;
			gameObject.tag = "Untagged";
			StartCoroutine(timerDoorclose());
		}
	}

	public IEnumerator timerDooropen ()
	{
		yield return new WaitForSeconds(2);
		gameObject.tag = openTag;
	}

	public IEnumerator timerDoorclose ()
	{
		yield return new WaitForSeconds(2);
		gameObject.tag = closedTag;
	}
}
