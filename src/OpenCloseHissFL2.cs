/*
 * Tracks an elevator door's state from its animations: when the open or close animation is seen
 * playing, doorOpen flips and, two seconds later, the object is tagged as open or closed. An
 * opened door plays its close animation ten seconds after that if it is still open.
 */
using UnityEngine;
using System.Collections;

public class OpenCloseHissFL2 : MonoBehaviour
{
    public bool doorOpen = false;
    
    // Use this for initialization
    public void Start () {}
        
    // Update is called once per frame
    public void Update () 
    {
        // Each state only watches for the opposite animation, so each open or close starts one
        // timer, not one per frame.
        if (doorOpen == false)
        {
            if (animation.IsPlaying("HissDoorOpen"))
            {
                doorOpen = true;
                gameObject.tag = null;
              	StartCoroutine(timerDooropen());
            }
        }
        else
        {
            if (animation.IsPlaying("HissDoorClose"))
            {
                doorOpen = false;
                gameObject.tag = null;
                StartCoroutine(timerDoorclose());
            }   
        }   
    }

    public IEnumerator timerDooropen()
    {
        yield return new WaitForSeconds(2);
        gameObject.tag = "hissdoorFL2open";
		StartCoroutine(SelfCloseDoor());

    }

    public IEnumerator timerDoorclose()
    {
        yield return new WaitForSeconds(2);
        gameObject.tag = "hissdoorFL2closed";
    }    
    
    public IEnumerator SelfCloseDoor(){
    	
    		yield return new WaitForSeconds(10);
    		if(doorOpen == true)animation.Play("HissDoorClose");
    		
    	}
}
