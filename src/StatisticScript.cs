/*
 * On Start, updates the best time, then fills the TextMesh with the run's time, lives or deaths,
 * in German or English by system language. Finally it deletes the "Level" key. The time statistic
 * shows "Time" as hh:mm:ss; otherwise Mode 1 shows "Lives" and any other mode "Deaths".
 */
using UnityEngine;

[System.Serializable]
public class StatisticScript : MonoBehaviour {
	public StatisticType statisticType = StatisticType.timeStat;

	public void Start () {
		 // SaveTime runs before the text is built: with BestTime 95 and Time 80, 80 is stored. A
		 // BestTime of 0 counts as unset and is always replaced.
		 SaveTime();
		
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		
		if(statisticType == StatisticType.timeStat) { 
			// Compares the name of the SystemLanguage enum value as a string.
			if(GetSystemLang() == "German") {
				textMesh.text = "Zeit: " + GetTimeAsString();

			} else {
				textMesh.text = "Time: " + GetTimeAsString();
			}
		} else if (GetMode() == 1){
		 	if(GetSystemLang() == "German") {
				textMesh.text = "Leben: " + PlayerPrefs.GetInt("Lives");
			} else {
		 		textMesh.text = "Lives: " + PlayerPrefs.GetInt("Lives");
		 	}

		} else {
		 	if(GetSystemLang() == "German") {
		 		textMesh.text = "Tode: " + PlayerPrefs.GetInt("Deaths");
		 	} else {
		 		textMesh.text = "Deaths: " + PlayerPrefs.GetInt("Deaths"); 
		 	}
		} // end if statisticType
		// remove level key and level number
		PlayerPrefs.DeleteKey("Level");
	} // end start

	public int GetMode() {
		return PlayerPrefs.GetInt("Mode"); 
	}

	// time in seconds
	public string GetTimeAsString() {
		float time = PlayerPrefs.GetFloat("Time");
		// For 3725.6 seconds, hours "01", minutes "02", and 5.6 rounds to "06". Since "00"
		// formatting rounds, 59.7 would give "60", which is clamped to "59".
		string hours = Mathf.Floor( time / 3600).ToString("00");
		string mins = Mathf.Floor((time % 3600) / 60).ToString("00");
		string secs = (time % 60).ToString("00");
		if(secs == "60") {
			secs = "59";
		}
			
		return hours + ":" + mins + ":" + secs;
	}

	public float GetTime() {
		return PlayerPrefs.GetFloat("Time");
	}

	public void SaveTime() {
		float bestTime = 0;

		if(PlayerPrefs.GetFloat("BestTime") != 0) {
			bestTime = PlayerPrefs.GetFloat("BestTime");
		}

		if(bestTime > GetTime() || bestTime == 0) {
			PlayerPrefs.SetFloat("BestTime", GetTime());
		}
	}

	public string GetSystemLang() {
		return Application.systemLanguage.ToString(); 
	}

	public bool UseGamecenter() {
			return PlayerPrefs.GetInt("DeviceUseGameCenter") == 1; 
	}
}
