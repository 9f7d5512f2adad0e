using UnityEngine;

/// <summary>
/// Counts down a disarm percentage while a touch is held still on a bear-trap door within 4 units.
/// </summary>
public class disarmAtrap : MonoBehaviour {
	
	public float disarmPercent;
	public  bool  disarming;
	public GUIText disarmNumber;
	public  GameObject  DisarmNumber;
	public  GameObject  DisarmText;
	public bool disarmingDONE;
	public GameObject soundHolder;
	public  AudioClip  removeTrap;

	// Use this for initialization
	public virtual void  Start (){
		DisarmNumber.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		RaycastHit hit;
		disarming = false;
			
		// Every touch is checked, so a still finger on the door keeps disarming while any touch
		// that ends resets progress; a touch that moves or looks at nothing only pauses it.
		for (var i = 0;  i < Input.touchCount;  i++) {
			if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
				var ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit, 4)){
					if(hit.collider.gameObject.tag == "beartrapdoor"){
						disarming = true;
						DisarmNumber.SetActive(true);
						DisarmText.SetActive(true);
						soundHolder.GetComponent<playDisarmTrapSound>().play();
						// Progress is checked before this frame's decrement, so removal happens on
						// the first frame the held touch finds the value at zero or below.
						if(disarmPercent <= 0){
							soundHolder.GetComponent<playDisarmTrapSound>().stop();
							AudioSource.PlayClipAtPoint(removeTrap, transform.position);
							// Destroy takes effect at the end of the frame, so the object can
							// still be retagged below.
							Destroy(hit.collider.gameObject);
							DisarmNumber.SetActive(false);
							DisarmText.SetActive(false);
							disarming = false;
							hit.collider.gameObject.tag = "Untagged";
						}
						Debug.Log("Disarm a trap");
					}
					else if(hit.collider.gameObject.tag != "beartrapdoor"){
						soundHolder.GetComponent<playDisarmTrapSound>().stop();
						disarming = false;
						DisarmNumber.SetActive(false);
						DisarmText.SetActive(false);
						// Looking away from the door resets progress to 100, so a disarm must be
						// done in one unbroken hold.
						disarmPercent = 100;
					}
				}
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Ended) {
				soundHolder.GetComponent<playDisarmTrapSound>().stop();
				disarming = false;
				DisarmNumber.SetActive(false);
				DisarmText.SetActive(false);
				disarmPercent = 100;
			}
		}

		// The decrement is per frame, not per second: from 100 it takes 200 frames, about 3.3 s at
		// 60 fps.
		if(disarming && !disarmingDONE){
			disarmPercent -= 0.5f;
		}
			
		disarmNumber.text = disarmPercent.ToString("N0");
	}
}
