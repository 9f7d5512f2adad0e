/*
 * Initializes the Heyzap SDK with a publisher ID, then prefetches video and incentivized ads so
 * they are ready to show later.
 */
using UnityEngine;
using Heyzap;

[System.Serializable]
public class StartTheApp : MonoBehaviour
{
    public virtual void  Start (){
        HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
        
        //Fetch ads from network.
        HZVideoAd.Fetch ();
        HZIncentivizedAd.Fetch ();      
        
    }
    
    public virtual void  Update (){
    }
}
