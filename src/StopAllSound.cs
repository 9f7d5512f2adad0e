/*
 * stopSounds and startSounds pause and resume all audio at once through AudioListener.pause.
 */
using UnityEngine;
using System;

[Serializable]
public class StopAllSound : MonoBehaviour
{

	public void Start (){
		
		
		
	}
	
	
	public void stopSounds () {
	

			AudioListener.pause = true;
			
			
		
	}
	
	public void startSounds () {
	
	

			AudioListener.pause = false;
			
			
		
	}
}
