/*
 * Reports a finished achievement to Game Center at 100 percent, adding an HD suffix on iPad.
 * Otherwise it sends the mapped Google ID to an object tagged GoogleGamesManager. PlayerPrefs
 * flags choose the service, and Game Center takes precedence when both are set.
 */
using UnityEngine;

[System.Serializable]
public class CustomAchievement {
	public string customID;
	public string gamecenterID;
	public string googleID;
}

[System.Serializable]
public class AchievementSender : MonoBehaviour {

	public CustomAchievement[] achievements;
	
	public virtual void SubmitAchievement (string name ) {
		if(UseGamecenter()){
			if(IsiPad()){
				name = name + "HD";
			}
			GameCenterSingleton.Instance.ReportAchievementProgress(name,100.0f);
		}else if(UseGooglePlayGames()){
			var gs = GameObject.FindGameObjectWithTag("GoogleGamesManager");
			if(gs) gs.SendMessage("SubmitAchievement",FindGoogleID(name));
		}
	}

	/// <summary>
	/// Matches on gamecenterID, not customID, and returns the first match, or an empty string when
	/// none matches.
	/// </summary>
	public virtual string FindGoogleID (string name ) {
		foreach(CustomAchievement ach in achievements){
			if(ach.gamecenterID == name){
				return ach.googleID;
			}
		}
		return string.Empty;
	}

	public virtual bool UseGamecenter () {
		return PlayerPrefs.GetInt("DeviceUseGameCenter") == 1;
	}

	public virtual bool UseGooglePlayGames () {
		return PlayerPrefs.GetInt("DeviceUseGooglePlayGames") == 1;
	}
	
	public virtual bool IsiPhone () {
		return PlayerPrefs.GetInt("DeviceIphone") == 1;
	}
	
	public virtual bool IsiPad () {
		return PlayerPrefs.GetInt("DeviceIpad") == 1;
	}
	
	public virtual void Main() {}

}
