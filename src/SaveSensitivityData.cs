/*
 * Keeps this object alive across scene loads; sliderValue is static, so every instance shares it.
 */
using UnityEngine;
using System;

[Serializable]
public class SaveSensitivityData : MonoBehaviour {

    public static float sliderValue;
    public void Awake () 
    {
        GameObject.DontDestroyOnLoad(this.gameObject);
    }
}
