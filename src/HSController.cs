/*
 * Posts scores to web endpoints and fetches leaderboards from them, picking the retro endpoints
 * from a stored mode flag. Start can launch getScores as a coroutine. getScores tells the attached
 * ListScript that loading began, waits for the request and hands the response text to FillData.
 * postScore sends name and score with a hash appended.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HSController : MonoBehaviour
{

/// <summary>
/// Joined to name and score before hashing in postScore and never placed in the URL itself.
/// </summary>
string secretKey = "mySecretKey";
	public string addScoreUrl = "http://leaderboards.example/project001/addscore.php?";
	public string highscoreUrl = "http://leaderboards.example/project001/display.php";
	public string addScoreRetroUrl = "http://leaderboards.example/project001/addscore_retro.php?";
	public string highscoreRetroUrl = "http://leaderboards.example/project001/display_retro.php";
	public bool getScoresAtLaunch;
	public ListScript list;
	public bool wasRetro;

	public virtual void Start()
	{
		if (getScoresAtLaunch)
		{
			// Coming from the menu always fetches the non-retro board, whatever the stored mode.
			if (!LoadFromMenu())
			{
				if (GetMode() == 1)
				{
					StartCoroutine(getScores(true));
				}
				else
				{
					StartCoroutine(getScores(false));
				}
			}
			else
			{
				StartCoroutine(getScores(false));
			}
		}
	}

	public virtual IEnumerator postScore(string name, string score)
	{
		// Overwrites addScoreUrl in mode 1, and nothing in this class sets it back for later
		// posts.
		CheckForRetroMode();
		// The hash covers name, score and key joined in that order, with the unescaped name, while
		// the query carries the URL-escaped name.
		string hash = md5functions.Md5Sum(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, score), secretKey));
		string highscore_url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(addScoreUrl, "name="), WWW.EscapeURL(name)), "&score="), score), "&hash="), hash);
		WWW hs_post = new WWW(highscore_url);
		yield return hs_post;

		if (!string.IsNullOrEmpty(hs_post.error))
		{
			print(RuntimeServices.op_Addition("There was an error posting the high score: ", hs_post.error));
		}
	}

	public virtual IEnumerator getScores(bool retro)
	{
		// With no list to show results, no request is made.
		if (!list)
		{
			yield break;
		}
		list.LoadingData();
		WWW hs_get = null;
		this.wasRetro = retro;
		if (retro)
		{
			hs_get = new WWW(highscoreRetroUrl);
		}
		else
		{
			hs_get = new WWW(highscoreUrl);
		}
		yield return hs_get;

		// On error FillData is not called, so the list's loading flag stays set.
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			print(RuntimeServices.op_Addition("There was an error getting the high score: ", hs_get.error));
		}
		else
		{
			list.FillData(hs_get.text);
		}
	}

	public virtual void CheckForRetroMode()
	{
		if (GetMode() == 1)
		{
			SetToRetro();
		}
	}

	public virtual void SetToRetro()
	{
		addScoreUrl = addScoreRetroUrl;
	}

	public virtual int GetMode()
	{
		return PlayerPrefs.GetInt("Mode");
	}

	public virtual bool LoadFromMenu()
	{
		return (PlayerPrefs.GetInt("FromMenu") == 1);
	}

	public virtual void Main()
	{
	}
}
