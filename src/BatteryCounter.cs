using UnityEngine;

/// <summary>
/// Start and Update are both empty, so attaching this component has no effect.
/// </summary>
public class BatteryCounter : MonoBehaviour
{
// Use this for initialization
	public void Start () {
	
	}
	
// Update is called once per frame
	public void Update () {
	
	}
}
