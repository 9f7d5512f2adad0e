using UnityEngine;
using Heyzap;

[System.Serializable]
public class PlayVideoAds : MonoBehaviour
{
    public virtual void  OnLevelWasLoaded ( int  level  ){

        if(level == 0){ //Level 0 is usually the first level in the build order.

            // Shows an ad only when the first scene in the build order loads.
            if (HZVideoAd.IsAvailable ()) {
                HZVideoAd.Show (); 
            } else {// If no video, play the interstitial ad.
                HZInterstitialAd.Show ();                           
            }
            
            // Clears any pause, such as the timeScale of 0 the rewarded menu sets, and restores
            // sound.
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            

        }
    }
    
}
