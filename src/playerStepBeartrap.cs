/*
 * A one-shot trap: when the Player-tagged object enters its trigger, it takes 40 health, flashes
 * the player's blood border, plays the trap animation and sound, and destroys itself 20 seconds
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerStepBeartrap : MonoBehaviour {

	public AudioClip bearTrap;
	
	public bool trapActivated;
	public GameObject player;
	
	// Use this for initialization
	public virtual void  Start (){
		trapActivated = false;
		// This replaces any value set in the inspector with the scene object named Player.
		player = GameObject.Find("Player");
		
	}
	
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// trapActivated blocks later entries before the object is destroyed.
		if ((other.gameObject.tag == "Player") && (!trapActivated)) {
			trapActivated = true;
			// Health is not clamped here, so 30 becomes -10.
			player.GetComponent<healthSystem>().health =player.GetComponent<healthSystem>().health - 40;
			Color fadingColor = player.GetComponent<healthSystem>().bloodBorder.guiTexture.color;
			fadingColor.a = 0.5f;
			player.GetComponent<healthSystem>().bloodBorder.guiTexture.color = fadingColor;
			this.animation.Play("activateTrap");
			AudioSource.PlayClipAtPoint(bearTrap, transform.position);
			this.gameObject.tag = "Untagged";
			StartCoroutine(destroyTrap());
		}
	}
	
	public virtual IEnumerator  destroyTrap (){
		yield return new WaitForSeconds(20);
		Destroy(this.gameObject);
	}
}
