using UnityEngine;
using System.Collections;

public class EatApple : MonoBehaviour
{
	
	public int appleCount;
	public bool eating = false;
	
	public GUIText appleCountText;
	public GameObject hungerMeter;
	public GameObject soundEffectsHolder; // Sound Effects
	
	public GameObject HaveNoFoodText;
	
	public GameObject player;
	
	// Use this for initialization
	public void Start () {}
        
	// Update is called once per frame
	public void Update () 
	{
		// While the player is dead, taps are ignored and the count text stops updating.
		if (!player.GetComponent<healthSystem>().playerDead) //Script por player being dead
		{
			for(int i = 0; i < Input.touchCount; i++){
				// Fires when the finger lifts, and checks every touch, so several fingers in one
				// frame can each count as a tap.
				if(Input.touches[i].phase == TouchPhase.Ended && guiTexture.HitTest(Input.touches[i].position))
				{
					if (appleCount > 0)
					{
						// The eating flag blocks further apples for 2 seconds, even if several
						// taps land in the same frame.
						if (!eating)
						{
							appleCount--;
							// Hunger is set to 500, not added to, so eating at any hunger level
							// ends up at the same value.
							hungerMeter.GetComponent<hungerSystem>().hunger = 500; //Sets the player hunger bar
							eating = true;
							soundEffectsHolder.GetComponent<soundEffects>().eatApple(); // Sound Effect
							StartCoroutine(eatingApple());
						}	
					}
					else
					{
                         HaveNoFoodText.SetActive(true);
                         StartCoroutine(HaveNoFoodText.GetComponent<textInactivate>().timer());
						
						Debug.Log("Dont have any apples");
					}
					
				}
			}
			
			// "N0" adds group separators and no decimals, for example 1234 shows as "1,234" in
			// cultures that use commas.
			appleCountText.text = appleCount.ToString("N0");
		}
	}
	
	public IEnumerator eatingApple() //Prevents player from eating apples to fast
	{
		yield return new WaitForSeconds(2);
		eating = false;
		
	}
	
}
