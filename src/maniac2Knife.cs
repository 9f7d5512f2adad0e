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
		if (other.gameObject.tag == "Player" && maniac2.GetComponent<AIfollow2>().PlayerVisible == @is)
		{
			other.gameObject.GetComponent<healthSystem>().health = other.gameObject.GetComponent<healthSystem>().health - 20;
			
			float alpha = 0.5f;
			// Color is a struct, so the copy's alpha is set to half and the whole colour is
			// written back to the border.
			Color borderColor = other.gameObject.GetComponent<healthSystem>().bloodBorder.guiTexture.color;
			float assignedAlpha;
			borderColor.a = assignedAlpha = alpha;
			Color assignedColor;
			other.gameObject.GetComponent<healthSystem>().bloodBorder.guiTexture.color = assignedColor = borderColor;
			AudioSource.PlayClipAtPoint(knifeHit, this.transform.position);
		}
	}

	public void Main ()
	{
	}
}
