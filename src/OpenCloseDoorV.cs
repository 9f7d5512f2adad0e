using UnityEngine;

// An inner door (V): the same door as OpenCloseDoor with the V clips and tags.
public class OpenCloseDoorV : OpenCloseDoor
{
	public OpenCloseDoorV ()
	{
		openClip = "InnerDoorVOpen";
		closeClip = "InnerDoorVClose";
		openTag = "innerdoorVOpen";
		closedTag = "innerdoorVClosed";
	}
}
