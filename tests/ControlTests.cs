/*
 * Drives the achievement and touch-control scripts through the stubs and checks what they leave
 * behind: the service calls in Engine.Calls, the positions of the arrow objects and the values
 * saved in PlayerPrefs. Each case sets prefs and objects after Scene.Start, then runs one message
 * or a few Engine.Step frames.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	/// <summary>
	/// An empty result means no service was called.
	/// </summary>
	static string Submit(string id, params (string key, int value)[] prefs)
	{
		Scene.Start(3);
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		new GameObject("Google") { tag = "GoogleGamesManager" }.AddComponent<GoogleGamesManager>();
		GameObject player = new GameObject("Player");
		Scene.Add<AchievementSender>(player, a => a.achievements = new[] { new CustomAchievement { customID = "jump", gamecenterID = "J001", googleID = "g-jump" } });
		player.SendMessage("SubmitAchievement", id);
		return string.Join("|", Engine.Calls);
	}

	[Fact]
	public void J25_Achievements()
	{
		Assert.Equal("GameCenter SignIn|GameCenter ReportAchievementProgress J001 100", Submit("J001", ("DeviceUseGameCenter", 1), ("DeviceUseGooglePlayGames", 1)));
		Assert.Equal("GameCenter SignIn|GameCenter ReportAchievementProgress J001HD 100", Submit("J001", ("DeviceUseGameCenter", 1), ("DeviceIpad", 1)));
		// The ID sent is matched against gamecenterID: J001 gives the googleID g-jump, and the
		// unknown D500 still submits, with an empty ID.
		Assert.Equal("GooglePlayGames SubmitAchievement g-jump", Submit("J001", ("DeviceUseGooglePlayGames", 1)));
		Assert.Equal("GooglePlayGames SubmitAchievement ", Submit("D500", ("DeviceUseGooglePlayGames", 1)));
		Assert.Equal("", Submit("J001"));
	}

	static GUITexture Arrow(string tag, float x, System.Action<GUIScript> set = null)
	{
		// Each arrow is a 100-pixel square centred on its point; at 1280 by 720 the left one at
		// (0.1, 0.1) covers x 78 to 178 and y 22 to 122, so the drag below starts on it.
		GameObject g = Scene.Make(tag, new Vector3(x, 0.1f, 0), Vector3.one, tag);
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(-50, -50, 100, 100);
		Scene.Add(g, set);
		return t;
	}

	[Fact]
	public void J26_TouchControlLayout()
	{
		// Without touch controls the arrows go, unless asked to stay hidden.
		Scene.Start(3);
		GUITexture gone = Arrow("ArrowLeft", 0.1f), hidden = Arrow("ArrowRight", 0.3f, g => g.shouldDestroy = false);
		Engine.Step();
		Assert.False(gone);
		Assert.False(hidden.enabled);

		// On a first start the defaults are saved; after that the saved place is loaded.
		Scene.Start(3);
		PlayerPrefs.SetInt("UseTouchControls", 1);
		GUITexture left = Arrow("ArrowLeft", 0.1f, g => { }), right = Arrow("ArrowRight", 0.3f, g => { }), up = Arrow("ArrowUp", 0.9f, g => { });
		GUITexture always = Arrow("Always", 0.5f, g => g.destroyAlways = true);
		PlayerPrefs.SetFloat("ArrowUpXDef", 0.9f);
		PlayerPrefs.SetFloat("ArrowUpX", 0.7f);
		new GameObject("Controls").AddComponent<ControlManager>();
		Engine.Step();
		Assert.True(left.enabled);
		Assert.False(always);
		Assert.Equal((0.1f, 0.1f), (PlayerPrefs.GetFloat("ArrowLeftXDef"), PlayerPrefs.GetFloat("ArrowLeftX")));
		// ArrowUpY was never saved and GetFloat gives 0 for a missing key, so y comes out 0 rather
		// than the 0.1 the arrow started at.
		Assert.Equal(new Vector3(0.7f, 0, 0), up.transform.position);

		// Dragging moves and saves the first arrow touched; another arrow under the finger stays until it lifts.
		void Touch(float x, float y)
		{
			Input.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Moved });
			Engine.Step();
		}
		for (float x = 140; x <= 600; x += 20) Touch(x, 90);
		Assert.Equal(new Vector3(600 / 1280f, 90 / 720f, 0), left.transform.position);
		Assert.Equal(600 / 1280f, PlayerPrefs.GetFloat("ArrowLeftX"));
		// The left arrow now spans x 550 to 650, so 390 lies only over the right arrow (334 to
		// 434), yet the still-running touch leaves it in place.
		Touch(390, 80);
		Assert.Equal(new Vector3(0.3f, 0.1f, 0), right.transform.position);
		Input.SetTouches();
		Engine.Step();
		Touch(390, 80);
		Assert.Equal(new Vector3(390 / 1280f, 80 / 720f, 0), right.transform.position);
	}
}
