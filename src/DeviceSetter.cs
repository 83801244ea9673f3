/*
 * Writes the build's configuration into PlayerPrefs at Awake, but only when use is set, so scripts
 * in other scenes can read it from there. It stores the version, game name, touch and input flags,
 * game-service flags, one 0/1 key per target device, and several option flags. Each key except
 * FirstVersion is rewritten on every run, so Inspector values replace what was stored before.
 * Finally, it can jump straight to the saved level when loadGameDirectly is set, a saved game
 * exists, and no Scene Opener object is present.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DeviceSetter : MonoBehaviour 
{
	public bool use;
	public CustomTargetDevice[] targetDevices;
	public string version = "1.0.1";
	
	public bool useGamecenter;
	
	public bool googlePlayGames;
	
	public string gameName = "Orris";
	public bool showTouchControls;
	public bool useTouchInput;
	
	public bool showPauseButton;
	public bool changeCamera;
	
	public bool canUseIcloudSave;
	public bool canUseGoogleCloudSave;
	
	public bool useDebugOptions;
	public bool useAspectUtility;
	
	public bool loadGameDirectly;
	
	public virtual void Awake ()
	{	

		// With use off nothing is written, and every key keeps its previous value.
		if(!use) return;
		
		// Set Version Key
		SetVersionKey();
		
		//Show Touch Controls
		SetTouchControls();

		// Set Name
		SetName();
		
		// GameCenter
		SetGameCenter();
		
		// Devices
		SetDeviceKeys();
		
		// Use Touch Input
		SetUseTouchInput();
		
		// Set others
		SetOtherParameters();
		
		// Load Game
		if(loadGameDirectly && IsSavedGame() && GetSceneOpenerCount() < 1) 
			Application.LoadLevel(PlayerPrefs.GetInt("Level"));

	}
	
	public virtual void SetVersionKey ()
	{
		PlayerPrefs.SetString("CurrentVersion", version);
		// FirstVersion is written only while empty, so it keeps the first run's version while
		// CurrentVersion follows each build.
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("FirstVersion"))) PlayerPrefs.SetString("FirstVersion", version);
	}
	
	public virtual void SetTouchControls ()
	{
		if(showTouchControls) PlayerPrefs.SetInt("UseTouchControls", 1); else PlayerPrefs.SetInt("UseTouchControls", 0);		
	}
	///////////////////////////////////////////////
	public virtual void SetName ()
	{
		PlayerPrefs.SetString("GameName", gameName); 
	}
	public virtual void SetGameCenter ()
	{
		if(useGamecenter) PlayerPrefs.SetInt("DeviceUseGameCenter", 1); else PlayerPrefs.SetInt("DeviceUseGameCenter", 0);		
		if(googlePlayGames) PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1); else PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 0);		
		
	}
	public virtual void SetDeviceKeys ()
	{
		// Covers indices 0 to 10, every name StringForEnum maps; devices missing from
		// targetDevices are written as 0, so flags from earlier runs are cleared.
		for(int i = 0; i <= 10; i++) 
		{		
			if(SearchInTargetList(i)) 	PlayerPrefs.SetInt(StringForEnum(i), 1);
			else							PlayerPrefs.SetInt(StringForEnum(i), 0);
		}		
	}
	
	public virtual void SetUseTouchInput ()
	{
		if(useTouchInput) 	PlayerPrefs.SetInt("UseTouchInput", 1); 		else 	PlayerPrefs.SetInt("UseTouchInput", 0);		
	}
	
	public virtual bool SearchInTargetList(int num) {		
		// Each CustomTargetDevice is compared by its int value; an empty array matches nothing.
		foreach(int i in targetDevices)
		{
			if(i == num) 
				return true;
		}		
		return false;
	}
	
	/// <summary>
	/// Maps a device index to its PlayerPrefs key; it must match DataStorage.StringForEnum, which
	/// reads these keys.
	/// </summary>
	public virtual string StringForEnum(int num)
	{
		switch (num)
		{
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
	
	// Save Other stuff
	public virtual void SetOtherParameters ()
	{
		// Each option becomes a 0/1 int key; DataStorage reads ShowPauseButton to decide whether
		// to draw its pause button.
		if(showPauseButton) 	 	PlayerPrefs.SetInt("ShowPauseButton", 1);		else 	PlayerPrefs.SetInt("ShowPauseButton", 0);	
		if(changeCamera) 			PlayerPrefs.SetInt("ChangeCamera", 1); 			else 	PlayerPrefs.SetInt("ChangeCamera", 0);
		if(canUseIcloudSave) 		PlayerPrefs.SetInt("CanUseIcloudSave", 1);		else	PlayerPrefs.SetInt("CanUseIcloudSave", 0);
		if(canUseGoogleCloudSave) 	PlayerPrefs.SetInt("CanUseGoogleCloudSave", 1);	else	PlayerPrefs.SetInt("CanUseGoogleCloudSave", 0);
		if(useDebugOptions)			PlayerPrefs.SetInt("UseDebugOptions", 1);		else	PlayerPrefs.SetInt("UseDebugOptions", 0);
		if(useAspectUtility)		PlayerPrefs.SetInt("UseAspectUtility", 1);		else	PlayerPrefs.SetInt("UseAspectUtility", 0);
	}	
	
	public virtual bool IsSavedGame () {
		// Same test as DataStorage.IsSavedGame: Mode 1 or 2.
		return (PlayerPrefs.GetInt("Mode") == 1 || PlayerPrefs.GetInt("Mode") == 2);
	}
	
	public virtual int GetSceneOpenerCount ()
	{
		// A count of zero marks the first load, because FirstStart creates a Scene Opener only
		// when none exists.
		return GameObject.FindGameObjectsWithTag("Scene Opener").Length;
	}
}
