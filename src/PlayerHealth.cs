/*
 * Only holds a public playerHealth float; Start and Update are empty.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerHealth : MonoBehaviour
{
	public float playerHealth;
	
	public void Start(){
	}
	
	public void Update(){
	
	}

}
