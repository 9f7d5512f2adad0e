/*
 * Takes 20 health from the player and shows the blood border at half opacity when the player
 * enters this knife's trigger while maniac2's AIfollow2 reports the player visible.
 */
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
		if (other.gameObject.tag == "Player" && maniac2.GetComponent<AIfollow2>().PlayerVisible)
		{
			other.gameObject.GetComponent<healthSystem>().health = other.gameObject.GetComponent<healthSystem>().health - 20;
			
			// Color is a struct, so the alpha is changed on a copy and written back. RGB keep
			// their values, and no lower limit is applied to health here.
			Color borderColor = other.gameObject.GetComponent<healthSystem>().bloodBorder.guiTexture.color;
			borderColor.a = 0.5f;
			other.gameObject.GetComponent<healthSystem>().bloodBorder.guiTexture.color = borderColor;
			AudioSource.PlayClipAtPoint(knifeHit, this.transform.position);
		}
	}
}
