using UnityEngine;

[System.Serializable]
public class openHissDoor : MonoBehaviour 
{
	public AudioClip hissDoorOpen;
	
	/// <summary>
	/// Plays the hiss clip at the door. It has no callers in this code, so it is likely called from
	/// outside it.
	/// </summary>
	public virtual void hissDoorLjud () => AudioSource.PlayClipAtPoint(hissDoorOpen, transform.position);
}
