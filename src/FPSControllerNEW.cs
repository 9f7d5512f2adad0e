using UnityEngine;
using System.Collections;

// The player's controller: a touch that begins on the left half of the screen is the joystick,
// and its offset from where it began walks the player's CharacterController.
public class FPSControllerNEW : MonoBehaviour
{
	public float forwardSpeed = 4;
	public float backwardSpeed = 2;
	public float sidestepSpeed = 3;

	public bool isWalking;

	CharacterController character;
	Footsteps footsteps;
	int stickFinger = -1;
	Vector2 stickStart;
	Vector2 stick;

	public void Start ()
	{
		character = GetComponent<CharacterController>();
		footsteps = GetComponent<Footsteps>();
	}

	public void Update ()
	{
		readStick();

		// Forward and back use their own speeds; the stick is full at a tenth of the screen height.
		float forward = stick.y * (stick.y > 0 ? forwardSpeed : backwardSpeed);
		float side = stick.x * sidestepSpeed;
		Vector3 move = transform.TransformDirection(new Vector3(side, 0, forward)) * Time.deltaTime;

		if (move != Vector3.zero)
		{
			character.Move(move);
			isWalking = true;
			footsteps.walk();
		}
		else if (isWalking)
		{
			isWalking = false;
			footsteps.stopwalk();
		}
	}

	void readStick ()
	{
		bool held = false;
		float full = Screen.height * 0.1f;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);

			if (stickFinger == -1 && touch.phase == TouchPhase.Began && touch.position.x < Screen.width / 2f)
			{
				stickFinger = touch.fingerId;
				stickStart = touch.position;
			}

			if (touch.fingerId == stickFinger && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				held = true;
				stick = new Vector2(Mathf.Clamp((touch.position.x - stickStart.x) / full, -1, 1), Mathf.Clamp((touch.position.y - stickStart.y) / full, -1, 1));
			}
		}

		// A lifted finger lets the stick go back to rest.
		if (!held)
		{
			stickFinger = -1;
			stick = Vector2.zero;
		}
	}
}
