using System;
using UnityEngine;

[Serializable]
public class maniac2Knife : MonoBehaviour
{
	public AudioClip knifeHit;
	public GameObject maniac2;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		bool @is = true;
		
		// A hit counts only while this maniac sees the player; each trigger entry costs 20 health.
		if (other.gameObject.tag == "Player" && ((AIfollow2) maniac2.GetComponent(typeof(AIfollow2))).PlayerVisible == @is)
		{
			((healthSystem) other.gameObject.GetComponent(typeof(healthSystem))).health = ((healthSystem) other.gameObject.GetComponent(typeof(healthSystem))).health - 20;
			
			float alpha = 0.5f;
			// Color is a struct, so the copy's alpha is set to half and the whole colour is
			// written back to the border.
			Color borderColor = ((healthSystem) other.gameObject.GetComponent(typeof(healthSystem))).bloodBorder.guiTexture.color;
			float assignedAlpha;
			borderColor.a = assignedAlpha = alpha;
			Color assignedColor;
			((healthSystem) other.gameObject.GetComponent(typeof(healthSystem))).bloodBorder.guiTexture.color = assignedColor = borderColor;
			AudioSource.PlayClipAtPoint(knifeHit, this.transform.position);
		}
	}

	public void Main ()
	{
	}
}
