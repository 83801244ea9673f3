/*
 * Drives menu Button components through the Scene and Engine test helpers. Each case sets the
 * button's flags through a setter callback, clicks it, advances simulated time, and checks the
 * loaded level, PlayerPrefs, played sounds or recorded Engine.Calls. Title calls Scene.Start
 * before adding the camera and button, so each use begins a new scene at the given level.
 * ClickLoads, ClickCalls and Label wrap the click-and-read steps. Loads are checked after
 * Engine.Run because the expected loads come after a delay, not on the click itself.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuButtonTests
{
	/// <summary>
	/// Starts a scene at level (0 by default), adds a camera, and places a button at the origin
	/// whose fields are set by set. Tests that read Fade depend on this camera.
	/// </summary>
	static Button Title(string text, Action<Button> set, int level = 0)
	{
		Scene.Start(level);
		Scene.Camera();
		return Scene.Button(text, Vector3.zero, set);
	}

	/// <summary>
	/// Runs one simulated second after the click so a delayed load has happened before loadedLevel
	/// is read. When Title started at level 0, a result of 0 means nothing loaded.
	/// </summary>
	static int ClickLoads(Button b)
	{
		Scene.Click(b.gameObject);
		Engine.Run(1);
		return Application.loadedLevel;
	}

	/// <summary>
	/// No time is advanced after the click, so the returned Engine.Calls holds only calls made
	/// during the click. Callers that need the delayed load run Engine afterwards.
	/// </summary>
	static System.Collections.Generic.List<string> ClickCalls(Action<Button> set)
	{
		Button b = Title("Button", set);
		new GameObject("Google") { tag = "GoogleGamesManager" }.AddComponent<GoogleGamesManager>();
		Scene.Click(b.gameObject);
		return Engine.Calls;
	}

	/// <summary>
	/// Alpha of the one drawn GUI record without text, taken as the fade overlay. Single throws if
	/// there are zero or several such records.
	/// </summary>
	static float Fade() => Engine.Drawn.Single(d => d.text == null).color.a;

	[Fact]
	public void J2_StartLoadOverrideAndNewGames()
	{
		Button b = Title("New Game", x => x.newGameButton = true);
		// After 2.5 seconds the opening fade has cleared, so alpha 0 is the baseline for the
		// fade-out.
		Engine.Run(2.5f);
		Assert.Equal(0, Fade());
		// A click asks the camera to fade out, and the scene loads after one second.
		Scene.Click(b.gameObject);
		Engine.Run(0.5f);
		// Halfway through the one-second fade the alpha is near 0.3, nothing has loaded yet, and
		// the click sound has already played.
		Assert.InRange(Fade(), 0.2f, 0.4f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("click", b.audio.played.Single().name);
		Engine.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TitleButtonFlagsDecideTheGame()
	{
		// With Google Play Games in use, New Game is expected to load 12 instead of 2.
		Assert.Equal(12, ClickLoads(Title("New Game", x => { PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1); x.newGameButton = true; })));
		Assert.Equal(5, ClickLoads(Title("Load Game", x => { PlayerPrefs.SetInt("Level", 5); x.loadGameButton = true; })));
		// The first flag set acts.
		Assert.Equal(2, ClickLoads(Title("New Game", x => { PlayerPrefs.SetInt("Level", 5); x.newGameButton = x.loadGameButton = true; })));
		Assert.Equal(4, ClickLoads(Title("Go", x => x.nextLevel = 4)));

		foreach ((Action<Button> flag, int mode) in new (Action<Button>, int)[] {
			(x => x.loadGameButton = true, 1), (x => x.createNewClassicGameButton = true, 1), (x => x.createNewNormalGameButton = true, 2), (x => x.restartGameButton = true, 1) })
		{
			// No Level is saved in this setter, so each flag, loadGameButton included, starts a
			// fresh game. It loads 3 with Level 3 and Lives 10, clears Deaths 7 and Time 9, and
			// saves the Mode paired with that flag.
			Assert.Equal(3, ClickLoads(Title("Game", x => { PlayerPrefs.SetInt("Deaths", 7); PlayerPrefs.SetFloat("Time", 9); flag(x); })));
			Assert.Equal((mode, 3, 10, 0, 0f), (PlayerPrefs.GetInt("Mode"), PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Lives"), PlayerPrefs.GetInt("Deaths"), PlayerPrefs.GetFloat("Time")));
		}
		// Override resets the save to a normal game and loads scene 2 alone, with one sound.
		Button over = Title("Override", x => x.overrideGameButton = true);
		Scene.Click(over.gameObject);
		// The sound is counted right after the click, before any time runs.
		Assert.Single(over.audio.played);
		Engine.Run(1);
		Assert.Equal((2, 2, 3), (Application.loadedLevel, PlayerPrefs.GetInt("Mode"), PlayerPrefs.GetInt("Level")));

		// Only the first press acts; an open popup blocks.
		Button first = Title("First", x => x.nextLevel = 4);
		// Placed away from the first button so a click on one does not land on the other.
		Button second = Scene.Button("Second", new Vector3(0, -6, 0), x => x.nextLevel = 5);
		Scene.Click(first.gameObject);
		// The first click runs no time. The second click changes nothing, and after one second
		// level 4 from the first press has loaded.
		Assert.Equal(4, ClickLoads(second));
		Button blocked = Title("Go", x => { x.nextLevel = 4; x.checkForPopupWindow = true; });
		new GameObject("Popup") { tag = "PopupWindow" };
		// A PopupWindow-tagged object exists at click time, so with checkForPopupWindow set the
		// level stays 0.
		Assert.Equal(0, ClickLoads(blocked));
	}

	/// <summary>
	/// Starts a level-0 scene, steps one frame so the button sets its label, and returns the
	/// TextMesh text. Returns null when the button object is gone after that frame, via Unity's
	/// bool test on destroyed objects.
	/// </summary>
	static string Label(Action<Button> set, string text = "Load Game")
	{
		Scene.Start();
		Button b = Scene.Button(text, Vector3.zero, set);
		Engine.Step();
		return b ? b.GetComponent<TextMesh>().text : null;
	}

	[Fact]
	public void J3_ButtonLabels()
	{
		// A saved Level of 5 shows as LVL 3, and Level 53 shows The End.
		Assert.Equal("Load Game (LVL 3)", Label(b => { PlayerPrefs.SetInt("Level", 5); b.showLevelInName = true; }));
		Assert.Equal("Load Game ( The End )", Label(b => { PlayerPrefs.SetInt("Level", 53); b.showLevelInName = true; }));
		// With no saved Level, the Load Game button is expected to be removed, so Label returns
		// null.
		Assert.Null(Label(b => b.showLevelInName = true));
		// With no save the delete warning is blank; with a save it keeps its text.
		Assert.Equal("", Label(b => b.isDeleteWarning = true, "Delete?"));
		Assert.Equal("Delete?", Label(b => { PlayerPrefs.SetInt("Level", 5); b.isDeleteWarning = true; }, "Delete?"));
		// With touch controls on, Quit is relabelled as controls, in German when the system
		// language is German.
		Assert.Equal("Steuerung", Label(b => { PlayerPrefs.SetInt("UseTouchControls", 1); Application.systemLanguage = SystemLanguage.German; b.isQuitButton = true; }, "Quit"));
		Assert.Equal("Controls", Label(b => { PlayerPrefs.SetInt("UseTouchControls", 1); b.isQuitButton = true; }, "Quit"));
		Assert.Equal("Quit", Label(b => b.isQuitButton = true, "Quit"));
		Assert.Equal("Orris", Label(b => { PlayerPrefs.SetString("GameName", "Orris"); b.showGameName = true; }));
		Assert.Equal("Normal", Label(b => { PlayerPrefs.SetInt("Mode", 1); b.changeLeaderboard = true; }));
		Assert.Equal("Retro", Label(b => { PlayerPrefs.SetInt("Mode", 1); PlayerPrefs.SetInt("FromMenu", 1); b.changeLeaderboard = true; }));
	}

	[Fact]
	public void J5_QuitControlsUrlScenesAndServices()
	{
		Button quit = Title("Quit", x => x.isQuitButton = true);
		Scene.Click(quit.gameObject);
		Engine.Run(0.8f);
		// Quit is expected after 0.8 and by 1.1 seconds, not at the click.
		Assert.DoesNotContain("Quit", Engine.Calls);
		Engine.Run(0.3f);
		Assert.Contains("Quit", Engine.Calls);
		// With touch controls the same button loads 9 instead of quitting.
		Assert.Equal(9, ClickLoads(Title("Quit", x => { PlayerPrefs.SetInt("UseTouchControls", 1); x.isQuitButton = true; })));

		Assert.Contains("OpenURL http://example.org/", ClickCalls(x => { x.openURL = true; x.urlString = "http://example.org/"; }));
		Assert.Equal(10, ClickLoads(Title("Credits", x => { x.loadSceneByName = true; x.nextSceneName = "Credits"; })));
		// From level 3, Statistics loads 6. With FromMenu set it loads 0 instead.
		Assert.Equal(6, ClickLoads(Title("Stats", x => { x.loadSceneByName = true; x.nextSceneName = "Statistics"; }, 3)));
		Assert.Equal(0, ClickLoads(Title("Stats", x => { PlayerPrefs.SetInt("FromMenu", 1); x.loadSceneByName = true; x.nextSceneName = "Statistics"; }, 3)));

		// The service called depends on which Device flag is set before the click.
		Assert.Contains("GameCenter ShowLeaderboardUI", ClickCalls(x => { PlayerPrefs.SetInt("DeviceUseGameCenter", 1); x.leaderboardButton = true; }));
		Assert.Contains("GameCenter ShowAchievementUI", ClickCalls(x => { PlayerPrefs.SetInt("DeviceUseGameCenter", 1); x.achievementButton = true; }));
		Assert.Contains("GooglePlayGames StartGooglePlayGames", ClickCalls(x => { PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1); x.leaderboardButton = true; }));
		Assert.Contains("GooglePlayGames StartGooglePlayGamesAchievements", ClickCalls(x => { PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1); x.achievementButton = true; }));

		// Signing in, or not, is remembered, and both go on to scene 2.
		Assert.Contains("GooglePlayGames CustomSignIn", ClickCalls(x => { PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1); x.useGoogleGames = true; }));
		// One second lets the delayed load of scene 2 finish.
		Engine.Run(1);
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("GooglePlayGamesSignedIn")));
		// No sign-in call is made here, yet GooglePlayGamesSignedIn reads 1 afterwards, as in the
		// sign-in case.
		Assert.DoesNotContain("GooglePlayGames CustomSignIn", ClickCalls(x => x.didNotUseGoogleGames = true));
		Engine.Run(1);
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("GooglePlayGamesSignedIn")));
	}

	[Fact]
	public void ResetButtonPutsTheArrowsBackToTheirDefaults()
	{
		Button reset = Title("Reset", x => x.isControlsResetButton = true);
		// Touch controls are turned on after the button is made but before the first frame.
		PlayerPrefs.SetInt("UseTouchControls", 1);
		foreach (string tag in new[] { "ArrowLeft", "ArrowRight", "ArrowUp" })
		{
			// Each arrow gets defaults of 0.1 and 0.2 and a different current X of 0.5, so a reset
			// is visible.
			PlayerPrefs.SetFloat(tag + "XDef", 0.1f);
			PlayerPrefs.SetFloat(tag + "YDef", 0.2f);
			PlayerPrefs.SetFloat(tag + "X", 0.5f);
			GameObject arrow = Scene.Make(tag, Vector3.zero, Vector3.one, tag);
			arrow.AddComponent<GUITexture>();
			arrow.AddComponent<GUIScript>();
		}
		// One frame puts the arrows at their saved X of 0.5 before the reset.
		Engine.Step();
		Assert.Equal(0.5f, GameObject.FindWithTag("ArrowUp").transform.position.x);
		Scene.Click(reset.gameObject);
		// The reset moves the arrow to its defaults with z 0 and writes the default back into the
		// saved X.
		Assert.Equal(new Vector3(0.1f, 0.2f, 0), GameObject.FindWithTag("ArrowUp").transform.position);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("ArrowLeftX"));
		// "Reset" leaves no press marker, so it can be pressed again.
		Assert.Null(GameObject.FindWithTag("ButtonPressed"));
	}
}
