/*
 * A trigger volume that, while the object tagged "Player" is inside it, moves the main camera
 * along X and/or Y to track that player after each frame's updates. Start copies in any mobile
 * flags that are true when the "ChangeCamera" preference is 1. With device checking on, Start also
 * destroys the volume when no listed device preference is set. OnTriggerEnter records the
 * camera-to-player offset and turns following on, and OnTriggerExit turns it off. LateUpdate moves
 * the camera only while the player's distance from the volume's left or bottom edge stays within
 * the volume's scale.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraController : MonoBehaviour {
public bool followAtX = true;
public bool followAtY;
public bool followAtXMobile = true;
public bool followAtYMobile;
public bool centerCamera;
public bool centerCameraMobile;
public bool smoothFollow;
private GameObject target;
private bool follow;
private float startDiff;
private float startDiffY;
private bool foundDevice;
public bool useDeviceCheck;
public CustomTargetDevice[] deviceRecognizer;

public virtual void Start()
{
	// Only mobile flags that are true are copied, so a mobile flag left false never clears the
	// matching non-mobile flag.
	if(ChangeCamera())
	{
		if(followAtXMobile)
			followAtX = followAtXMobile;
		if(followAtYMobile)
			followAtY = followAtYMobile;
		if(centerCameraMobile)
			centerCamera = centerCameraMobile;
	}
	target = GameObject.FindGameObjectWithTag("Player");
	// The volume is kept if any listed device's preference is 1. An empty deviceRecognizer array
	// with useDeviceCheck set always leads to the Destroy below.
	if(useDeviceCheck && !foundDevice)
	{
		foreach(CustomTargetDevice dtype in deviceRecognizer)
		{
			if(CheckDevice(dtype))
				foundDevice = true;
		}
	}
	if(useDeviceCheck && !foundDevice)
		GameObject.Destroy(gameObject);
}

public virtual void LateUpdate()
{
	if(follow)
	{
		if(target == null)
			target = GameObject.FindGameObjectWithTag("Player");
		// startX is the player's distance from the volume's left edge. For example, a volume at
		// x=10 with scale 20 has its edge at 0, so a player at x=5 gives startX 5, which lies
		// inside 0..20 and the camera follows.
		var startX = (GetStartX() - target.transform.position.x) * -1;
		var startY = (GetStartY() - target.transform.position.y) * -1;
		float newPos;
		Vector3 cameraPos;
		// Outside that range this axis of the camera is left untouched, so the camera stops where
		// the player crossed the volume's edge.
		if(followAtX && !(startX < 0) && !(startX > transform.localScale.x))
		{
			// centerCamera puts the camera directly on the player; otherwise the offset captured
			// on entry is kept.
			if(centerCamera)
			{
				newPos = target.transform.position.x;
				cameraPos = Camera.main.transform.position;
				cameraPos.x = newPos;
				Camera.main.transform.position = cameraPos;
			}
			else
			{
				newPos = (target.transform.position.x + startDiff);
				cameraPos = Camera.main.transform.position;
				cameraPos.x = newPos;
				Camera.main.transform.position = cameraPos;
			}
		}
		if(followAtY && !(startY < 0) && !(startY > transform.localScale.y))
		{
			if(centerCamera)
			{
				newPos = target.transform.position.y;
				cameraPos = Camera.main.transform.position;
				cameraPos.y = newPos;
				Camera.main.transform.position = cameraPos;
			}
			else
			{
				newPos = (target.transform.position.y + startDiffY);
				cameraPos = Camera.main.transform.position;
				cameraPos.y = newPos;
				Camera.main.transform.position = cameraPos;
			}
		}
	}
}

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
	{
		if(target == null)
			target = GameObject.FindGameObjectWithTag("Player");
		// Each followed axis keeps its own offset.
		if(followAtX)
			startDiff = (Camera.main.transform.position.x - target.transform.position.x);
		if(followAtY)
			startDiffY = (Camera.main.transform.position.y - target.transform.position.y);
		follow = true;
	}
}

public virtual void OnTriggerExit(Collider other)
{
	if(other.gameObject.tag == "Player")
	{
		// Only startDiff is reset here; startDiffY keeps its value until the next entry overwrites
		// it.
		follow = false;
		startDiff = 0;
	}
}

/// <summary>
/// Edges are the position minus or plus half the localScale, so a 20-wide volume at x=10 spans 0 to
/// 20.
/// </summary>
public virtual float GetStartX()
{
	return ((transform.position.x - (transform.localScale.x / 2)));
}

public virtual float GetEndX()
{
	return ((transform.position.x + (transform.localScale.x / 2)));
}

public virtual float GetStartY()
{
	return ((transform.position.y - (transform.localScale.y / 2)));
}

public virtual float GetEndY()
{
	return ((transform.position.y + (transform.localScale.y / 2)));
}

public virtual bool ChangeCamera()
{
	// Any stored value other than 1 counts as off, including a missing key, for which GetInt
	// returns 0.
	return (PlayerPrefs.GetInt("ChangeCamera") == 1);
}

public virtual bool CheckDevice(CustomTargetDevice dtype)
{
	// The enum is cast to its int value and mapped by StringForEnum to the preference key to read.
	return (PlayerPrefs.GetInt(StringForEnum((int)dtype)) == 1);
}

public virtual string StringForEnum(int num)
{
	// Values outside 0 to 10 fall to the default key.
	switch(num)
	{
		case 0:
			return ("DeviceIphone");
		case 1:
			return ("DeviceIpad");
		case 2:
			return ("DeviceDesktop");
		case 3:
			return ("DeviceAndroidSmartphone");
		case 4:
			return ("DeviceAndroidTablet");
		case 5:
			return ("DeviceOuya");
		case 6:
			return ("DeviceWindowsPhone");
		case 7:
			return ("DeviceBlackberry");
		case 8:
			return ("DeviceWeb");
		case 9:
			return ("DeviceWindowsStore");
		case 10:
			return ("DeviceGoogleChrome");
		default:
			return ("DeviceUnchecked");
	}
}
}
