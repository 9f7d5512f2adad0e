// A small working replacement of the camera-look script of a joystick asset package (outside code), written from its callers.
using UnityEngine;
using System.Collections;

// Sits on "Main Camera", whose parent is the player. A touch moving on the right half of the
// screen turns the player about Y and the camera about X; disabled, it turns nothing.
public class CameraFollowExample : MonoBehaviour
{
	public float YawSpeed = 150;
	public float PitchSpeed = 75;

	public void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.position.x < Screen.width / 2f) continue;

			float yaw = touch.deltaPosition.x / Screen.width * YawSpeed;
			float pitch = touch.deltaPosition.y / Screen.height * PitchSpeed;

			transform.parent.rotation = Quaternion.Euler(0, yaw, 0) * transform.parent.rotation;
			transform.localRotation = transform.localRotation * Quaternion.Euler(pitch, 0, 0);
		}
	}
}
