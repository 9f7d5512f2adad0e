/*
 * Starts hunger at 500 and drains it by hungerSpeed per second until it reaches 0, picking a meter
 * texture from 100-wide bands. In (0, 100] it blinks dangerLow. At 0 it blinks HeltUtsvulten and
 * sets utsvulten on the healthSystem so that health starts draining; this is cleared again while
 * hunger is above 0.
 */
using UnityEngine;
using System.Collections;

public class hungerSystem : MonoBehaviour {
	
	public  float  hunger;
	public GUITexture hungerMeter;
	public Texture hungerFull;
	public Texture hunger80;
	public Texture hunger60;
	public Texture hunger40;
	public Texture hunger20;
	public Texture hungerEmpty;
	public Texture tomHungerMeter;
	public float hungerSpeed;
	public  bool  danger;
	/// <summary>
	/// Set while HeltUtsvulten runs so that only one copy blinks at a time.
	/// </summary>
	public bool dangerUtsvulten;
	public GameObject healthHolder;
	
	// Use this for initialization
	public virtual void  Start (){
		hunger = 500;
		hungerMeter.texture = hungerFull;
	}
	public virtual IEnumerator dangerLow (){
		hungerMeter.texture = hunger20;
		yield return new WaitForSeconds(0.8f);
		hungerMeter.texture = hungerEmpty;
		yield return new WaitForSeconds(0.8f);
		danger = false;
	}
	public virtual IEnumerator HeltUtsvulten (){
		hungerMeter.texture = hungerEmpty;
		yield return new WaitForSeconds(0.8f);
		hungerMeter.texture = tomHungerMeter;
		yield return new WaitForSeconds(0.8f);
		dangerUtsvulten = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Drains only while hunger is positive, so the last frame can leave it a little below 0,
		// and then it stays there.
		if(hunger > 0){
			hunger -= Time.deltaTime*hungerSpeed;
		}
		
		if(hunger <= 500 && hunger > 400){
		 	hungerMeter.texture = hungerFull;
		}
		if(hunger <= 400 && hunger > 300){
		 	hungerMeter.texture = hunger80;
		}
		if(hunger <= 300 && hunger > 200){
		 	hungerMeter.texture = hunger60;
		}
		if(hunger <= 200 && hunger > 100){
		 	hungerMeter.texture = hunger40;
		}
		if(hunger <= 0){
		 	if(dangerUtsvulten == false){
		 		dangerUtsvulten = true;
		 		StartCoroutine(HeltUtsvulten());
		 	}
		 	// Written every frame while hunger is at 0, which keeps the health drain on.
		 	healthHolder.GetComponent<healthSystem>().utsvulten = true;
		}
		else{
			if(hunger > 0){
				healthHolder.GetComponent<healthSystem>().utsvulten = false;
			}
		 }
		if(hunger <= 100 && hunger > 0 && danger == false){
		 	danger = true;
		 	StartCoroutine(dangerLow());
		}
	}
}
