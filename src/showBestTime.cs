/*
 * Shows the saved best time from PlayerPrefs, where a missing key reads as 0.
 */
using System;
using UnityEngine;

[Serializable]
public class showBestTime : MonoBehaviour
{
	public GameObject newTimeHoursOB;
	public GUIText newTimeHours;
	public GUIText newTimeMinutes;
	public GUIText newTimeSeconds;

	public void Start ()
	{
		if (PlayerPrefs.GetInt("saveHours") > 0)
		{
			newTimeHoursOB.SetActive(true);
			// The format 00h pads to two digits and appends h, so 5 becomes 05h. The hours object
			// is only activated when hours are above zero.
			newTimeHours.text = PlayerPrefs.GetInt("saveHours").ToString("00" + "h");
		}
		
		// The format 00: gives 7 as 07:, which puts the separator before the seconds text.
		newTimeMinutes.text = PlayerPrefs.GetInt("saveMinutes").ToString("00" + ":");
		newTimeSeconds.text = PlayerPrefs.GetInt("saveSeconds").ToString("00");
	}

	public void Update ()
	{
	}
}
