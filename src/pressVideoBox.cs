using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Heyzap;

[System.Serializable]
public class pressVideoBox : MonoBehaviour
{
    public GameObject rewardedMenu;     //menu that appears when updating score
    public GameObject enemy1;           //enemies
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject lampButton;       //button of "light"

    public GameObject EatButton;        //button of "eat"
    
    public GameObject appleCounter;     //corner that shows amount of apples
    
    public GameObject UnderAttackText;
    public GameObject optionButton;
    public bool boxready;   
    
    /// <summary>
    /// Touches are ignored for the first two seconds of scaled game time.
    /// </summary>
    public virtual System.Collections.IEnumerator Start (){
        yield return new WaitForSeconds (2);
        boxready = true;
    }
    
    
    public virtual void  Update (){
    //Detect the touches of the screen, no matter how many they are.
    if(boxready == true) {
    // Only a touch ending on this box counts, so a held finger triggers once on release.
    foreach (Touch touch in Input.touches) {
    if (touch.phase == TouchPhase.Ended)
    
    if(GetComponent<GUITexture>().HitTest (touch.position)){
        
        //if enemies are far from the player
        if(enemy1.GetComponent<AIfollow>().seePlayer == false)
        if(enemy2.GetComponent<AIfollow2>().seePlayer == false)
        if(enemy3.GetComponent<AIfollow3>().seePlayer == false){

            // All three enemies must be out of sight; then the menu opens and the HUD buttons
            // hide.
            rewardedMenu.SetActive(true);
            lampButton.SetActive(false);
            EatButton.SetActive(false);

            appleCounter.SetActive(false);

            UnderAttackText.SetActive(false); //if is somethere, takes it out
            optionButton.SetActive(false);
            
            // Freezes scaled time until something sets timeScale back, as PlayVideoAds does.
            Time.timeScale = 0;
        }
        //if enemies are really close (so they are evil)
        else{
            // Reached when enemy3 sees the player.
            UnderAttackText.SetActive(true);
            StartCoroutine(UnderAttackText.GetComponent<textInactivate> ().timer ());
            Debug.Log ("You are under attack!!");
        }
        //some ifs are candente so I had to repeat this
        else {
            // Reached when enemy2 sees the player.
            UnderAttackText.SetActive (true);
            StartCoroutine(UnderAttackText.GetComponent<textInactivate> ().timer ());
            Debug.Log ("You are under attack!!");           
        }
        else {
            // Reached when enemy1 sees the player.
            UnderAttackText.SetActive (true);
            StartCoroutine(UnderAttackText.GetComponent<textInactivate> ().timer ());
            Debug.Log ("You are under attack!!");           
        }
        }
    }
    }
    }
    
}
