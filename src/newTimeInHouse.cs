using UnityEngine;

public class newTimeInHouse : MonoBehaviour {

	public GUIText newTimeEnd;
	public GUIText newTime;
	public Transform newTimeNumber;
	private int BestTime;

	// Use this for initialization
	public virtual void Start (){
		// The current BestTime value is written under the key "newRecordTime" as soon as this
		// component starts.
		PlayerPrefs.SetInt("newRecordTime", this.BestTime);
	}
	//Update is called once per frame
	public virtual void Update (){
		// The end text shows what the new time text shows.
		newTimeEnd.text = newTime.text; 
	}
}
