/*
 * Accepts the reward offer through Heyzap incentivized ads. If an ad is available, Update shows
 * it, closes the offer, hides the video box and sets noMoreReward. If not, it opens the
 * network-problem menu and hides Yes and No, which pressOkNetworkProb restores. Start registers
 * the display listener that opens the gift panel only when the ad reports a completed view.
 */
using UnityEngine;
using Heyzap;

[System.Serializable]
public class pressYesRewardButton : MonoBehaviour {
   
   public GameObject rewardMenu;
   public GameObject giveAgift;
   
   public GameObject networkProblemMenu;
   
   public GameObject yesButton;
   public GameObject NoButton;
   
   public GameObject videoBox;
   public GameObject player;
   
   public GameObject soundEffectsHolder;

	// Update is called once per frame
	public virtual void  Update () {
	   foreach (Touch touch in Input.touches ) { 
		 if (touch.phase == TouchPhase.Ended) {
			if (GetComponent<GUITexture>().HitTest( touch.position )) {
				Debug.Log("Button Clicked!!");
				if(Heyzap.HZIncentivizedAd.IsAvailable()){
					HZIncentivizedAd.Show();
				   // The offer is closed as soon as the ad starts; the gift is granted only by the
				   // listener set in Start.
				   rewardMenu.SetActive(false);
				   player.GetComponent<healthSystem>().noMoreReward = true;
				   this.videoBox.SetActive(false);
				}else{
				   networkProblemMenu.SetActive(true);
				   yesButton.SetActive(false);
				   NoButton.SetActive(false);
				}
				
				soundEffectsHolder.GetComponent<soundEffects>().buttonClick();
			}
		 }
	   }
		
	}
	
	
	public virtual void  Start (){
        HZIncentivizedAd.SetDisplayListener(delegate(string adState, string adTag) {
            // Any other state string is ignored, so the gift panel opens only on this one.
            if( adState.Equals("incentivized_result_complete") ) {
				player.GetComponent<healthSystem>().noMoreReward = true;
				rewardMenu.SetActive(false);
				giveAgift.SetActive(true);
				this.videoBox.SetActive(false);
			}
        });
    }
}
