// Stand-ins for the outside scripts and services that are not here: Apple Game Center, Google Play Games
// (neither rebuilt: each call is recorded and printed), an MD5 helper (real) and two camera scripts (empty).
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class GameCenterSingleton
{
	static GameCenterSingleton instance;
	/// <summary>Created and signed in on first use.</summary>
	public static GameCenterSingleton Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameCenterSingleton();
				Engine.Record("GameCenter SignIn");
			}
			return instance;
		}
	}
	internal static void Reset() => instance = null;
	public void ShowLeaderboardUI() => Engine.Record("GameCenter ShowLeaderboardUI");
	public void ShowAchievementUI() => Engine.Record("GameCenter ShowAchievementUI");
	public void ReportAchievementProgress(string identifier, float percent) => Engine.Record("GameCenter ReportAchievementProgress " + identifier + " " + percent);
}

public class GoogleGamesManager : MonoBehaviour
{
	public void StartGooglePlayGames() => Engine.Record("GooglePlayGames StartGooglePlayGames");
	public void StartGooglePlayGamesAchievements() => Engine.Record("GooglePlayGames StartGooglePlayGamesAchievements");
	public void CustomSignIn() => Engine.Record("GooglePlayGames CustomSignIn");
	public void SubmitAchievement(string id) => Engine.Record("GooglePlayGames SubmitAchievement " + id);
}

public static class md5functions
{
	/// <summary>The lower-case hex MD5 of the string's UTF-8 bytes.</summary>
	public static string Md5Sum(string strToEncrypt)
	{
		var sb = new StringBuilder();
		foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt))) sb.Append(b.ToString("x2"));
		return sb.ToString();
	}
}

public class AspectUtility : MonoBehaviour { }

public class GradientBackground : MonoBehaviour { }
