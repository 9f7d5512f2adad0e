/*
 * Counts play time each frame in seconds and minutes, and turns every 60 minutes into one more
 * hour. The minute value also drives a cycle of random events. At minutes 5, 13, 21 and on up to
 * 53 it picks a room and an object, then starts RandomRoom and showMessage. Three seconds later
 * RandomRoom sets ranFinnish, and Update then spawns the object at that room's spawn point and
 * shows the room texture on both screens. Three minutes after each pick the screens go back to
 * hotelInsanity. saveTime freezes the clock and compares the run with the best time kept in
 * PlayerPrefs; a longer run is stored.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class timeInHouseCounter : MonoBehaviour
{
    private float startTime;
    
	public string textTime;
	
	/// <summary>
	/// Whole seconds within the current minute. Update refreshes it every frame, and saveTime shows
	/// and stores it instead of the fractional timerSeconds.
	/// </summary>
	public float realSeconds2;
    	
    /// <summary>
    /// Fractional seconds since the last minute rollover; Update sets it back to 0 once it passes
    /// 59.8.
    /// </summary>
    public float timerSeconds = 0;
    /// <summary>
    /// Update only ever adds 1 to this or sets it to 0, so it holds whole numbers, and the ==
    /// checks against 5, 8, 60 and the rest can match.
    /// </summary>
    public float timerMinutes = 0;
	
	public GameObject playerTimeText;
	public GameObject NewRecordText;
	
    public GUIText textTimerSeconds;
    public GUIText textTimerMinutes;
    public GUIText newTimeHours;
	public GameObject newTimeHoursOB;
	public GUIText newTimeMinutes;
    public GUIText newTimeSeconds;
	
	/// <summary>
	/// Completed hours, raised by one each time timerMinutes reaches 60. It is shown with the N0
	/// format, so 2 displays as "2 h".
	/// </summary>
	public float Htime= 0;
	public GUIText HtimeText;
	public GameObject HtimeTextGO;
	public GameObject HtimeBackground;
    
	public GUIText bestTimeHours;
    public GUIText bestTimeMinutes;
    public GUIText bestTimeSeconds;
	public GameObject bestTimeHoursOb;
	public GameObject bestTimeMinutesOb;
    public GameObject bestTimeSecondsOb;
	public GameObject bestTimeText;
	
	public Transform computerScreenL;
	public Transform computerScreenR;
	
	/// <summary>
	/// True from the moment RandomRoom starts until the matching end minute (8, 16 and on up to
	/// 56). The start checks need it false and the end checks need it true, so each check runs once
	/// and not on every frame of its minute.
	/// </summary>
	public bool randomOnOff;
	/// <summary>
	/// RandomRoom sets this three seconds after a pick. Update then spawns the chosen object and
	/// clears this flag together with numRoom and numberObject.
	/// </summary>
	public bool ranFinnish = false;
	
	/// <summary>
	/// hotelInsanity is the screen texture between events; the room textures below are shown for
	/// numRoom 1 to 6, in the order declared.
	/// </summary>
	public Texture hotelInsanity;
	public Texture room7;
	public Texture room13;
	public Texture room27;
	public Texture room33;
	public Texture room41;
	public Texture room52;
	
	/// <summary>
	/// The leading digit is the numberObject value that uses the point, and the suffix matches the
	/// room texture of the same name. So numRoom 1 with numberObject 3 spawns spikPlatta at
	/// SPobject3_7.
	/// </summary>
	public GameObject SPobject1_7;
	public GameObject SPobject2_7;
	public GameObject SPobject3_7;
	public GameObject SPobject4_7;
	public GameObject SPobject5_7;
	
	public GameObject SPobject1_13;
	public GameObject SPobject2_13;
	public GameObject SPobject3_13;
	public GameObject SPobject4_13;
	public GameObject SPobject5_13;
	
	public GameObject SPobject1_27;
	public GameObject SPobject2_27;
	public GameObject SPobject3_27;
	public GameObject SPobject4_27;
	public GameObject SPobject5_27;
	
	public GameObject SPobject1_33;
	public GameObject SPobject2_33;
	public GameObject SPobject3_33;
	public GameObject SPobject4_33;
	public GameObject SPobject5_33;
	
	public GameObject SPobject1_41;
	public GameObject SPobject2_41;
	public GameObject SPobject3_41;
	public GameObject SPobject4_41;
	public GameObject SPobject5_41;
	
	public GameObject SPobject1_52;
	public GameObject SPobject2_52;
	public GameObject SPobject3_52;
	public GameObject SPobject4_52;
	public GameObject SPobject5_52;
	
	/// <summary>
	/// Prefabs spawned for numberObject 1 to 5, in the order declared.
	/// </summary>
	public GameObject bearTrap;
	public GameObject apples;
	public GameObject spikPlatta;
	public GameObject surpriceBox;
	public GameObject maniacBild;
	
	/// <summary>
	/// Pending picks stored as floats: numberObject is 1 to 5 and numRoom is 1 to 6, and both go
	/// back to 0 once the spawn has been handled.
	/// </summary>
	public float numberObject = 0;
	public float numRoom = 0;
	
	/// <summary>
	/// When true, Update stops adding to timerSeconds but still runs all its other checks. saveTime
	/// sets it.
	/// </summary>
	public bool stopTimePlayerDead;
	public GameObject hungerSysHolder;
	
	/// <summary>
	/// showMessage shows this for 13 seconds each time a room is picked.
	/// </summary>
	public GameObject messagehotelRecText;
	
	
	void Start ()
	{
	}

	
	void Update()
	{
			
			if (stopTimePlayerDead == false)
			{
			timerSeconds += Time.deltaTime;
			}
			
			// For example, timerSeconds 42.7 gives 42. The % 60 keeps a long frame that pushes the
			// count just past 60, before the rollover below, from reading as 60.
			float realSeconds = Mathf.Floor(timerSeconds) % 60;
			realSeconds2 = realSeconds;
			
			
			// Integer Random.Range excludes its upper bound, so numRoom is 1 to 6 and numberObject
			// is 1 to 5. StartCoroutine runs RandomRoom up to its first yield at once, which sets
			// randomOnOff true in this same frame, so this block does not repeat on later frames
			// of minute 5.
			if (timerMinutes == 5 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
			
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
	
	// Ends the event three minutes after the pick: the screens go back to hotelInsanity and
	// randomOnOff is cleared so the next start minute can fire. Only the end checks at minutes 8
	// and 16 change hungerSpeed, to 6 and then to 7; later end checks leave it as it is.
	if (timerMinutes == 8 && randomOnOff == true )
			{
				hungerSysHolder.GetComponent<hungerSystem>().hungerSpeed = 6;
			
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
	
	
			// Same start step as at minute 5; each start is paired with an end check three minutes
			// later.
			if (timerMinutes == 13 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			if (timerMinutes == 16 && randomOnOff == true )
			{
				hungerSysHolder.GetComponent<hungerSystem>().hungerSpeed = 7;
				
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			if (timerMinutes == 21 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			if (timerMinutes == 24 && randomOnOff == true )
			{
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			if (timerMinutes == 29 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			if (timerMinutes == 32 && randomOnOff == true )
			{
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			if (timerMinutes == 37 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			if (timerMinutes == 40 && randomOnOff == true )
			{
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			if (timerMinutes == 45 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			if (timerMinutes == 48 && randomOnOff == true )
			{
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			if (timerMinutes == 53 && randomOnOff == false )
			{
				numRoom = Random.Range(1, 7);
				numberObject = Random.Range(1, 6);
				
				StartCoroutine(RandomRoom());
				StartCoroutine(showMessage());
			}
			
			// After this last end check the flag stays false, so nothing fires again until the
			// hour wraps and minute 5 comes round.
			if (timerMinutes == 56 && randomOnOff == true )
			{
				randomOnOff = false;
				
				computerScreenL.renderer.material.mainTexture = hotelInsanity;
				computerScreenR.renderer.material.mainTexture = hotelInsanity;
			}
			
			
			
			// Runs on the first frame after RandomRoom's three-second wait. The room blocks are
			// separate ifs, not else-ifs, but each one ends by setting numRoom to 0, so at most
			// one matches per pass. With numRoom 3 and numberObject 4, the screens show room27 and
			// surpriceBox is spawned at SPobject4_27.
			if(ranFinnish == true)
			{
				if (numRoom == 1)
				{
					computerScreenL.renderer.material.mainTexture = room7;
					computerScreenR.renderer.material.mainTexture = room7;
					
					if (numberObject == 1)
					{
					// The copy is created at the spawn point's pose and then parented to it.
					// Because localScale is overwritten after parenting, its final size is the
					// spawn point's scale times the value set here.
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_7.transform.position, SPobject1_7.transform.rotation);
					inst.transform.parent = SPobject1_7.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_7.transform.position, SPobject2_7.transform.rotation);
					inst.transform.parent = SPobject2_7.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_7.transform.position, SPobject3_7.transform.rotation);
					inst.transform.parent = SPobject3_7.transform;
					// spikPlatta and maniacBild get fixed local scales instead of one; every room
					// block uses the same values.
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_7.transform.position, SPobject4_7.transform.rotation);
					inst.transform.parent = SPobject4_7.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_7.transform.position, SPobject5_7.transform.rotation);
					inst.transform.parent = SPobject5_7.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
				
				// Clearing the pick and the flag makes this a one-time spawn, and it stops the
				// later room checks in this pass from matching.
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}
				
				if (numRoom == 2)
				{
					computerScreenL.renderer.material.mainTexture = room13;
					computerScreenR.renderer.material.mainTexture = room13;
					
					if (numberObject == 1)
					{
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_13.transform.position, SPobject1_13.transform.rotation);
					inst.transform.parent = SPobject1_13.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_13.transform.position, SPobject2_13.transform.rotation);
					inst.transform.parent = SPobject2_13.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_13.transform.position, SPobject3_13.transform.rotation);
					inst.transform.parent = SPobject3_13.transform;
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_13.transform.position, SPobject4_13.transform.rotation);
					inst.transform.parent = SPobject4_13.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_13.transform.position, SPobject5_13.transform.rotation);
					inst.transform.parent = SPobject5_13.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
				
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}
				
				if (numRoom == 3)
				{
					computerScreenL.renderer.material.mainTexture = room27;
					computerScreenR.renderer.material.mainTexture = room27;
					
					if (numberObject == 1)
					{
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_27.transform.position, SPobject1_27.transform.rotation);
					inst.transform.parent = SPobject1_27.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_27.transform.position, SPobject2_27.transform.rotation);
					inst.transform.parent = SPobject2_27.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_27.transform.position, SPobject3_27.transform.rotation);
					inst.transform.parent = SPobject3_27.transform;
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_27.transform.position, SPobject4_27.transform.rotation);
					inst.transform.parent = SPobject4_27.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_27.transform.position, SPobject5_27.transform.rotation);
					inst.transform.parent = SPobject5_27.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
				
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}
				
				if (numRoom == 4)
				{
					computerScreenL.renderer.material.mainTexture = room33;
					computerScreenR.renderer.material.mainTexture = room33;
					
					if (numberObject == 1)
					{
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_33.transform.position, SPobject1_33.transform.rotation);
					inst.transform.parent = SPobject1_33.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_33.transform.position, SPobject2_33.transform.rotation);
					inst.transform.parent = SPobject2_33.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_33.transform.position, SPobject3_33.transform.rotation);
					inst.transform.parent = SPobject3_33.transform;
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_33.transform.position, SPobject4_33.transform.rotation);
					inst.transform.parent = SPobject4_33.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_33.transform.position, SPobject5_33.transform.rotation);
					inst.transform.parent = SPobject5_33.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
				
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}
				
				if (numRoom == 5)
				{
					computerScreenL.renderer.material.mainTexture = room41;
					computerScreenR.renderer.material.mainTexture = room41;
					
					if (numberObject == 1)
					{
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_41.transform.position, SPobject1_41.transform.rotation);
					inst.transform.parent = SPobject1_41.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_41.transform.position, SPobject2_41.transform.rotation);
					inst.transform.parent = SPobject2_41.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_41.transform.position, SPobject3_41.transform.rotation);
					inst.transform.parent = SPobject3_41.transform;
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_41.transform.position, SPobject4_41.transform.rotation);
					inst.transform.parent = SPobject4_41.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_41.transform.position, SPobject5_41.transform.rotation);
					inst.transform.parent = SPobject5_41.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
					
				
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}
				
				if (numRoom == 6)
				{
					computerScreenL.renderer.material.mainTexture = room52;
					computerScreenR.renderer.material.mainTexture = room52;
					
					if (numberObject == 1)
					{
					GameObject inst = (GameObject)Instantiate(bearTrap, SPobject1_52.transform.position, SPobject1_52.transform.rotation);
					inst.transform.parent = SPobject1_52.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 2)
					{
					GameObject inst = (GameObject)Instantiate(apples, SPobject2_52.transform.position, SPobject2_52.transform.rotation);
					inst.transform.parent = SPobject2_52.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 3)
					{
					GameObject inst = (GameObject)Instantiate(spikPlatta, SPobject3_52.transform.position, SPobject3_52.transform.rotation);
					inst.transform.parent = SPobject3_52.transform;
					inst.transform.localScale = new Vector3(0.3867013f, 0.4995665f, 0.3867013f);
					}
					
					if (numberObject == 4)
					{
					GameObject inst = (GameObject)Instantiate(surpriceBox, SPobject4_52.transform.position, SPobject4_52.transform.rotation);
					inst.transform.parent = SPobject4_52.transform;
					inst.transform.localScale = Vector3.one;
					}
					
					if (numberObject == 5)
					{
					GameObject inst = (GameObject)Instantiate(maniacBild, SPobject5_52.transform.position, SPobject5_52.transform.rotation);
					inst.transform.parent = SPobject5_52.transform;
					inst.transform.localScale = new Vector3(1.834538f, 1.834538f, 1.834538f);
					}
					
				
				numRoom = 0;
				numberObject = 0;
				ranFinnish = false;
				}

			}
			
			// The hour label is rewritten every frame even while hidden; it and its background
			// become active only at the first rollover.
			HtimeText.text = Htime.ToString("N0") + " " + "h";
			// Minute 60 wraps to 0 and adds an hour, which lets the event minutes 5 to 56 fire
			// again in the next hour.
			if (timerMinutes == 60)
			{
				timerMinutes = 0;
				Htime += 1;
				HtimeBackground.SetActive(true);
				HtimeTextGO.SetActive(true);
			}
			
			// In the custom format ":00" the colon is printed as a literal and the value as two
			// rounded digits, so 7.3 shows ":07".
			textTimerSeconds.text = timerSeconds.ToString(":"+"00");
			textTimerMinutes.text = timerMinutes.ToString("00");
			
			
			// The labels are written before this rollover, so the frame that crosses 59.8 still
			// shows the old minute.
			if(timerSeconds > 59.8f)
			{
				timerSeconds = 0;
				timerMinutes += 1;
			}
	
	
}
	/// <summary>
	/// Sets both screens to hotelInsanity, the same texture the end-minute checks in Update apply.
	/// </summary>
	public void ChangeScreen()
	{
		computerScreenL.renderer.material.mainTexture = hotelInsanity;
		computerScreenR.renderer.material.mainTexture = hotelInsanity;
	}
	
	
	/// <summary>
	/// Marks an event as running and, after three seconds, sets ranFinnish so Update performs the
	/// spawn. The part before the yield runs inside the StartCoroutine call itself.
	/// </summary>
	public IEnumerator RandomRoom ()
	{
		
		randomOnOff = true;
		
		yield return new WaitForSeconds(3);
		ranFinnish = true;
	}
	
	
	/// <summary>
	/// Compares hours first, then minutes, then whole seconds against the stored best; a longer
	/// time counts as a record. PlayerPrefs.GetInt returns 0 for a missing key, so the first run is
	/// compared against 0 h 00 m 00 s. A record overwrites the stored values and shows
	/// NewRecordText; otherwise the stored best is shown next to this run's time.
	/// </summary>
	public void saveTime()
	{
		// Stops Update from adding seconds, so the values compared and shown here stay fixed.
		stopTimePlayerDead = true;
		
		if (Htime >= PlayerPrefs.GetInt("saveHours"))
        {
		
		if (Htime == PlayerPrefs.GetInt("saveHours"))
		{
		// Same hour but fewer minutes: not a record, so the stored best is shown. Its hours field
		// stays hidden when the stored best has no full hour.
		if (timerMinutes < PlayerPrefs.GetInt("saveMinutes"))
                {
				playerTimeText.SetActive(true);
				if (PlayerPrefs.GetInt("saveHours") > 0)
				{
					bestTimeHoursOb.SetActive(true);
				}
				
				bestTimeMinutesOb.SetActive(true);
                bestTimeSecondsOb.SetActive(true);
				
				bestTimeText.SetActive(true);
				
				bestTimeHours.text = PlayerPrefs.GetInt("saveHours").ToString("00");
                bestTimeMinutes.text = PlayerPrefs.GetInt("saveMinutes").ToString("00");
                bestTimeSeconds.text = PlayerPrefs.GetInt("saveSeconds").ToString(":"+"00");
				
                Debug.Log("No Record");
				}
				
				else if (timerMinutes == PlayerPrefs.GetInt("saveMinutes"))
				{
					// Same hour and minute, so only the whole seconds decide. For example, a
					// stored 0 h 12 m 30 s against a run of 0 h 12 m 45 s takes the greater branch
					// below and stores 45 as saveSeconds; hours and minutes already match and are
					// left as they are.
					if (realSeconds2 < PlayerPrefs.GetInt("saveSeconds"))
					{
					Debug.Log("No Record");
					
					playerTimeText.SetActive(true);
					if (PlayerPrefs.GetInt("saveHours") > 0)
					{
						bestTimeHoursOb.SetActive(true);
					}
					
					bestTimeMinutesOb.SetActive(true);
					bestTimeSecondsOb.SetActive(true);
					
					bestTimeText.SetActive(true);
					
					bestTimeHours.text = PlayerPrefs.GetInt("saveHours").ToString("00");
					bestTimeMinutes.text = PlayerPrefs.GetInt("saveMinutes").ToString("00");
					bestTimeSeconds.text = PlayerPrefs.GetInt("saveSeconds").ToString(":"+"00");
						
					newTimeSeconds.text = timerSeconds.ToString(":"+"00");
					newTimeMinutes.text = timerMinutes.ToString("00");
					
					if (Htime > 0)
					{
					newTimeHoursOB.SetActive(true);
					newTimeHours.text = Htime.ToString("N0") + " " + "h";
					}
					
					Debug.Log("No Record");
					} 
					
					else if (realSeconds2 > PlayerPrefs.GetInt("saveSeconds"))
				{
					
				PlayerPrefs.SetInt("saveSeconds", (int)realSeconds2);
				NewRecordText.SetActive(true);
				Debug.Log("Seconds");
				}
				}
		
                else if (timerMinutes > PlayerPrefs.GetInt("saveMinutes"))
                {
                // More minutes in the same hour: minutes and seconds are stored, while the hour
                // key already matches.
                PlayerPrefs.SetInt("saveMinutes", (int)timerMinutes);
				PlayerPrefs.SetInt("saveSeconds", (int)realSeconds2);
				NewRecordText.SetActive(true);
				Debug.Log("Minutes2");
				}
				
				//NewTime
		newTimeSeconds.text = timerSeconds.ToString(":"+"00");
		// This run's minutes, and its seconds on the line above, are shown on every path through
		// the equal-hours branch. The hours label appears only past the first hour.
		newTimeMinutes.text = timerMinutes.ToString("00");
		
		if (Htime > 0)
		{
		newTimeHoursOB.SetActive(true);
		newTimeHours.text = Htime.ToString("N0") + " " + "h";
		}
		}
		
		else if (Htime > PlayerPrefs.GetInt("saveHours"))
		{
		// Any higher hour count is a record whatever the minutes and seconds, so all three keys
		// are overwritten.
		PlayerPrefs.SetInt("saveHours", (int)Htime);
		PlayerPrefs.SetInt("saveMinutes", (int)timerMinutes);
		PlayerPrefs.SetInt("saveSeconds", (int)realSeconds2);
		NewRecordText.SetActive(true);
		Debug.Log("Hours");
		
				
				//NewTime
		newTimeSeconds.text = timerSeconds.ToString(":"+"00");
		newTimeMinutes.text = timerMinutes.ToString("00");
		
		if (Htime > 0)
		{
		newTimeHoursOB.SetActive(true);
		newTimeHours.text = Htime.ToString("N0") + " " + "h";
		}
		}
		}
		else
		{
			// Fewer hours than the stored best: not a record, so both the stored best and this
			// run's time are shown.
			playerTimeText.SetActive(true);
			if (PlayerPrefs.GetInt("saveHours") > 0)
			{
				bestTimeHoursOb.SetActive(true);
			}
			
			bestTimeMinutesOb.SetActive(true);
			bestTimeSecondsOb.SetActive(true);
			
			bestTimeText.SetActive(true);
			
			bestTimeHours.text = PlayerPrefs.GetInt("saveHours").ToString("00");
			bestTimeMinutes.text = PlayerPrefs.GetInt("saveMinutes").ToString("00");
			bestTimeSeconds.text = PlayerPrefs.GetInt("saveSeconds").ToString(":"+"00");
			
			Debug.Log("No Record");
			
			newTimeSeconds.text = timerSeconds.ToString(":"+"00");
			newTimeMinutes.text = timerMinutes.ToString("00");
		
		if (Htime > 0)
		{
		newTimeHoursOB.SetActive(true);
		newTimeHours.text = Htime.ToString("N0") + " " + "h";
		}	
		}
		
	}
	
	/// <summary>
	/// Shows the message object for 13 seconds, then hides it. It starts together with RandomRoom,
	/// so it stays up past the three-second wait before the spawn.
	/// </summary>
	public IEnumerator showMessage()
	{
		
			messagehotelRecText.SetActive(true);
			
			yield return new WaitForSeconds(13);
			messagehotelRecText.SetActive(false);
		
	}

}
