using UnityEngine;

[System.Serializable]
public class openHissDoor : MonoBehaviour 
{
	public AudioClip hissDoorOpen;
	
	/// <summary>
	/// Plays the hiss clip at the door. OpenDoors calls it when the car has arrived and the door opens.
	/// </summary>
	public virtual void hissDoorLjud () => AudioSource.PlayClipAtPoint(hissDoorOpen, transform.position);
}
