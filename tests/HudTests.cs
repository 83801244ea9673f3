/*
 * Checks the in-game HUD and pause controls. Hud writes the saved values and the device flag
 * first, then instantiates a prefab so DataStorage reads them when it is created. Text drawn in a
 * frame is read back with Scene.Texts, and input is simulated through the key press, mouse
 * position and mouse button helpers.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	/// <summary>
	/// The mode argument decides whether lives or deaths fill the third text; the iPad flag picks
	/// the 40-point entry from the font list.
	/// </summary>
	static DataStorage Hud(int mode)
	{
		Scene.Start(4);
		PlayerPrefs.SetInt("Mode", mode);
		PlayerPrefs.SetInt("Lives", 7);
		PlayerPrefs.SetInt("Deaths", 3);
		PlayerPrefs.SetFloat("Time", 65.4f);
		PlayerPrefs.SetInt("ShowPauseButton", 1);
		PlayerPrefs.SetInt("DeviceIpad", 1);
		GameObject hud = Engine.Prefab("HUD");
		Scene.Add<DataStorage>(hud, d => d.deviceFontSize = new[] {
			new DeviceFontSize { targetDevice = CustomTargetDevice.DeviceIpad, fontSize = 40 },
			new DeviceFontSize { targetDevice = CustomTargetDevice.DeviceIphone, fontSize = 20 } });
		return ((GameObject)Object.Instantiate(hud)).GetComponent<DataStorage>();
	}

	[Fact]
	public void J21_Hud()
	{
		DataStorage hud = Hud(1);
		Assert.Equal(40, hud.guiStyle.fontSize);
		// The HUD saves the loaded scene index, 4, as the current level.
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Scene.Camera();
		Scene.Player(Vector3.zero);
		Engine.Step();
		// 65.4 s reads "00:01:05", scene 4 reads "LVL 2", and mode 1 shows the 7 lives.
		Assert.Equal(new[] { "00:01:05", "LVL 2", "7", "I I" }, Scene.Texts());
		// Laid out for 2560 × 1440 and scaled to the screen.
		Assert.Equal(new Rect(320, 7.5f, 10, 10), Engine.Drawn[0].rect);

		// Time runs; H hides the HUD and saves the choice.
		Engine.Run(1);
		Assert.Equal("00:01:06", Scene.Texts()[0]);
		Scene.Press(KeyCode.H);
		Assert.Empty(Scene.Texts());
		Assert.Equal(1, PlayerPrefs.GetInt("ShowGUIInGame"));
		Scene.Press(KeyCode.H);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowGUIInGame"));

		// The pause button pauses: back to scene 0 after the fade, the time saved.
		Input.SetMousePosition(new Vector3(70, 720 - 40));
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Engine.Run(1.1f);
		Assert.Equal(0, Application.loadedLevel);
		// About 2.1 s of play has been added to the saved 65.4 s before the pause saves the time.
		Assert.InRange(PlayerPrefs.GetFloat("Time"), 67.4f, 67.6f);
	}

	[Fact]
	public void LevelBestTimeShownForTwoSeconds()
	{
		Scene.Start(3);
		PlayerPrefs.SetFloat("BestTimeLevel3", 59.7f);
		new GameObject("Opener").AddComponent<LevelOpener>();
		Engine.Step();
		// Numbered and capped as the HUD does: scene 3 is level 1, and a rounded 60 s reads 59.
		Assert.Equal(new[] { "Level 1: 00:00:59" }, Scene.Texts());
		Engine.Run(2);
		Assert.Empty(Scene.Texts());
	}

	[Fact]
	public void HudShowsDeathsOutsideClassicModeAndNothingInMenus()
	{
		// In mode 2 the third text shows the 3 deaths instead of the lives.
		Hud(2);
		Engine.Step();
		Assert.Equal("3", Scene.Texts()[2]);

		// Scene 2 shows no HUD and leaves the saved time alone, even after loading a level.
		Scene.Start(2);
		PlayerPrefs.SetFloat("Time", 5);
		new GameObject("HUD").AddComponent<DataStorage>();
		Engine.Run(1);
		Assert.Empty(Scene.Texts());
		Application.LoadLevel(3);
		Engine.Step();
		Assert.Equal(5, PlayerPrefs.GetFloat("Time"));
	}

	[Fact]
	public void PauseScriptButtonPausesWhenShown()
	{
		Scene.Start(4);
		PlayerPrefs.SetInt("ShowPauseButton", 1);
		Scene.Camera();
		Scene.Player(Vector3.zero);
		new GameObject("Pause").AddComponent<PauseScript>();
		Engine.Step();
		Assert.Equal(new[] { "I I" }, Scene.Texts());
		Input.SetMousePosition(new Vector3(70, 720 - 40));
		Input.SetMouseButton(0, true);
		Engine.Run(1.1f);
		Assert.Equal(0, Application.loadedLevel);
	}
}
