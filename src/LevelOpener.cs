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
			// As in DataStorage, the first level scene (index 3) shows as level 1.
			var str = "Level " + (Application.loadedLevel-2) + ": ";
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
		string seconds 	= (t%60).ToString("00");

		// As in DataStorage, a rounded "60" is capped at 59.
		if(seconds == "60") seconds = "59";

		return hours+":"+minutes+":"+seconds;

	}
	
}
