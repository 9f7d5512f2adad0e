/*
 * Prefetches video and rewarded ads at startup and makes sure game audio is unmuted and unpaused.
 */
using UnityEngine;
using Heyzap;

[System.Serializable]
public class LoadVideos : MonoBehaviour
{
    public virtual void  Start (){
        HZVideoAd.Fetch ();
        HZIncentivizedAd.Fetch ();


        AudioListener.volume = 1;
        AudioListener.pause = false;
    }
    
    public virtual void  Update (){
    }
}
