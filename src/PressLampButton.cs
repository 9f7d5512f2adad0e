/*
 * Switches between flashlight and night-vision modes when a touch ends on this object's GUI
 * texture, but only while the player is alive. Each mode swaps the scene lighting and turns on its
 * own light object. It also sets the three maniacs' eye distances and yellowRayLenght to 7 in
 * night vision or 20 under the flashlight. Every frame the battery of the mode in use drains and
 * the other one recharges up to 100. An empty battery forces dim lighting and the range of 7.
 * Battery percentages are written to text each frame, and a charge below 10 makes batteryBlink
 * flash the icon, one blink cycle at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PressLampButton : MonoBehaviour 
{	
	/// <summary>
	/// True while night vision is the active mode; each tap in Update flips it.
	/// </summary>
	public bool lightOff;
	public GameObject spotlight;
	public GameObject nightVision;
	
	public GameObject ManiacEyeFW;
	public GameObject ManiacEyeBack;
	public GameObject Maniac2EyeFW;
	public GameObject Maniac2EyeBack;
	public GameObject Maniac3EyeFW;
	public GameObject Maniac3EyeBack;
	public GameObject Maniac;
	public GameObject Maniac2;
	public GameObject Maniac3;
	
	public Texture nightVisionTexture;
	public Texture flashlightTexture;
	public GUITexture button;
	
	/// <summary>
	/// Charge in percent. Start sets it to 100, and recharging clamps it at 100, but draining has
	/// no lower clamp.
	/// </summary>
	public float batteryNightVisionNumber;
	public float batteryFlashlightNumber;
	public GameObject BatteryNightVision;
	public GameObject BatteryFlashlight;
	public GUIText batteryNightVisionText;
	public GUIText batteryFlashlightText;
	/// <summary>
	/// Drain per second for the mode in use; batteryspeedUp is the recharge per second for the idle
	/// mode. At a drain of 5, a full battery empties in 20 seconds.
	/// </summary>
	public float batteryspeedDown;
	public float batteryspeedUp;
	
	/// <summary>
	/// Set when the charge reaches zero, which stops further drain; it clears once the charge is
	/// above zero again.
	/// </summary>
	public bool noBatteryFlashlight;
	public bool noBatteryNightvision;
	/// <summary>
	/// True while a batteryBlink coroutine is running, so Update starts at most one at a time.
	/// </summary>
	public bool batteryStartBlink;
	
	public GameObject batteryIcon;
	
	public GameObject soundEffectsHolder;
	
	public GameObject player;

	public virtual void Start () 
	{
		// The game begins in flashlight mode, so the button shows the texture for switching to
		// night vision.
		spotlight.SetActive(true);
		button.texture = nightVisionTexture;
		batteryNightVisionNumber = 100;
		batteryFlashlightNumber = 100;
	}
	
	public virtual void Update ()
	{
		// Once the player's healthSystem reports death, nothing here runs: no taps, drain,
		// recharge or text updates.
		if(player.GetComponent<healthSystem>().playerDead == false)
		{
			foreach (Touch touch in Input.touches)
			{
				// Reacting only to the Ended phase makes each tap toggle once, rather than every
				// frame the finger is down.
				if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
				{
					Debug.Log("Lamp button pressed");
					if(lightOff == false)
					{
						RenderSettings.ambientLight = new Color(0.012f, 0.384f, 0f, 1);
						RenderSettings.fogColor = new Color(0f, 0.529f, 0.071f, 1);
						Camera.main.backgroundColor = new Color(0.02f, 0.537f, 0f, 1);
						spotlight.SetActive(false);
						nightVision.SetActive(true);
						lightOff = true;
							
						// Night vision cuts each maniac's eye distance and ray length to 7; the
						// flashlight branch puts them back to 20.
						ManiacEyeFW.GetComponent<EnemyEye>().eyeDistance = 7;
						ManiacEyeBack.GetComponent<EnemyEye>().eyeDistance = 7;
						Maniac2EyeFW.GetComponent<EnemyEye2>().eyeDistance = 7;
						Maniac2EyeBack.GetComponent<EnemyEye2>().eyeDistance = 7;
						Maniac3EyeFW.GetComponent<EnemyEye3>().eyeDistance = 7;
						Maniac3EyeBack.GetComponent<EnemyEye3>().eyeDistance = 7;
						
						Maniac.GetComponent<AIfollow>().yellowRayLenght = 7;
						Maniac2.GetComponent<AIfollow2>().yellowRayLenght = 7;
						Maniac3.GetComponent<AIfollow3>().yellowRayLenght = 7;
						
						BatteryFlashlight.SetActive(false);
						BatteryNightVision.SetActive(true);
						// The button always shows the mode that the next tap will switch to.
						button.texture = flashlightTexture;
						batteryIcon.SetActive(true);
						soundEffectsHolder.GetComponent<soundEffects>().nightVisionOn();
					}
						
					else if(lightOff == true)
					{
						RenderSettings.ambientLight = Color.white;
						RenderSettings.fogColor = Color.black;
						Camera.main.backgroundColor = Color.black;
						spotlight.SetActive(true);
						nightVision.SetActive(false);
						lightOff = false;
							
						ManiacEyeFW.GetComponent<EnemyEye>().eyeDistance = 20;
						ManiacEyeBack.GetComponent<EnemyEye>().eyeDistance = 20;
						Maniac2EyeFW.GetComponent<EnemyEye2>().eyeDistance = 20;
						Maniac2EyeBack.GetComponent<EnemyEye2>().eyeDistance = 20;
						Maniac3EyeFW.GetComponent<EnemyEye3>().eyeDistance = 20;
						Maniac3EyeBack.GetComponent<EnemyEye3>().eyeDistance = 20;
						
						Maniac.GetComponent<AIfollow>().yellowRayLenght = 20;
						Maniac2.GetComponent<AIfollow2>().yellowRayLenght = 20;
						Maniac3.GetComponent<AIfollow3>().yellowRayLenght = 20;
						
						BatteryFlashlight.SetActive(true);
						BatteryNightVision.SetActive(false);
						batteryIcon.SetActive(true);
						button.texture = nightVisionTexture;
						
						soundEffectsHolder.GetComponent<soundEffects>().flashlightOn();
					}
				}
			}
			
			// With batteryspeedDown at 2 and 60 frames per second, night vision loses about 0.033
			// per frame. A flashlight charge of 99.99 gains one step and is then clamped to 100.
			if(lightOff == true)
			{
				if(noBatteryNightvision == false)
					batteryNightVisionNumber = batteryNightVisionNumber - Time.deltaTime * batteryspeedDown; 
			
				if(batteryFlashlightNumber < 100) 
					batteryFlashlightNumber = batteryFlashlightNumber + Time.deltaTime * batteryspeedUp;
				if(batteryFlashlightNumber >= 100) batteryFlashlightNumber = 100; 
			}
			
			if(lightOff == false)
			{
				if(noBatteryFlashlight == false)
					batteryFlashlightNumber = batteryFlashlightNumber - Time.deltaTime * batteryspeedDown; 
			
				if(batteryNightVisionNumber < 100) 
					batteryNightVisionNumber = batteryNightVisionNumber + Time.deltaTime * batteryspeedUp; 
				if(batteryNightVisionNumber >= 100) batteryNightVisionNumber = 100;	
			}
			
			
			// This runs on every frame the battery is empty, not just once. It overrides any
			// lighting and ranges a toggle set earlier in the same frame.
			if(batteryNightVisionNumber <= 0)
			{
				noBatteryNightvision = true;
				RenderSettings.ambientLight = new Color(0.118f, 0.118f, 0.118f, 1f);
				RenderSettings.fogColor = Color.black;
				Camera.main.backgroundColor = Color.black;
				nightVision.SetActive(false);
				
				ManiacEyeFW.GetComponent<EnemyEye>().eyeDistance = 7;
				ManiacEyeBack.GetComponent<EnemyEye>().eyeDistance = 7;
				Maniac2EyeFW.GetComponent<EnemyEye2>().eyeDistance = 7;
				Maniac2EyeBack.GetComponent<EnemyEye2>().eyeDistance = 7;
				Maniac3EyeFW.GetComponent<EnemyEye3>().eyeDistance = 7;
				Maniac3EyeBack.GetComponent<EnemyEye3>().eyeDistance = 7;
			
				Maniac.GetComponent<AIfollow>().yellowRayLenght = 7;
				Maniac2.GetComponent<AIfollow2>().yellowRayLenght = 7;
				Maniac3.GetComponent<AIfollow3>().yellowRayLenght = 7;
			}
			else
			{
				// The charge can rise above zero only by recharging while the other mode is in
				// use.
				if(batteryNightVisionNumber > 0)
					noBatteryNightvision = false;
			}
			
			if(batteryFlashlightNumber <= 0)
			{
				noBatteryFlashlight = true;
				RenderSettings.ambientLight = new Color(0.118f, 0.118f, 0.118f, 1f);
				RenderSettings.fogColor = Color.black;
				Camera.main.backgroundColor = Color.black;
				spotlight.SetActive(false);
				
				ManiacEyeFW.GetComponent<EnemyEye>().eyeDistance = 7;
				ManiacEyeBack.GetComponent<EnemyEye>().eyeDistance = 7;
				Maniac2EyeFW.GetComponent<EnemyEye2>().eyeDistance = 7;
				Maniac2EyeBack.GetComponent<EnemyEye2>().eyeDistance = 7;
				Maniac3EyeFW.GetComponent<EnemyEye3>().eyeDistance = 7;
				Maniac3EyeBack.GetComponent<EnemyEye3>().eyeDistance = 7;
			
				Maniac.GetComponent<AIfollow>().yellowRayLenght = 7;
				Maniac2.GetComponent<AIfollow2>().yellowRayLenght = 7;
				Maniac3.GetComponent<AIfollow3>().yellowRayLenght = 7;
			}
			else
			{
				if(batteryFlashlightNumber > 0)
					noBatteryFlashlight = false;
			}
			
			
			// N0 rounds to a whole number, so a charge of 9.6 shows as "10%".
			batteryNightVisionText.text = batteryNightVisionNumber.ToString("N0")+"%";  
			batteryFlashlightText.text = batteryFlashlightNumber.ToString("N0")+"%";  
		
			// A blink starts only for the battery in use and only when its charge is below 10.
			if(batteryFlashlightNumber < 10 && lightOff == false && batteryStartBlink == false)
			{
				StartCoroutine(batteryBlink());
				batteryStartBlink = true;
			}
			
			if(batteryNightVisionNumber < 10 && lightOff == true && batteryStartBlink == false)
			{
				StartCoroutine(batteryBlink());
				batteryStartBlink = true;;
			}
	   }
	}
		
	/// <summary>
	/// One cycle hides the icon for 0.8 seconds and shows it for 0.8 seconds. It then clears the
	/// flag, so Update starts another cycle for as long as the charge stays low.
	/// </summary>
	public virtual IEnumerator batteryBlink()
	{
		batteryIcon.SetActive(false);
		yield return new WaitForSeconds (0.8f);
		batteryIcon.SetActive(true);
		yield return new WaitForSeconds (0.8f);
		batteryStartBlink = false;
	}
}
