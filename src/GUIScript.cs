using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUIScript : MonoBehaviour
{

	public bool shouldDestroy = true;
	public bool destroyAlways;
	public virtual void Start() //Start = Unity
	{
		if (ShowTouchControls())
		{
			guiTexture.enabled = true;
			if (destroyAlways)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (CheckDefaultValues())
			{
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
				UnityEngine.Object.Destroy(gameObject);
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
		string tagstring = RuntimeServices.op_Addition(gameObject.tag, "X");
		string tagstring2 = RuntimeServices.op_Addition(gameObject.tag, "Y");
		string tagstring3 = RuntimeServices.op_Addition(gameObject.tag, "Z");
		return new Vector3(PlayerPrefs.GetFloat(tagstring), PlayerPrefs.GetFloat(tagstring2), PlayerPrefs.GetFloat(tagstring3));
	}

	public virtual bool CheckDefaultValues()
	{
		string tagstring = RuntimeServices.op_Addition(gameObject.tag, "XDef");
		string tagstring2 = RuntimeServices.op_Addition(gameObject.tag, "YDef");
		string tagstring3 = RuntimeServices.op_Addition(gameObject.tag, "ZDef");
		return (PlayerPrefs.GetFloat(tagstring) > 0 || (PlayerPrefs.GetFloat(tagstring2) > 0 || PlayerPrefs.GetFloat(tagstring3) > 0));
	}

	public virtual void SetDefaultValues()
	{
		string tagstring = RuntimeServices.op_Addition(gameObject.tag, "XDef");
		string tagstring2 = RuntimeServices.op_Addition(gameObject.tag, "YDef");
		string tagstring3 = RuntimeServices.op_Addition(gameObject.tag, "ZDef");
		PlayerPrefs.SetFloat(tagstring, gameObject.transform.position.x);
		PlayerPrefs.SetFloat(tagstring2, gameObject.transform.position.y);
		PlayerPrefs.SetFloat(tagstring3, gameObject.transform.position.z);
		this.SavePosition();
	}

	public virtual void SavePosition()
	{
		string tagstring = RuntimeServices.op_Addition(gameObject.tag, "X");
		string tagstring2 = RuntimeServices.op_Addition(gameObject.tag, "Y");
		string tagstring3 = RuntimeServices.op_Addition(gameObject.tag, "Z");
		PlayerPrefs.SetFloat(tagstring, gameObject.transform.position.x);
		PlayerPrefs.SetFloat(tagstring2, gameObject.transform.position.y);
		PlayerPrefs.SetFloat(tagstring3, gameObject.transform.position.z);
	}

	public virtual bool ShowTouchControls()
	{
		return PlayerPrefs.GetInt("UseTouchControls") == 1;
	}

	public virtual void Main()
	{
	}
}
