/*
 * Each frame sets the guiText font size to fontSize thousandths of the smaller screen dimension.
 */
using UnityEngine;

[System.Serializable]
public class TextSize : MonoBehaviour 
{	
	public int fontSize;
	
	
	public virtual void Start ()
	{

	}
	
	
	/// <summary>
	/// For example, 1920x1080 with fontSize 30 gives min(57, 32), which is 32.
	/// </summary>
	public virtual void Update () => 
	        guiText.fontSize = Mathf.Min (Mathf.FloorToInt (Screen.width * fontSize / 1000), 
	                                      Mathf.FloorToInt (Screen.height * fontSize / 1000)); 
}
