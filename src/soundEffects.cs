/*
 * A central sound player that other scripts reach through a GameObject to play named effects. The
 * locker door clips use AudioSource.PlayClipAtPoint, which creates a temporary source at this
 * object's position. The rest use PlayOneShot on an AudioSource on this same object, so
 * overlapping clips do not cut each other off.
 */
using UnityEngine;

[System.Serializable]
public class soundEffects : MonoBehaviour {

   public AudioClip LockerDoorOpen;
   public AudioClip LockerDoorClose;
   public AudioClip appleSound;
   public AudioClip flashlight;
   public AudioClip nightVision;
   public AudioClip nightVisionoff;
   public AudioClip ScareDollSound;
   public AudioClip PickUpCoinSound;
   public AudioClip PickUpAppleSound;
   public AudioClip PickUpHealthSound;
   public AudioClip PlayerDie;
   public AudioClip ButtonClick;
   
   // Use this for initialization
   public virtual void  Start (){
   
   }
    
	
	public virtual void  openLockerDoor (){
	   AudioSource.PlayClipAtPoint(LockerDoorOpen, transform.position);
	}
	public virtual void  closeLockerDoor (){
	   AudioSource.PlayClipAtPoint(LockerDoorClose, transform.position);
	}
	
	public virtual void  eatApple (){
	   // This needs an AudioSource on this object, and GetComponent looks it up again on every
	   // call.
	   this.GetComponent<AudioSource>().PlayOneShot(appleSound);
	}
	
	public virtual void  flashlightOn (){
	   this.GetComponent<AudioSource>().PlayOneShot(flashlight);
	}
	
	public virtual void  nightVisionOn (){
	   this.GetComponent<AudioSource>().PlayOneShot(nightVision);
	}
	public virtual void  nightVisionOff (){
	   this.GetComponent<AudioSource>().PlayOneShot(nightVisionoff);
	}
	
	public virtual void  scareDoll (){
	   this.GetComponent<AudioSource>().PlayOneShot(ScareDollSound);
	}
	
	public virtual void pickUpCoin (){
	   this.GetComponent<AudioSource>().PlayOneShot(PickUpCoinSound);
	}
	public virtual void pickUpApple (){
	   this.GetComponent<AudioSource>().PlayOneShot(PickUpAppleSound);
	}
	public virtual void pickUpHealth (){
	   this.GetComponent<AudioSource>().PlayOneShot(PickUpHealthSound);
	}
	
	public virtual void playerDie (){
	   this.GetComponent<AudioSource>().PlayOneShot(PlayerDie);
	}
	
	/// <summary>
	/// The menu button scripts call this on each press.
	/// </summary>
	public virtual void buttonClick (){
	   this.GetComponent<AudioSource>().PlayOneShot(ButtonClick);
	}
}
