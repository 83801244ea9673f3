/*
 * On Awake, adds change to the TextMesh font size when the PlayerPrefs flag for the chosen device
 * type is 1. StringForEnum turns the enum number into the key; numbers above 10 map to
 * "DeviceUnchecked".
 */
using UnityEngine;

[System.Serializable]
public class FontChanger : MonoBehaviour {
	public CustomTargetDevice changeForDeviceType;
	public float change;

	public void Awake() {
		TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));
		
		if(CheckDevice(changeForDeviceType)) {
			// The int cast truncates: size 40 plus change 2.7 gives 42.
			textMesh.fontSize = (int)(textMesh.fontSize + change);
		}
	}

	public bool CheckDevice ( CustomTargetDevice dtype) {
		// A missing key reads as 0, so an unset device counts as false.
		return PlayerPrefs.GetInt(StringForEnum((int)dtype)) == 1;
	}
	
	// returns the PlayerPrefs string for a given number
	public string StringForEnum ( int num ) {
		return  num == 0 ? "DeviceIphone" :
				num == 1 ? "DeviceIpad" :
				num == 2 ? "DeviceDesktop" :
				num == 3 ? "DeviceAndroidSmartphone" :
				num == 4 ? "DeviceAndroidTablet" :
				num == 5 ? "DeviceOuya" :
				num == 6 ? "DeviceWindowsPhone" :
				num == 7 ? "DeviceBlackberry" :
				num == 8 ? "DeviceWeb" :
				num == 9 ? "DeviceWindowsStore" :
				num == 10 ? "DeviceGoogleChrome" :
				"DeviceUnchecked"; // default
	}
}
