/*
 * Pairs a target device with the font size used on it.
 */
using UnityEngine;


[System.Serializable]
public class DeviceFontSize {
	public CustomTargetDevice targetDevice;
	public float fontSize;
}
