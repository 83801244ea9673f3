/*
 * On Awake, shifts the object's world position by change when the PlayerPrefs flag for the chosen
 * device is 1. StringForEnum turns the enum number into the key, with numbers above 10 mapping to
 * "DeviceUnchecked".
 */
using UnityEngine;

[System.Serializable]
public class PositionChanger : MonoBehaviour {
	public CustomTargetDevice changeForDeviceType;
	public Vector3 change;

	public void Awake() {
		if(CheckDevice(this.changeForDeviceType)) {
			// Runs once per Awake: position (1,2,0) plus change (0,-0.5,0) gives (1,1.5,0).
			transform.position = transform.position + change;
		}
	}

	public bool CheckDevice ( CustomTargetDevice dtype) {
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
