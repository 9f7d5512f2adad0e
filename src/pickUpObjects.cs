/*
 * While the player is alive, each new touch casts a ray up to 4 units from the main camera and
 * acts on the tag of whatever it hits. Apples and coins are destroyed and counted. The apple
 * buttons spend a coin to spawn an apple, or show a no-coins message. A bear trap costs 40 health,
 * a health pickup restores full health, and surprise-box lids open. One-shot objects are untagged
 * or destroyed so later taps no longer match them.
 */
using UnityEngine;

public class pickUpObjects : MonoBehaviour {
	
	public GameObject appleCounter;
	public GameObject MyntCounter;
	public GameObject apple;
	public GameObject appleSpawnPoint1;
	public GameObject appleSpawnPoint2;
	public GameObject appleSpawnPoint3;
	public AudioClip appleMachineButton;
	public AudioClip appleMachineButtonBuy;
	public AudioClip pickUpCoin;
	public AudioClip pickUpApple;
	public AudioClip bearTrap;
	public AudioClip pickUpHealth;
	public AudioClip openBox;
	public GameObject haveNoCoinsText;
	public GameObject player;
	
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Once healthSystem starts the death sequence, all taps are ignored.
		if(player.GetComponent<healthSystem>().playerDead == false){
		
			RaycastHit hit;
				
			for (var i = 0;  i < Input.touchCount;  i++) {
				// Only the Began phase counts, so a finger held down acts once rather than every
				// frame.
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					var ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					if (Physics.Raycast(ray, out hit, 4)){
						if(hit.collider.gameObject.tag == "apple"){
							Destroy(hit.collider.gameObject);
							appleCounter.GetComponent<EatApple>().appleCount += 1;
							AudioSource.PlayClipAtPoint(pickUpApple, transform.position);
							Debug.Log("Hit Apple");
						}
						else if(hit.collider.gameObject.tag == "mynt"){
							Destroy(hit.collider.gameObject);
							MyntCounter.GetComponent<myntCounter>().myntCount += 1;
							AudioSource.PlayClipAtPoint(pickUpCoin, transform.position);
							Debug.Log("Hit Mynt");
						}
						else if(hit.collider.gameObject.tag == "appleButton1"){
							// The coin count can't go below zero here. With 1 coin, a tap spawns
							// an apple and leaves 0, so the next tap plays the plain button sound
							// and shows the no-coins text.
							if(MyntCounter.GetComponent<myntCounter>().myntCount > 0){
								Instantiate(apple, appleSpawnPoint1.transform.position, appleSpawnPoint1.transform.rotation);
								MyntCounter.GetComponent<myntCounter>().myntCount -= 1;
								AudioSource.PlayClipAtPoint(appleMachineButtonBuy, transform.position);
							}
							else{
								AudioSource.PlayClipAtPoint(appleMachineButton, transform.position);
								haveNoCoinsText.SetActive(true);
								// The text's timer coroutine runs on this component, not on the
								// text object.
								StartCoroutine(haveNoCoinsText.GetComponent<textInactivate>().timer());
								Debug.Log("You dont have any coins");
							}
							Debug.Log("Hit AppleButton");
						}
						else if(hit.collider.gameObject.tag == "appleButton2"){
							if(MyntCounter.GetComponent<myntCounter>().myntCount > 0){
								Instantiate(apple, appleSpawnPoint2.transform.position, appleSpawnPoint2.transform.rotation);
								MyntCounter.GetComponent<myntCounter>().myntCount -= 1;
								AudioSource.PlayClipAtPoint(appleMachineButtonBuy, transform.position);
							}																
							else{
								AudioSource.PlayClipAtPoint(appleMachineButton, transform.position);
								haveNoCoinsText.SetActive(true);
								StartCoroutine(haveNoCoinsText.GetComponent<textInactivate>().timer());
								Debug.Log("You dont have any coins");
							}
							Debug.Log("Hit AppleButton");
						}
						else if(hit.collider.gameObject.tag == "appleButton3"){
							if(MyntCounter.GetComponent<myntCounter>().myntCount > 0){
								Instantiate(apple, appleSpawnPoint3.transform.position, appleSpawnPoint3.transform.rotation);
								MyntCounter.GetComponent<myntCounter>().myntCount -= 1;
								AudioSource.PlayClipAtPoint(appleMachineButtonBuy, transform.position);
							}
							else{
								AudioSource.PlayClipAtPoint(appleMachineButton, transform.position);
								haveNoCoinsText.SetActive(true);
								StartCoroutine(haveNoCoinsText.GetComponent<textInactivate>().timer());
								Debug.Log("You dont have any coins");
							}
							Debug.Log("Hit AppleButton");
						}
						else if(hit.collider.gameObject.tag == "beartrap"){
							// The collider is disabled and the tag cleared so the trap fires only
							// once. The 40 damage can push health to 0 or below, and healthSystem
							// then starts the death sequence.
							player.GetComponent<healthSystem>().health -= 40;
							hit.collider.gameObject.GetComponent<Animation>().Play("activateTrap");
							hit.collider.gameObject.animation["activateTrap"].speed = 1.5f;
							hit.collider.gameObject.collider.enabled = false;
							hit.collider.gameObject.tag = "Untagged";
							AudioSource.PlayClipAtPoint(bearTrap, transform.position);
							Debug.Log("Bear Trap Activated");
						}
						else if(hit.collider.gameObject.tag == "health"){
							// A pickup can't revive a player at zero health. It sets health to
							// exactly 100 rather than adding to it.
							if(player.GetComponent<healthSystem>().health > 0){
								Destroy(hit.collider.gameObject);
								player.GetComponent<healthSystem>().health = 100;
								AudioSource.PlayClipAtPoint(pickUpHealth, transform.position);
							}
						}
						else if(hit.collider.gameObject.tag == "surpriceBoxlucka1"){
							hit.collider.gameObject.GetComponent<Animation>().Play("openBox1");
							// Clearing the tag stops later taps from replaying the opening
							// animation.
							hit.collider.gameObject.tag = "Untagged";
							AudioSource.PlayClipAtPoint(openBox, transform.position);
						}
						else if(hit.collider.gameObject.tag == "surpriceBoxlucka2"){
							hit.collider.gameObject.GetComponent<Animation>().Play("openBox2");
							hit.collider.gameObject.tag = "Untagged";
							AudioSource.PlayClipAtPoint(openBox, transform.position);
						}
					}
				}
			}
		}
	}
}
