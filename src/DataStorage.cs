/*
 * Drives the in-level HUD and play timer from PlayerPrefs values shared with other scripts. Awake
 * reads the display flags, and for scenes past startLevel it resumes the saved time and records
 * the scene as Level, then picks a font size by device. Update adds frame time and toggles the HUD
 * with H, and OnDestroy writes the time back, so it carries across level loads. OnGUI scales a
 * 2560x1440 layout to the screen and draws the time, level number, lives or deaths, and a pause
 * button.
 */
using UnityEngine;

[System.Serializable]
public class DataStorage : MonoBehaviour
{
	public bool 	setTime = true;
	public bool		showGUI = true;
	public GUIStyle	guiStyle;
	/// <summary>
	/// Scenes whose build index is above this are gameplay levels.
	/// </summary>
	private int		startLevel = 2;
	
	private float	time;
	private bool	showPauseButton;
	
	/// <summary>
	/// Mirrors the ShowGUIInGame key: a stored 1 sets this to true and hides the HUD.
	/// </summary>
	private bool	hideGUI;
	
	public DeviceFontSize[] deviceFontSize;
	
	public virtual void Awake () {
		showPauseButton = ShowPauseButton();
		if(PlayerPrefs.GetInt("ShowGUIInGame") == 1) hideGUI = true; 	else hideGUI = false;
	
		if(Application.loadedLevel > startLevel)
		{
			// Time accumulates across level scenes: OnDestroy saves it and this line resumes it.
			if(PlayerPrefs.GetFloat("Time") != 0) time = PlayerPrefs.GetFloat("Time");
			PlayerPrefs.SetInt("Level", Application.loadedLevel);
		}
		SetFontSize();
	}
	// Set Device Font ///
	public virtual void SetFontSize ()
	{
		// Each matching entry overwrites the size, so if several devices are flagged the last one
		// in the array wins; with no match the style keeps its own size.
		foreach (DeviceFontSize entry in deviceFontSize)
		{
			if(CheckDevice(entry.targetDevice))
			{
				guiStyle.fontSize = (int)entry.fontSize;
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////////////
	public virtual void Update () {							
	
		if(Application.loadedLevel > startLevel) time += Time.deltaTime;
		
		// Toggle GUI Display
		if (Input.GetKeyDown (KeyCode.H)) 
		{
			hideGUI =! hideGUI;
			SaveHideGUI();
		}
	}
	
	
	
	
///////////////////////////////////////////////////////////////////////////////////
	// Returns Deaths Int
	public virtual int GetDeaths () {
		return PlayerPrefs.GetInt("Deaths");
	}
	// Returns Lives Int
	public virtual int GetLives () {
		return PlayerPrefs.GetInt("Lives");
	}
	// Returns Level Int
	public virtual int GetLevel () {
		return PlayerPrefs.GetInt("Level");
	}
	// Returns Current Time	
	public virtual string GetTimeAsString () {
		
		float t = time;
		
		// Example: t = 3725.6 gives hours "01", minutes "02", and seconds 5.6 rounded to "06", so
		// the result is 01:02:06.
		string hours 	= Mathf.Floor(t/3600).ToString("00");
		string minutes 	= Mathf.Floor((t%3600)/60).ToString("00");  
		string seconds 	= (t%60).ToString("00");

		// Seconds are rounded rather than floored, so 59.5 or more would print 60; this caps the
		// value at 59 without carrying into minutes.
		if(seconds == "60") seconds = "59";
		return hours+":"+minutes+":"+seconds;

	}
	// Returns Mode Int
	public virtual int GetMode () {
		return PlayerPrefs.GetInt("Mode");
	}
	// Check if Saved Game exist
	public virtual bool IsSavedGame () {
		// Modes 1 and 2 count as a saved game; any other value, including the default 0, does not.
		return (PlayerPrefs.GetInt("Mode") == 1 || PlayerPrefs.GetInt("Mode") == 2);
	}
	
	// save and destroy
	public virtual void OnDestroy () {	
		if(Application.loadedLevel > startLevel) PlayerPrefs.SetFloat("Time",time);
	}
	
	// Load Audio Typ
	public virtual int LoadAudioTyp () {
		return PlayerPrefs.GetInt("AudioTyp");
	}
	
	// GUI
	public virtual void OnGUI () 
	{
		// Display whole UI Screen
		if(!showGUI || hideGUI) return;
		
		
		// After this call every Rect below is in a 2560x1440 virtual screen.
		AutoResize(2560, 1440);
		
		
		if(Application.loadedLevel > startLevel)
		{
			// some vars
			float width 		= 2560;
			// Build index 3 shows as LVL 1; mode 1 shows lives in the middle label, and other
			// modes show deaths.
			int levelNum 	= Application.loadedLevel-startLevel;
			
			// Level Time
			GUI.Label(new Rect(width*0.25f, 15, 20, 20), ""+GetTimeAsString(), guiStyle);
			// Level Text
			GUI.Label(new Rect(width*0.87f, 15, 20, 20), "LVL "+levelNum, guiStyle);
			
			// show lives
			if(GetMode() == 1)
				GUI.Label(new Rect(width*0.6f, 15, 20, 20), ""+GetLives(), guiStyle);
			else
				GUI.Label(new Rect(width*0.6f, 15, 20, 20), ""+GetDeaths(), guiStyle);
			
			// pause button
			if(showPauseButton)
			{
				// Clicking sends PauseGame to the object found with the Player tag.
				if(GUI.Button(new Rect(width*0.02f, 15, 200, 150), "I I", guiStyle))
				{
					var p = GameObject.FindWithTag ("Player");			
					p.SendMessage("PauseGame");
				}
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////////////
	
	
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// Ratio of the actual screen size to the reference size on each axis; a 1280x720 screen
		// gives 0.5 and 0.5, halving every rect.
		var resizeRatio = new Vector2((float)Screen.width / screenWidth,(float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
	// Save Toggle GUI
	public virtual void SaveHideGUI () {
		// Writes 1 when hidden, which Awake reads back into hideGUI.
		if(hideGUI) PlayerPrefs.SetInt("ShowGUIInGame", 1); 	else PlayerPrefs.SetInt("ShowGUIInGame", 0);
	}
	// Use GUI
	public virtual bool ShowGUI () 
	{
		return (PlayerPrefs.GetInt("ShowGUIInGame") == 1);
	}
	// Use PauseButton
	public virtual bool ShowPauseButton () 
	{
		return (PlayerPrefs.GetInt("ShowPauseButton") == 1);
	}
	
	public virtual bool CheckDevice(CustomTargetDevice dtype ) 
	{
		// A device counts as active when DeviceSetter stored 1 under that device's key.
		return (PlayerPrefs.GetInt(StringForEnum((int)dtype)) == 1);
	}
	
	public virtual string StringForEnum(int num)
	{
		// Same mapping as DeviceSetter.StringForEnum; the two must stay in step, or device flags
		// are written and read under different keys.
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
}
