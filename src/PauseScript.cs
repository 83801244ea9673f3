/*
 * Draws a pause button labelled "I I" when the PlayerPrefs flag "ShowPauseButton" is 1, and
 * clicking it sends PauseGame to the object tagged Player. Start reads the flag once and sets the
 * font size: every deviceFontSize entry whose device flag is set overwrites guiStyle.fontSize, so
 * the last match wins. OnGUI lays the button out on a 2560x1440 reference screen that AutoResize
 * scales to the real one.
 */
using UnityEngine;

[System.Serializable]
public class PauseScript : MonoBehaviour {
	public GUIStyle guiStyle;
	public DeviceFontSize[] deviceFontSize;
	private bool showPause;

	public void Start () {
		showPause = ShowPauseButton();
		SetFontSize();
	}

	public void SetFontSize() {
		foreach(DeviceFontSize dfSize in deviceFontSize) {
			if(CheckDevice(dfSize.targetDevice)){
				guiStyle.fontSize = (int)dfSize.fontSize;
			}
		}
	}

	public void OnGUI() {
		if(!showPause) {
			return;
		}
	
		float screenWidth = 2560;
		// On a 1280x720 screen the ratio is 0.5, so the button at x 51.2 (0.02 × 2560), 200 by
		// 150, draws at 25.6 pixels, 100 by 75.
		AutoResize(2560, 1440);

		if (GUI.Button(new Rect(screenWidth * 0.02f,15,200,150), "I I", guiStyle)) {
           // FindWithTag returns null when nothing has the Player tag, and SendMessage then
           // throws.
           GameObject player = GameObject.FindWithTag("Player");
           player.SendMessage("PauseGame");
		}
	}

	public static void AutoResize( int screenWidth, int screenHeight) {
		Vector2 ratio = new Vector2(
                (float)Screen.width / System.Convert.ToSingle(screenWidth), //calculate hor scale  
                (float)Screen.height / System.Convert.ToSingle(screenHeight)); //calculate vert scale  

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1)); //scale all GUI elements      	       
    }

	public bool ShowPauseButton() {
		return PlayerPrefs.GetInt("ShowPauseButton") == 1; 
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
