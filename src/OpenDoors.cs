/*
 * Turns each new touch into a raycast of up to 3 units and acts on the tag of the collider it
 * hits. Locker and inner doors play a sound and an open or close animation. Lift doors do the
 * same, but only when the matching floor flag on hissKontroll's Hisskontroll is set. A lift button
 * press recolours the three buttons when HissDoorTrigger.hissOK is set. It then either opens the
 * door on the current floor, or plays a travel clip on hiss and starts a coroutine that opens the
 * destination door after a fixed wait: 7 seconds for trips to or from PL1, 14 for trips between BF
 * and PL2.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class OpenDoors : MonoBehaviour
{
	/// <summary>
	/// Every clip is played with AudioSource.PlayClipAtPoint at this object's position, so each
	/// sound is a one-shot that needs no AudioSource on this object.
	/// </summary>
	public AudioClip innerDoorOpen;
	public AudioClip innerDoorClose;
	public AudioClip LockerDoorOpen;
	public AudioClip hissDoorOpen;
	public AudioClip hissDoorClose;
	public AudioClip hissButton;


	/// <summary>
	/// Its Hisskontroll flags HissBF, HissPL1 and HissPL2 say where the lift is. Each button checks
	/// its own floor's flag first, so if several were true the own-floor branch would win.
	/// </summary>
	public GameObject hissKontroll;				//hämtar Playerpositionen
	public GameObject hissDoorBF;				//Hissdörren på bottenvåningen
	public GameObject hissDoorPL1;				//Hissdörren på PL1
	public GameObject hissDoorPL2;				//Hissdörren på PL2
	/// <summary>
	/// Its HissDoorTrigger.hissOK gates the button recolouring, the opening of the door on the
	/// current floor, and every travel animation.
	/// </summary>
	public GameObject hissDoorTrigger;			//Checkar om hissen är klar, ifall spelaren byggt upp hissen i korrekt ordning
	public GameObject hiss;						//Hissen som animeras mellan våningarna
	public GameObject hissKnappBV;				//Hissknappen på Bottenvåningen
	public GameObject hissKnappPL1;				//Hissknappen på PL1
	public GameObject hissKnappPL2;				//Hissknappen på PL2
	/// <summary>
	/// hissDoorBV, hissDoorV1 and hissDoorV2 are used only for their openHissDoor component, whose
	/// hissDoorLjud is called once a coroutine has opened the matching door.
	/// </summary>
	public GameObject hissDoorBV;				//Hissdörren på Bottenvåningen(Delen där gubben går ut/in i hissen
	public GameObject hissDoorV1;				//Hissdörren på PL1(Delen där gubben går ut/in i hissen
	public GameObject hissDoorV2;				//Hissdörren på PL2(Delen där gubben går ut/in i hissen






	public void  Start (){
			
		// Only the BV button starts green; from then on each press with hissOK set turns the
		// pressed button green and the other two red.
		hissKnappBV.renderer.material.color = Color.green;
			
	}
	
	
	public void  Update ()
	{
	
		RaycastHit hit ;
		
		// Every touch in the frame is handled, so two fingers can trigger two actions in one
		// frame. Only TouchPhase.Began counts, so a held finger does not repeat the action.
		for (var i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				var ray = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
				
				// Colliders farther than 3 units are ignored, and only the first collider the ray
				// hits has its tag checked.
				if (Physics.Raycast(ray,out hit,3)){
					// Open and closed states are separate tags and this method never changes a
					// tag, so a second tap only reverses a door if its tag has changed in between.
					// Tags matching none of these branches do nothing.
					if ( hit.collider.gameObject.tag ==  "lockerdoorclosed"){
						
						AudioSource.PlayClipAtPoint (LockerDoorOpen, transform.position);
						hit.collider.gameObject.GetComponent<Animation>().Play("LockerDoorOpen");
						
						
					}
					else if (hit.collider.gameObject.tag ==  "innerdoorHClosed"){
						
						AudioSource.PlayClipAtPoint (innerDoorOpen, transform.position);
						hit.collider.gameObject.GetComponent<Animation>().Play("InnerDoorHOpen");
						
						
					}
					else if (hit.collider.gameObject.tag ==  "innerdoorHOpen"){
						
						AudioSource.PlayClipAtPoint (innerDoorClose, transform.position);
						hit.collider.gameObject.GetComponent<Animation>().Play("InnerDoorHClose");
						
						
					}
					else if (hit.collider.gameObject.tag ==  "innerdoorVClosed"){
						
						AudioSource.PlayClipAtPoint (innerDoorOpen, transform.position);
						hit.collider.gameObject.GetComponent<Animation>().Play("InnerDoorVOpen");
						
						
					}
					else if (hit.collider.gameObject.tag ==  "innerdoorVOpen"){
						
						AudioSource.PlayClipAtPoint (innerDoorClose, transform.position);
						hit.collider.gameObject.GetComponent<Animation>().Play("InnerDoorVClose");
						
						
						
						
					}
					
					
					
					
					
					
					
					
					// HISSAR FÖR HISSDÖRRARNA   
					//////////////////////////////////////////////////////////////////////////////////////////////////////
					///////////////////////////////////////////////////////////////////////////////////////////////////////
					//HISSDÖRR1  -	Bottenvåningen
					else if (hit.collider.gameObject.tag ==  "hissdoorBFclosed"){
						// A tap on a lift door does nothing unless the lift is at that door's
						// floor, here HissBF; the PL1 and PL2 doors below follow the same rule.
						if ( hissKontroll.GetComponent<Hisskontroll>().HissBF ) {
							
							AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorOpen");
							
						}
					}
					//HISSDÖRR1  -	Bottenvåningen
					else if (hit.collider.gameObject.tag ==  "hissdoorBFopen"){
						if ( hissKontroll.GetComponent<Hisskontroll>().HissBF ) {
							AudioSource.PlayClipAtPoint (hissDoorClose, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorClose");
						}
					}
					
					//HISSDÖRR2  -	Plan 1
					else if (hit.collider.gameObject.tag ==  "hissdoorFL1closed"){
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL1 ) {
							
							AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorOpen");
							
						}
					}
					//HISSDÖRR2  -	Plan 1
					else if (hit.collider.gameObject.tag ==  "hissdoorFL1open"){
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL1 ) {
							AudioSource.PlayClipAtPoint (hissDoorClose, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorClose");
						}
					}
					//HISSDÖRR3  -	Plan 2
					else if (hit.collider.gameObject.tag ==  "hissdoorFL2closed"){
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL2 ) {
							
							AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorOpen");
							
						}
					}
					//HISSDÖRR3  -	Plan 2
					else if (hit.collider.gameObject.tag ==  "hissdoorFL2open"){
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL2 ) {
							AudioSource.PlayClipAtPoint (hissDoorClose, transform.position);
							hit.collider.gameObject.GetComponent<Animation>().Play("HissDoorClose");
						}
					}
					////////////////////// SLUT  HISSDÖRRARNA  ///////////////////////////////////////////////////////////////
					////////////////////////////////////////////////////////////////////////////////////////////////////////
					////////////////////////////////////////////////////////////////////////////////////////////////////////
					
					//HISSKNAPP1  BV - Bottenvåningen
					else if (hit.collider.gameObject.tag ==  "hissButtonBF"){
						
						
						// The click sound on the next line plays even when hissOK is false, but
						// then nothing else happens, since every branch below also needs hissOK.
						if ( hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK ){
							hissKnappBV.renderer.material.color = Color.green;
							hissKnappPL1.renderer.material.color = Color.red;
							hissKnappPL2.renderer.material.color = Color.red;
						}
						
						AudioSource.PlayClipAtPoint (hissButton, transform.position);
						
						
						if ( hissKontroll.GetComponent<Hisskontroll>().HissBF ) {
							// The doorOpen check on OpenClosehissBF keeps a second press from
							// replaying HissDoorOpen on a door that is already open.
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK && !hissDoorBF.GetComponent<OpenClosehissBF>().doorOpen ){
								
								hissDoorBF.animation.Play("HissDoorOpen");
								
								AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
								
							}	
							
						}
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissPL1 ) {
							// Lift at PL1 going to BF: HissNerBV runs while
							// openBVhissDoorFPL1tillBV waits 7 seconds before opening hissDoorBF.
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK){
								
								hiss.animation.Play("HissNerBV");
								
								StartCoroutine(openBVhissDoorFPL1tillBV());
								
								
							}
						}
						
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissPL2 ) {
							// From PL2 the trip uses HissNerPL2tillBV, and the matching coroutine
							// waits 14 seconds instead of 7.
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK) {
								
								hiss.animation.Play("HissNerPL2tillBV");
								
								StartCoroutine(openBVhissDoorFPL2());
								
								
							}
						}
						
					}
					
					//HISSKNAPP2  Plan 1
					else if (hit.collider.gameObject.tag ==  "hissButtonPL1"){
						
						
						
						
						
						if ( hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK ){
							hissKnappBV.renderer.material.color = Color.red;
							hissKnappPL1.renderer.material.color = Color.green;
							hissKnappPL2.renderer.material.color = Color.red;
						}
						
						AudioSource.PlayClipAtPoint (hissButton, transform.position);
						
						
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL1 ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK && !hissDoorPL1.GetComponent<OpenCloseHissFL1>().doorOpen ){
								
								hissDoorPL1.animation.Play("HissDoorOpen");
								
								AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
							}	
							
						}
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissBF ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK){
								
								hiss.animation.Play("HissUppPL1");
								
								// Trips from BF and from PL2 both use openBVhissDoorFBVellerPL2,
								// since both wait the same 7 seconds before opening hissDoorPL1.
								StartCoroutine(openBVhissDoorFBVellerPL2());
								
								
							}
						}
						
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissPL2 ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK) {
								
								hiss.animation.Play("HissNerPL1");
								
								StartCoroutine(openBVhissDoorFBVellerPL2());
								
								
							}
						}
					}
					
					//HISSKNAPP3  Plan 2
					else if (hit.collider.gameObject.tag ==  "hissButtonPL2"){
						
						
						
						
						if ( hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK ){
							hissKnappBV.renderer.material.color = Color.red;
							hissKnappPL1.renderer.material.color = Color.red;
							hissKnappPL2.renderer.material.color = Color.green;
						}
						
						AudioSource.PlayClipAtPoint (hissButton, transform.position);
						
						
						if ( hissKontroll.GetComponent<Hisskontroll>().HissPL2 ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK && !hissDoorPL2.GetComponent<OpenCloseHissFL2>().doorOpen ){
								
								hissDoorPL2.animation.Play("HissDoorOpen");
								
								AudioSource.PlayClipAtPoint (hissDoorOpen, transform.position);
							}	
							
						}
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissPL1 ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK){
								
								hiss.animation.Play("HissUppPL2");
								
								// From PL1 to PL2 the door opens after 7 seconds.
								StartCoroutine(openBVhissDoorFPL1tillPL2());
								
								
							}
						}
						
						
						else if ( hissKontroll.GetComponent<Hisskontroll>().HissBF ) {
							if  (hissDoorTrigger.GetComponent<HissDoorTrigger>().hissOK) {
								
								hiss.animation.Play("HissUppBVtillPL2");
								
								// From BF the trip uses HissUppBVtillPL2, and openBVhissDoorFBV
								// waits 14 seconds before opening hissDoorPL2.
								StartCoroutine(openBVhissDoorFBV());
								
								
							}
						}
					}
					
					
				}
			}
		}
	}
	
	
	//Script för att öppna hissdörren på V efter att hiss animationen kört klart
	public IEnumerator openBVhissDoorFPL1tillBV() { 
		  
		// The delay is a fixed number of seconds, not read from the HissNerBV clip, so changing
		// the clip's length leaves the door opening at the old time.
		yield return new WaitForSeconds (7);
		hissDoorBF.animation.Play("HissDoorOpen");
		
		// The door sound comes from hissDoorBV's openHissDoor rather than from a clip here, and it
		// starts in the same frame as the door animation.
		hissDoorBV.GetComponent<openHissDoor>().hissDoorLjud();
	
	}
	
	
	//Script för att öppna hissdörren på V efter att hiss animationen kört klart
	public IEnumerator openBVhissDoorFPL2() { 
		  
		// 14 seconds here, twice the PL1 waits, for the HissNerPL2tillBV trip.
		yield return new WaitForSeconds (14);
		hissDoorBF.animation.Play("HissDoorOpen");
		
		hissDoorBV.GetComponent<openHissDoor>().hissDoorLjud();
	
	}
	
	//Script för att öppna hissdörren på PL1 efter att hiss animationen kört klart från Bottenvåningen eller PL2
	public IEnumerator openBVhissDoorFBVellerPL2() { 
		  
		// Shared by the HissUppPL1 and HissNerPL1 trips.
		yield return new WaitForSeconds (7);
		hissDoorPL1.animation.Play("HissDoorOpen");
		
		hissDoorV1.GetComponent<openHissDoor>().hissDoorLjud();
	
	}
	
	//Script för att öppna hissdörren på PL2 efter att hiss animationen kört klart från Plan 1
	public IEnumerator openBVhissDoorFPL1tillPL2() { 
		  
		yield return new WaitForSeconds (7);
		hissDoorPL2.animation.Play("HissDoorOpen");
		
		hissDoorV2.GetComponent<openHissDoor>().hissDoorLjud();
	
	}	
	
	//Script för att öppna hissdörren på PL2 efter att hiss animationen kört klart från Bottenvåningen
	public IEnumerator openBVhissDoorFBV() { 
		  
		// Paired with HissUppBVtillPL2; it opens hissDoorPL2 and takes the sound from hissDoorV2.
		yield return new WaitForSeconds (14);
		hissDoorPL2.animation.Play("HissDoorOpen");
		
		hissDoorV2.GetComponent<openHissDoor>().hissDoorLjud();
	
	}	
	
}
