using UnityEngine;

[System.Serializable]
public class DeviceCameraStart {
	public CustomTargetDevice targetDevice;
	public float xOffset;
	public float yOffset;
}

[System.Serializable]
public class CustomStartCamera : MonoBehaviour {
	
	
	public bool centerTargetAtLaunchAtX;
	public bool centerTargetAtLaunchAtY;
	
	public bool centerTargetAtLaunchAtXMobile;
	public bool centerTargetAtLaunchAtYMobile;
	
	public float xOffset;
	public float yOffset;
	
	public float xOffsetMobile;
	public float yOffsetMobile;
	
	public bool activateMobileOffset;
	
	public DeviceCameraStart[] deviceCameraStart;
	
	public virtual void Start () {
			
		//Find the Character Object to get its local position
		var target = GameObject.FindGameObjectWithTag("Player");
		
		//if the targetPlayer is not found return to avoid error
		if(!target) return;
	
		// Mobile settings only override when set; a false mobile flag keeps the desktop value
		// instead of clearing it.
		if(ChangeCamera()){
			if(centerTargetAtLaunchAtXMobile){
				centerTargetAtLaunchAtX = centerTargetAtLaunchAtXMobile;
			}
			if(centerTargetAtLaunchAtYMobile){
				centerTargetAtLaunchAtY = centerTargetAtLaunchAtYMobile;
			}
			if(activateMobileOffset){
				xOffset = xOffsetMobile;
				yOffset = yOffsetMobile;
			}
		}

		
		//Check if the user wants to center targetPlayer horizontally
		//if true do it
		if(centerTargetAtLaunchAtX == true) {
			var xpos = target.transform.position.x + xOffset;
			var camPos = Camera.main.transform.position;
			camPos.x = xpos;
			Camera.main.transform.position = camPos;
		}
		//if user wants to center targetPlayer verticaly do it
		else if(centerTargetAtLaunchAtY == true) {
			var ypos = target.transform.position.y + yOffset;
			var camPos2 = Camera.main.transform.position;
			camPos2.y = ypos;
			Camera.main.transform.position = camPos2;
        }	
        
		
		// Runs after the general offsets, so a matching device entry replaces the x or y position
		// chosen above.
		SetCameraForDevices(target);
	}

	public virtual void SetCameraForDevices (GameObject target) {	
		
		// Every matching entry is applied in order, so with several flagged devices the last match
		// wins.
		foreach(DeviceCameraStart deviceStart in deviceCameraStart){
			
			if(CheckDevice(deviceStart.targetDevice)){
				//Check if the user wants to center targetPlayer horizontally
				//if true do it
				if(centerTargetAtLaunchAtX == true) {
					var xpos = target.transform.position.x + deviceStart.xOffset;
					var camPos = Camera.main.transform.position;
					camPos.x = xpos;
					Camera.main.transform.position = camPos;
				}
				//if user wants to center targetPlayer verticaly do it
				else if(centerTargetAtLaunchAtY == true) {
					var ypos = target.transform.position.y + deviceStart.yOffset;
					var camPos2 = Camera.main.transform.position;
					camPos2.y = ypos;
					Camera.main.transform.position = camPos2;
				}	
			}	
		
		}	
	}
	
	
	public virtual bool ChangeCamera () {
		// A missing key reads as 0, so the mobile overrides stay off until the key is stored as 1.
		return PlayerPrefs.GetInt("ChangeCamera") == 1;
	}

	public virtual bool CheckDevice (CustomTargetDevice dtype) {
		return PlayerPrefs.GetInt(StringForEnum((int)dtype)) == 1;
	}

	/// <summary>
	/// Keys must match the enum order of CustomTargetDevice; values outside 0 to 10 fall back to
	/// "DeviceUnchecked".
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
