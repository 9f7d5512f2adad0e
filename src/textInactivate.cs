/*
 * Sets the object to a fixed local height on start, then moves it down 0.001 local units each
 * frame while travelDown is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class textInactivate : MonoBehaviour 
{
	public bool travelDown;
	
	public virtual void Start ()
	{
		var tempVectorPosY = transform.localPosition;
		tempVectorPosY.y = -5.085385f;
		transform.localPosition = tempVectorPosY;	
		travelDown = true;
	}
	
	public virtual void Update()
	{
		if(travelDown == true)
		{
			var tempVectorPosY = transform.localPosition;
			// The step is per frame and not scaled by time, so at 60 frames per second it moves
			// 0.06 units a second.
			tempVectorPosY.y -= 0.001f;
			transform.localPosition = tempVectorPosY;	
		}
	}
	
	/// <summary>
	/// When started, waits 3 seconds, resets the height and deactivates the object; nothing in this
	/// class starts it.
	/// </summary>
	public virtual IEnumerator timer()
	{
		yield return new WaitForSeconds (3);
		var tempVectorPosY = transform.localPosition;
		tempVectorPosY.y = -5.085385f;
		transform.localPosition = tempVectorPosY;	
		gameObject.SetActive(false);
	}
}
