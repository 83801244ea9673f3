using UnityEngine;

[System.Serializable]
public class LevelOpener : MonoBehaviour {

	public GUIStyle	guiStyle;
	private float openerTimer = 0;
	public virtual void Update ()
	{
		openerTimer += Time.deltaTime;
	}
	
	public virtual void OnGUI ()
	{
		// display for 2s
		if(openerTimer > 2) return;
		
		// if the best time is 0/empty
		if(GetBestTime() == 0) return;
		else
		{
			// The displayed number is scene index minus 3.
			var str = "Level " + (Application.loadedLevel-3) + ": ";
			GUI.Label(new Rect(Screen.width/2, Screen.height/2, 25, 25), str+GetBestTimeAsString(), guiStyle);	
		}
	}
	
	public virtual float GetBestTime ()
	{
		var s = "BestTimeLevel" + (Application.loadedLevel);
		return	PlayerPrefs.GetFloat(s);
	}	
	
	public virtual string GetBestTimeAsString () {	
		var s = "BestTimeLevel"+(Application.loadedLevel);
		
		var t = PlayerPrefs.GetFloat(s);
				
		string hours 	= Mathf.Floor(t/3600).ToString("00");
		string minutes 	= Mathf.Floor((t%3600)/60).ToString("00");  
		// Unlike DataStorage, "60" is not capped here.
		string seconds 	= (t%60).ToString("00");

		return hours+":"+minutes+":"+seconds;

	}
	
}
