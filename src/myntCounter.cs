using UnityEngine;

public class myntCounter : MonoBehaviour {
	
	public int myntCount;
	public GUIText myntCountText;

	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// The text is refreshed every frame, so any script may change myntCount directly.
		myntCountText.text = myntCount.ToString("N0");
	}
}
