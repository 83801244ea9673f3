/*
 * At start, it adjusts the camera for each listed device whose PlayerPrefs flag equals 1. It can
 * lower the camera's local height by positionDif and add distanceDif to the main camera's
 * orthographic size. StringForEnum turns the device enum value into the PlayerPrefs key that
 * CheckDevice reads.
 */
using UnityEngine;

[System.Serializable]
public class CameraDeviceDif {
	public CustomTargetDevice targetDevice;
	public float positionDif;
	public float distanceDif;
}

[System.Serializable]
public class CameraDevice : MonoBehaviour {
	public bool changePosition = true;
	public bool changeDistance;
	public CameraDeviceDif[] cameraDeviceDif;

	public virtual void Start () {
		SetCamera();
	}

	public virtual void SetCamera () {
		// Every matching entry applies, so two matching entries stack their offsets.
		foreach(CameraDeviceDif deviceDif in cameraDeviceDif){
			if(CheckDevice(deviceDif.targetDevice)){
				if(changePosition){
					// The offset is subtracted, so positionDif 0.5 moves a local y of 2 down to
					// 1.5.
					var ypos = transform.localPosition.y - deviceDif.positionDif;
					var camPos = transform.localPosition;
					camPos.y = ypos;
					transform.localPosition = camPos;
				}
				if(changeDistance){
					Camera.main.orthographicSize = Camera.main.orthographicSize + deviceDif.distanceDif;
				}
			}
		}
	}

	public virtual bool CheckDevice (CustomTargetDevice dtype) {
		return PlayerPrefs.GetInt(StringForEnum((int)dtype)) == 1;
	}

	/// <summary>
	/// Values outside 0 to 10 map to DeviceUnchecked.
	/// </summary>
	public virtual string StringForEnum (int num) {
		switch(num){
		case 0:
			return "DeviceIphone";
		case 1:
			return "DeviceIpad";
		case 2:
			return "DeviceDesktop";
		case 3:
			return "DeviceAndroidSmartphone";
		case 4:
			return "DeviceAndroidTablet";
		case 5:
			return "DeviceOuya";
		case 6:
			return "DeviceWindowsPhone";
		case 7:
			return "DeviceBlackberry";
		case 8:
			return "DeviceWeb";
		case 9:
			return "DeviceWindowsStore";
		case 10:
			return "DeviceGoogleChrome";
		default:
			return "DeviceUnchecked";
		}
	}
	
	public virtual void Main() {}

}
