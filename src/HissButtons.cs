using UnityEngine;
using System.Collections;

public class HissButtons : MonoBehaviour
{

	public AudioClip hissKnappLjud; // Ljud fil

	public GameObject hissKontroll; // Hiss som styr alla hissar
	public bool knappUppAktiv; // Startar knappen inte tryckt
	public bool knappDownAktiv; // Startar knappen inte tryckt
	
	public GameObject hissDoorTrigger;

	public GameObject knappUpp; // Ska byta färge
	public GameObject knappNer; // Ska byta färge


	
	// Use this for initialization
	public void Start () {}
        
	// Update is called once per frame
	public void Update () 
	{
		RaycastHit hitLocation;

        for (int i = 0; i < Input.touchCount; i++) { //Checks if anything was touched and if it was a HissButton
            // Only the first frame of a touch counts, so holding a finger down presses a button
            // once.
            if (Input.GetTouch (i).phase == TouchPhase.Began) {
                Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);

				// Only buttons within 3 units of the camera can be pressed.
				if (Physics.Raycast (ray, out hitLocation, 3)) {
					// The up button goes from BF to PL1, or from PL1 to PL2. The down button goes
					// from PL2 to PL1, or from PL1 to BV.
					if (hitLocation.collider.gameObject.tag == "hissButtonUpp") {
						if (hissKontroll.GetComponent<Hisskontroll> ().HissBF) {
							//Main if, if at BF Floor
							
							if (knappUppAktiv == false) { //Don't activate button UPP more than once.
								Debug.Log ("Press Button Upp");
								// The click sound plays even when hissOK is false and the elevator
								// does not move.
								AudioSource.PlayClipAtPoint (hissKnappLjud, transform.position);
								
								
								if (hissDoorTrigger.GetComponent<HissDoorTrigger> ().hissOK) {
									
									knappUpp.renderer.material.color = Color.green; // Determines the color that the button will change to.
									// The current floor flag is cleared before the move, so this
									// floor's branch cannot start a second ride.
									hissKontroll.GetComponent<Hisskontroll> ().HissBF = false;
									hissKontroll.animation.Play ("HissUppPL1"); //Play animation for moving hiss
									// The button stays locked and green until knappKlar resets it.
									knappUppAktiv = true;
									StartCoroutine (knappKlar ());
								}
							}
						} else if (hissKontroll.GetComponent<Hisskontroll> ().HissPL1
						         && knappUppAktiv == false) {//Main if, if at PL1 Floor

							
							Debug.Log ("Press Button Upp");

							AudioSource.PlayClipAtPoint (hissKnappLjud, transform.position);
							
							if (hissDoorTrigger.GetComponent<HissDoorTrigger> ().hissOK) {

                                knappUpp.renderer.material.color = Color.green; // Determines the color that the button will change to.
								hissKontroll.GetComponent<Hisskontroll> ().HissPL1 = false;
								hissKontroll.animation.Play ("HissUppPL2"); //Play animation for moving hiss
								knappUppAktiv = true;
								StartCoroutine (knappKlar ());
							}
						}
					} else if (hitLocation.collider.gameObject.tag == "hissButtonDown") {
						if (hissKontroll.GetComponent<Hisskontroll> ().HissPL2) {
							//Main if, if at PL2 Floor
							
							if (knappDownAktiv == false) { //Don't activate button DOWN more than once.
								Debug.Log ("Press Button Ner");
								AudioSource.PlayClipAtPoint (hissKnappLjud, transform.position);


								if (hissDoorTrigger.GetComponent<HissDoorTrigger> ().hissOK) {

									knappNer.renderer.material.color = Color.green; // Determines the color that the button will change to.
									hissKontroll.GetComponent<Hisskontroll> ().HissPL2 = false;
									hissKontroll.animation.Play ("HissNerPL1"); //Play animation for moving hiss
									knappDownAktiv = true;
									StartCoroutine (knappKlar ());
								}
							}
						} else if (hissKontroll.GetComponent<Hisskontroll> ().HissPL1
						         && knappDownAktiv == false) {
							// Main if, if at PL1 Floor
							
							Debug.Log ("Press Button Ner");
							AudioSource.PlayClipAtPoint (hissKnappLjud, transform.position);

							
							if (hissDoorTrigger.GetComponent<HissDoorTrigger> ().hissOK) {
								

								knappNer.renderer.material.color = Color.green; // Determines the color that the button will change to.
								hissKontroll.GetComponent<Hisskontroll> ().HissPL1 = false;
								hissKontroll.animation.Play ("HissNerBV"); //Play animation for moving hiss
								knappDownAktiv = true;
								StartCoroutine (knappKlar ());
							}	
						} //Done with trigger events from down button
					} //Done with buttons for all floors
				} //Done with raycast
			} // Done with all buttons
		} // Done with handling touch input

	} // Done with Update()
	
	/// <summary>
	/// Whichever button started this, both buttons are unlocked and turned red after 7 seconds.
	/// </summary>
	public IEnumerator knappKlar() // IENUMERATOR THAT RESETS AND ALLOWS THE BUTTONS TO WORK AGAIN
	{
		yield return new WaitForSeconds(7);
		knappUppAktiv = false;
		knappDownAktiv = false;
		
		
		knappUpp.renderer.material.color = Color.red; // Determines the color(back) that the button will change to after a while
        knappNer.renderer.material.color = Color.red;
	}
}
