/*
 * Tracks whether the locker door is open from which of its two animations is playing.
 */
using UnityEngine;

[System.Serializable]
public class lockerdoorscript : MonoBehaviour 
{
	public bool doorOpen;
	
	public virtual void Update ()
	{
		if(false == doorOpen && GetComponent<Animation>().IsPlaying("LockerDoorOpen") == true)
		{
			doorOpen = true;
			// Opening clears the tag, and closing does not restore it.
			gameObject.tag = "Untagged";
		}
		if(doorOpen == true && GetComponent<Animation>().IsPlaying("LockerDoorClose") == true)
		doorOpen = false;
	}
}
