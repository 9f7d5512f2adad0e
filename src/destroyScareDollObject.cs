using UnityEngine;
using System.Collections;

/// <summary>
/// Removes the scare doll's parent object a fixed time after this component starts.
/// </summary>
public class destroyScareDollObject : MonoBehaviour {
	
	public GameObject scareDollParent;

	// Use this for initialization
	public virtual IEnumerator  Start (){
		// The doll stays visible for 5 seconds before it is destroyed.
		yield return new WaitForSeconds(5);
		Destroy(scareDollParent);
	}
	
	// Update is called once per frame
	public virtual void  Update (){

	}
}
