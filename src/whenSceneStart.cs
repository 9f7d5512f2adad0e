/*
 * On scene start, applies the saved sensitivity to the main camera's yaw and pitch speeds, with
 * pitch at half of yaw.
 */
using UnityEngine;

[System.Serializable]
public class whenSceneStart : MonoBehaviour 
{	
	public GameObject sensitivityHolder;

	public virtual void Start ()
	{
		GameObject mainCamera = GameObject.Find("Main Camera"); 	
		CameraFollowExample customScript =  mainCamera.GetComponent<CameraFollowExample>(); 
		
		// A saved value under 10 falls back to a yaw of 150 and a pitch of 75.
		if(SaveSensitivityData.sliderValue < 10)
		{
			customScript.YawSpeed = 150;
			customScript.PitchSpeed = 75;
		}
		else
		{
			customScript.YawSpeed = SaveSensitivityData.sliderValue;
			customScript.PitchSpeed = SaveSensitivityData.sliderValue / 2;
		}
	}
	
	public virtual void Update()
	{

	}
}
