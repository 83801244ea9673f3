/*
 * Parses leaderboard text into name and score items and draws them with IMGUI in a scroll view
 * centred on the screen. The score coroutine calls LoadingData and then FillData, which switch
 * OnGUI between a loading label and the list. The player's own score, computed from PlayerPrefs,
 * goes to a TextMesh.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// Holds one row as strings; the score is kept as received text and never parsed.
/// </summary>
[Serializable()]
public class LeaderboardItem
{
	public string pname = "Name";
	public string score = "0";

	public LeaderboardItem()
	{
	}

	public LeaderboardItem(string n, string s)
	{
		pname = n;
		score = s;
	}

}

[Serializable]
public class ListScript : MonoBehaviour
{

	public Vector2 scrollPosition = Vector2.zero;
	public GUIStyle style;
	public Vector2 scrollViewSize = new Vector2(300, 500);
	/// <summary>
	/// When set, Start replaces the inspector size with 82.5% of the screen width and half its
	/// height; an 800x600 screen gives 660x300.
	/// </summary>
	public bool scrollViewWidthScreen = true;
	public GUIStyle loadStyle;
	public TextMesh playerScore;
	public GUIStyle youStyle;
	private bool showLoadingText;
	private UnityScript.Lang.Array dataArray;
	private UnityScript.Lang.Array entries;
	private bool showLeaderboard;
	public virtual void Start()
	{
		dataArray = new UnityScript.Lang.Array();
		entries = new UnityScript.Lang.Array();
		if (scrollViewWidthScreen)
		{
			scrollViewSize.x = Screen.width * 0.825f;
			scrollViewSize.y = Screen.height * 0.5f;
		}
	}

	public virtual void LoadingData()
	{
		showLoadingText = true;
	}

	public virtual void FillData(string data)
	{
		while (dataArray.length > 0)
		{
			dataArray.pop();
		}
		// Emptying entries first makes a second response replace the rows instead of adding to
		// them.
		while (entries.length > 0)
		{
			entries.pop();
		}
		showLoadingText = false;
		// Each line becomes one entry; two rows followed by a final newline give three lines, and
		// the last, empty one becomes null.
		dataArray = (UnityScript.Lang.Array) data.Split(new []{('\n')});
		string entry;
		IEnumerator enumerator= UnityRuntimeServices.GetEnumerator(dataArray);
		while (enumerator.MoveNext())
		{
			object o = enumerator.Current;
			if (!(o is string))
				o = RuntimeServices.Coerce(o, typeof(string));
			entry = (string) o;
			// Null results are pushed too, and OnGUI skips them when drawing.
			entries.Push(GetDataFromString(entry));
			UnityRuntimeServices.Update(enumerator, entry);
		}

		showLeaderboard = true;
	}

	public virtual LeaderboardItem GetDataFromString(string data)
	{
		UnityScript.Lang.Array fields = (UnityScript.Lang.Array) data.Split(new []{('\t')});
		string name;
		string score;
		LeaderboardItem item = null;
		// A line needs at least two tab-separated fields, both non-empty; extra fields are
		// ignored, and any other line yields null.
		if (fields.length > 1)
		{
			object o = fields[0];
			if (!(o is string))
				o = RuntimeServices.Coerce(o, typeof(string));
			name = (string) o;
			object o2 = fields[1];
			if (!(o2 is string))
				o2 = RuntimeServices.Coerce(o2, typeof(string));
			score = (string) o2;
			if (name.Length > 0 && score.Length > 0)
			{
				item = new LeaderboardItem(name, score);
			}
		}
		return item;
	}

	public virtual Vector3 TopPoint()
	{
		return GameObject.FindGameObjectWithTag("TopScroll").transform.position;
	}

	public virtual Vector3 BottomPoint()
	{
		return GameObject.FindGameObjectWithTag("BottomScroll").transform.position;
	}

	public virtual bool LoadFromMenu()
	{
		return (PlayerPrefs.GetInt("FromMenu") == 1);
	}

	public virtual void OnGUI()
	{
		if (showLeaderboard && !showLoadingText)
		{
			GUI.skin.scrollView = style;
			// Centres the view by subtracting half its size from the screen centre; the content
			// height grows by 50 per entry to match the 50-pixel row spacing.
			scrollPosition = GUI.BeginScrollView(new Rect((Screen.width / 2)-(this.scrollViewSize.x / 2), (Screen.height / 2)-(this.scrollViewSize.y / 2), this.scrollViewSize.x, this.scrollViewSize.y), scrollPosition, new Rect(0, 0, 0, (this.entries.length * 50) - 50));
			// Counts only the items drawn, so ranks and row positions close up over null entries.
			int i = 0;
			LeaderboardItem item;
			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(entries);
			while (enumerator2.MoveNext())
			{
				object o2 = enumerator2.Current;
				if (!(o2 is LeaderboardItem))
					o2 = RuntimeServices.Coerce(o2, typeof(LeaderboardItem));
				item = (LeaderboardItem) o2;
				if (item != null)
				{
					GUI.Label(new Rect(20, i * 50, 100, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition((i + 1), ". "), item.pname), style);
					UnityRuntimeServices.Update(enumerator2, item);
					// The score x is the view width minus 175, so the column follows the scroll
					// view's width.
					GUI.Label(new Rect(scrollViewSize.x - 175, i * 50, 100, 20), item.score, style);
					UnityRuntimeServices.Update(enumerator2, item);
					i++;
				}
			}
			GUI.EndScrollView();
			if (playerScore)
			{
				playerScore.text = RuntimeServices.op_Addition("You: ", GetScore());
			}
		}
		else if (showLoadingText)
		{
			// The label's top-left corner sits at the screen centre.
			GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 100, 100), "Loading...", loadStyle);
			if (playerScore)
			{
				playerScore.text = string.Empty;
			}
		}
		else if (playerScore)
		{
			// With no data and no load pending, the player's score line is cleared.
			playerScore.text = string.Empty;
		}
	}

	public virtual string GetScore()
	{
		int crystals;
		// Mode 1 subtracts Lives; every other mode subtracts Deaths.
		if (GetMode() == 1)
		{
			crystals = PlayerPrefs.GetInt("Lives");
		}
		else
		{
			crystals = PlayerPrefs.GetInt("Deaths");
		}
		int secs = (int) PlayerPrefs.GetFloat("Seconds");
		// Score is 1000000 minus that count and the whole seconds; 3 deaths and 125.7 seconds give
		// 999872.
		return (1000000 - crystals - secs).ToString();
	}

	public virtual int GetMode()
	{
		return PlayerPrefs.GetInt("Mode");
	}

	public virtual void Main()
	{
	}

}
