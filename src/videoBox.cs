/*
 * Places a box at local 0.5, 0.5 with a fixed scale and waits one second. It then moves the box up
 * and left and shrinks it every frame. The movement stops once the box reaches the target corner
 * at 0.35, 0.8, where it snaps to its final size.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class videoBox : MonoBehaviour 
{	
	public bool travelToPos;

	public virtual void Start ()
	{
		var tempVectorX = transform.localPosition; 
		tempVectorX.x = 0.5f;  
		transform.localPosition = tempVectorX;	

		var tempVectorY = transform.localPosition; 
		tempVectorY.y = 0.5f;  
		transform.localPosition = tempVectorY;	
		
		transform.localScale = new Vector3(0.2f, 0.33f, 1);
		StartCoroutine(timer());
	}
	
		public virtual void Update()
	{
		if(travelToPos == true)
		{
			var tempVectorPosY = transform.localPosition;
			tempVectorPosY.y += 0.032f;
			transform.localPosition = tempVectorPosY;
			
			var tempVectorPosX = transform.localPosition;
			tempVectorPosX.x -= 0.016f;
			transform.localPosition = tempVectorPosX;

			// The steps are per frame and not scaled by time, so the speed of the movement depends
			// on the frame rate.
			transform.localScale = transform.localScale - new Vector3(0.003f, 0.008f, 0);
		}

		// From 0.5, x needs 10 frames to fall to 0.35, and y needs 10 frames to rise to 0.8. By
		// then the scale is about 0.17 by 0.25 before it snaps to 0.11 by 0.18.
		if(transform.localPosition.x <= 0.35f && transform.localPosition.y >= 0.8f)
		{
			transform.localScale = new Vector3(0.11f, 0.18f, 1);

			var tempVectorPosXRight = transform.localPosition;
			tempVectorPosXRight.x = 0.35f;
			transform.localPosition = tempVectorPosXRight;
			
			var tempVectorPosYUp = transform.localPosition;
			tempVectorPosYUp.y = 0.8f;
			transform.localPosition = tempVectorPosYUp;

			travelToPos = false;
		}
	}
	
	public virtual IEnumerator timer()
	{
		yield return new WaitForSeconds (1);
		travelToPos = true;
	}
}
