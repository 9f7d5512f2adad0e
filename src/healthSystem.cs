/*
 * Tracks the player's health on a 0 to 100 scale and shows it on a meter with eighteen textures in
 * 5.5-wide bands. Below 16.5, one of three blink coroutines shows the meter instead. At zero, the
 * death sequence runs once. Health drains over time while the hunger system sets utsvulten, a
 * spike trigger or a bear trap removes 40, and a health pickup sets it back to 100.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class healthSystem : MonoBehaviour
{
	public float  health;
	public GUITexture healthMeter;
	public Texture healthFull;
	public Texture health17;
    public Texture health16;
    public Texture health15;
    public Texture health14;
    public Texture health13;
    public Texture health12;
    public Texture health11;
    public Texture health10;
    public Texture health9;
    public Texture health8;
    public Texture health7;
    public Texture health6;
    public Texture health5;
    public Texture health4;
	public Texture health3;
	public Texture health2;
	public Texture health1;
	public Texture healthEmpty;
	/// <summary>
	/// Health lost per second while utsvulten is true, scaled by Time.deltaTime.
	/// </summary>
	public float healthSpeed;
	/// <summary>
	/// Set while a blink coroutine runs, so only one starts at a time; each coroutine clears it
	/// after 1.6 s.
	/// </summary>
	public bool  danger;
	public bool  utsvulten;
	public AudioClip spikPlattaHitSound;
	public GUITexture bloodBorder;
	public bool  fadeBlood;
	public float fadeBloodSpeed;
	/// <summary>
	/// Latch that makes sure Update starts playerDie only once.
	/// </summary>
	public bool playerDead;

	public GameObject joystickRing;
	public GameObject joystick;
	public GameObject swipeArea;
	
	public GameObject maniac1;
	public GameObject maniac2;
	public GameObject maniac3;
	public GameObject playerDieAnimation;
	public GameObject blackScreen;
	public GameObject newTimeMinutes;
	public GameObject newTimeSeconds;
	public GameObject timeHolder;
	
	public GameObject playerStop;
	public MonoBehaviour playerStopscript;
	public GameObject player;

	public GameObject videoBox;
	/// <summary>
	/// While false, the reward video box appears once health reaches 55 or less.
	/// </summary>
	public bool noMoreReward;

	public GameObject soundHolder;

	// Use this for initialization
	public virtual void  Start (){
		health = 100;
		healthMeter.texture = healthFull;
		var borderColor = bloodBorder.guiTexture.color;
		borderColor.a = 0;
		bloodBorder.guiTexture.color = borderColor;
		
		playerStop = GameObject.Find("Main Camera");
		// The camera script is looked up by its string name, and playerDie later disables it.
		playerStopscript = playerStop.GetComponent("CameraFollowExample") as MonoBehaviour;
	}
	/// <summary>
	/// Untags the player, sends each maniac into its post-attack roaming coroutine and clears its
	/// seePlayer flag. It then zeroes the movement speeds and hides the touch controls. After 3 s
	/// it saves the time and shows the end screen, and after another 6 s it loads the Menu scene.
	/// </summary>
	public virtual IEnumerator playerDie (){
		playerDieAnimation.animation.Play("PlayerDie");
		soundHolder.GetComponent<soundEffects>().playerDie();
		gameObject.tag = "Untagged";
		StartCoroutine(maniac1.GetComponent<AIfollow>().randomNavAfterAttack());
		maniac1.GetComponent<AIfollow>().seePlayer = false;
		
		StartCoroutine(maniac2.GetComponent<AIfollow2>().randomNavAfterAttack());
		maniac2.GetComponent<AIfollow2>().seePlayer = false;
		
		StartCoroutine(maniac3.GetComponent<AIfollow3>().randomNavAfterAttack());
		maniac3.GetComponent<AIfollow3>().seePlayer = false;
		playerStopscript.enabled = false;
		player.GetComponent<FPSControllerNEW>().forwardSpeed = 0;
		player.GetComponent<FPSControllerNEW>().backwardSpeed = 0;
		player.GetComponent<FPSControllerNEW>().sidestepSpeed = 0;
		player.GetComponent<Footsteps>().stopwalk();
		joystickRing.SetActive(false);
		joystick.SetActive(false);
		swipeArea.SetActive(false);
		yield return new WaitForSeconds(3);
		// Save time
		timeHolder.GetComponent<timeInHouseCounter>().saveTime();
		blackScreen.SetActive(true);
		newTimeMinutes.SetActive(true);
		newTimeSeconds.SetActive(true);
		yield return new WaitForSeconds(6);
		Application.LoadLevel("Menu");
	}

	public virtual IEnumerator dangerLow3 (){
		healthMeter.texture = health3;
		yield return new WaitForSeconds(0.8f);
		healthMeter.texture = healthEmpty;
		yield return new WaitForSeconds(0.8f);
		danger = false;
	}

	public virtual IEnumerator dangerLow2 (){
		healthMeter.texture = health2;
		yield return new WaitForSeconds(0.8f);
		healthMeter.texture = healthEmpty;
		yield return new WaitForSeconds(0.8f);
		danger = false;
	}

	public virtual IEnumerator dangerLow1 (){
		healthMeter.texture = health1;
		yield return new WaitForSeconds(0.8f);
		healthMeter.texture = healthEmpty;
		yield return new WaitForSeconds(0.8f);
		danger = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(utsvulten){
			health -= Time.deltaTime*healthSpeed;
		}
		
		// Each band is 5.5 wide. For example, a health of 70 falls in (66, 71.5] and shows
		// health13.
		if(health <= 100 && health > 93.5f){
		 	healthMeter.texture = healthFull;
		}
    	if(health <= 93.5f && health > 88){
		 	healthMeter.texture = health17;
		}
		if(health <= 88 && health > 82.5f){
		 	healthMeter.texture = health16;
		}
		if(health <= 82.5f && health > 77){
		 	healthMeter.texture = health15;
		}
		if(health <= 77 && health > 71.5f){
		 	healthMeter.texture = health14;
		}
		if(health <= 71.5f && health > 66){
		 	healthMeter.texture = health13;
		}
		if(health <= 66 && health > 60.5f){
		 	healthMeter.texture = health12;
		}
		if(health <= 60.5f && health > 55){
		 	healthMeter.texture = health11;
		}
		if(health <= 55 && health > 49.5f){
		 	healthMeter.texture = health10;
		}
		if(health <= 49.5f && health > 44){
		 	healthMeter.texture = health9;
		}
		if(health <= 44 && health > 38.5f){
		 	healthMeter.texture = health8;
		}
		if(health <= 38.5f && health > 33){
		 	healthMeter.texture = health7;
		}
		if(health <= 33 && health > 27.5f){
		 	healthMeter.texture = health6;
		}
		if(health <= 27.5f && health > 22){
		 	healthMeter.texture = health5;
		}
		if(health <= 22 && health > 16.5f){
		 	healthMeter.texture = health4;
		}				
		// Below 16.5, a blink coroutine sets the meter instead of a fixed texture. Because danger
		// blocks new blinks, a health of 10 starts dangerLow2 only after any running blink ends.
		if(health <= 16.5f && health > 11 && danger == false){
		 	danger = true;
		 	StartCoroutine(dangerLow3());
		}
		if(health <= 11 && health > 5.5f && danger == false){
		 	danger = true;
		 	StartCoroutine(dangerLow2());
		}
		if(health <= 5.5f && health > 0 && danger == false){
		 	danger = true;
		 	StartCoroutine(dangerLow1());
		}
		if(health <= 0){
			healthMeter.texture = healthEmpty;
			// health can stay at or below zero for many frames, so playerDead keeps playerDie from
			// starting again.
			if(playerDead == false){
		 		playerDead = true;
		 		StartCoroutine(playerDie());
		 	}
		 }
		 
		 // While fadeBlood is false, alpha drops by 0.01 times fadeBloodSpeed each frame. With a
		 // speed of 1, the 0.5 set on a spike hit is gone after 50 frames.
		 if(bloodBorder.guiTexture.color.a > 0 && fadeBlood == false){
		 	var borderColor = bloodBorder.guiTexture.color;
			borderColor.a -= 0.01f*fadeBloodSpeed;
			bloodBorder.guiTexture.color = borderColor;
		}

		if(health <= 55 && noMoreReward == false){
			videoBox.SetActive(true);
		}
		// This runs after the show check, so at zero health the box ends up hidden.
		if(health <= 0){
			videoBox.SetActive(false);
		}
	}

	/// <summary>
	/// A spike plate takes 40 health and sets the blood border to half alpha, which Update then
	/// fades out.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider  other   ){
		if(other.gameObject.tag == "spikPlatta"){
			health -= 40;
			var borderColor = bloodBorder.guiTexture.color;
			borderColor.a = 0.5f;
			bloodBorder.guiTexture.color = borderColor;
			AudioSource.PlayClipAtPoint(spikPlattaHitSound, transform.position);
		}
	}
}
