/*
 * Shows or hides a touch-control GUI texture based on a stored preference, and keeps the object's
 * position in PlayerPrefs under keys built from its tag. When touch controls are on, Start either
 * moves the object to its saved position or stores its current position as both the default and
 * the saved one. When they are off, the texture is hidden and the object may be destroyed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUIScript : MonoBehaviour
{

	/// <summary>
	/// Read only when touch controls are off; either this or destroyAlways destroys the hidden
	/// object.
	/// </summary>
	public bool shouldDestroy = true;
	/// <summary>
	/// Destroys the object in both branches of Start, even when touch controls are on.
	/// </summary>
	public bool destroyAlways;
	public virtual void Start()
	{
		if (ShowTouchControls())
		{
			guiTexture.enabled = true;
			if (destroyAlways)
			{
				Destroy(gameObject);
			}
			else if (CheckDefaultValues())
			{
				// Defaults are checked first because a missing key reads as 0, so loading before
				// anything was saved would put the object at the origin.
				SetLoadedPosition();
			}
			else
			{
				SetDefaultValues();
			}
		}
		else
		{
			guiTexture.enabled = false;
			if ((shouldDestroy || destroyAlways))
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void SetLoadedPosition()
	{
		Vector3 loadedPos = LoadPosition();
		gameObject.transform.position = loadedPos;
	}

	public virtual Vector3 LoadPosition()
	{
		// Keys are the tag plus an axis suffix, so objects that share a tag share one stored
		// position; a tag T reads TX, TY and TZ.
		string xKey = RuntimeServices.op_Addition(gameObject.tag, "X");
		string yKey = RuntimeServices.op_Addition(gameObject.tag, "Y");
		string zKey = RuntimeServices.op_Addition(gameObject.tag, "Z");
		return new Vector3(PlayerPrefs.GetFloat(xKey), PlayerPrefs.GetFloat(yKey), PlayerPrefs.GetFloat(zKey));
	}

	public virtual bool CheckDefaultValues()
	{
		string xKey = RuntimeServices.op_Addition(gameObject.tag, "XDef");
		string yKey = RuntimeServices.op_Addition(gameObject.tag, "YDef");
		string zKey = RuntimeServices.op_Addition(gameObject.tag, "ZDef");
		// True when any stored default coordinate is above zero, and false when no defaults were
		// ever saved, since missing keys read as 0.
		return (PlayerPrefs.GetFloat(xKey) > 0 || (PlayerPrefs.GetFloat(yKey) > 0 || PlayerPrefs.GetFloat(zKey) > 0));
	}

	public virtual void SetDefaultValues()
	{
		string xKey = RuntimeServices.op_Addition(gameObject.tag, "XDef");
		string yKey = RuntimeServices.op_Addition(gameObject.tag, "YDef");
		string zKey = RuntimeServices.op_Addition(gameObject.tag, "ZDef");
		PlayerPrefs.SetFloat(xKey, gameObject.transform.position.x);
		PlayerPrefs.SetFloat(yKey, gameObject.transform.position.y);
		PlayerPrefs.SetFloat(zKey, gameObject.transform.position.z);
		// Also writes the live position, so a later LoadPosition returns this same point.
		this.SavePosition();
	}

	public virtual void SavePosition()
	{
		string xKey = RuntimeServices.op_Addition(gameObject.tag, "X");
		string yKey = RuntimeServices.op_Addition(gameObject.tag, "Y");
		string zKey = RuntimeServices.op_Addition(gameObject.tag, "Z");
		PlayerPrefs.SetFloat(xKey, gameObject.transform.position.x);
		PlayerPrefs.SetFloat(yKey, gameObject.transform.position.y);
		PlayerPrefs.SetFloat(zKey, gameObject.transform.position.z);
	}

	public virtual bool ShowTouchControls()
	{
		// On only when the stored int is exactly 1; a missing key reads as 0, which means off.
		return PlayerPrefs.GetInt("UseTouchControls") == 1;
	}

	public virtual void Main()
	{
	}
}
