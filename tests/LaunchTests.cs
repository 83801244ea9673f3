/*
 * Covers start-up scripts that set saved preferences and manage scene objects. The Launch prefab
 * combines DeviceSetter, InitValues and FirstStart and is instantiated so their setup reads the
 * configured fields; a second instantiation then shows which values are written only once. The
 * housekeeping test checks which objects and components are removed after one step.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void J1_LaunchSettings()
	{
		Scene.Start();
		var opener = Engine.Prefab("Scene Opener");
		// The tag lets the test count live Scene Opener objects and confirm there is only one.
		opener.tag = "Scene Opener";
		opener.AddComponent<SceneOpener>();
		// Awake reads the fields, so the objects are set up as prefabs and instantiated, as a scene loads them.
		var launch = Engine.Prefab("Launch");
		Scene.Add<DeviceSetter>(launch, d => { d.use = true; d.targetDevices = new[] { CustomTargetDevice.DeviceIpad }; d.showTouchControls = true; d.version = "2.0"; });
		launch.AddComponent<InitValues>();
		Scene.Add<FirstStart>(launch, f => { f.createSceneOpener = true; f.sceneOpener = opener; });
		Object.Instantiate(launch);
		Engine.Step();

		Assert.Equal("2.0", PlayerPrefs.GetString("CurrentVersion"));
		Assert.Equal("2.0", PlayerPrefs.GetString("FirstVersion"));
		// Only the iPad is listed as a target, so its flag is 1 and the iPhone flag stays 0.
		Assert.Equal(1, PlayerPrefs.GetInt("DeviceIpad"));
		Assert.Equal(0, PlayerPrefs.GetInt("DeviceIphone"));
		Assert.Equal(1, PlayerPrefs.GetInt("UseTouchControls"));
		Assert.Equal("Orris", PlayerPrefs.GetString("GameName"));
		Assert.Equal(2, PlayerPrefs.GetInt("AudioTyp"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("ArrowRightX"));
		Assert.Equal(1, PlayerPrefs.GetInt("FromMenu"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Scene Opener"));
		Assert.Equal(60, Application.targetFrameRate);

		// First-run defaults are written once; the Scene Opener survives a load and is not made twice.
		PlayerPrefs.SetInt("AudioTyp", 4);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Level", 5);
		Application.LoadLevel(1);
		Engine.Step();
		// Fields changed on the prefab apply to the next instance it makes.
		launch.GetComponent<DeviceSetter>().loadGameDirectly = true;
		launch.GetComponent<DeviceSetter>().version = "2.1";
		Object.Instantiate(launch);
		Engine.Step();
		Assert.Equal(4, PlayerPrefs.GetInt("AudioTyp"));
		Assert.Equal("2.0", PlayerPrefs.GetString("FirstVersion"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Scene Opener"));
		// An opener already exists, so the saved game is not loaded directly.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DeviceSetterLoadsSavedLevelOnlyWhenAsked()
	{
		Scene.Start();
		PlayerPrefs.SetInt("Mode", 2);
		PlayerPrefs.SetInt("Level", 5);
		// Without use set, the setter neither writes the version nor loads the saved level.
		Scene.Add<DeviceSetter>(new GameObject("Unused"), d => d.loadGameDirectly = true);
		Engine.Step();
		Assert.Equal("", PlayerPrefs.GetString("CurrentVersion"));
		Assert.Equal(0, Application.loadedLevel);

		// With use and loadGameDirectly set and no opener present, the saved Level 5 is loaded.
		Object.Instantiate(Scene.Add<DeviceSetter>(Engine.Prefab("Launch"), d => { d.use = true; d.loadGameDirectly = true; }));
		Engine.Step();
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void J28_SceneHousekeeping()
	{
		Scene.Start();
		PlayerPrefs.SetInt("FromMenu", 1);
		var fromMenu = new GameObject("Tutorial only");
		fromMenu.AddComponent<DestroyFromMenu>();

		PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 1);
		var google = new GameObject("Google") { tag = "GoogleGamesManager" };
		google.AddComponent<GoogleGamesManager>();
		google.AddComponent<DisableCloningScript>();
		// The instantiated copy is the one removed; the original survives.
		var copy = (GameObject)Object.Instantiate(google);

		var camera = Engine.Prefab("Camera");
		camera.AddComponent<AspectUtility>();
		camera.AddComponent<GradientBackground>();
		// cameraScript removes AspectUtility from the camera but leaves GradientBackground.
		Scene.Add<ScriptDestroyer>(camera, s => s.cameraScript = true);
		var cam = (GameObject)Object.Instantiate(camera);
		Engine.Step();

		Assert.False(fromMenu);
		Assert.True(google);
		Assert.False(copy);
		Assert.Null(cam.GetComponent<AspectUtility>());
		Assert.NotNull(cam.GetComponent<GradientBackground>());

		// Without Google Play the object goes even when alone.
		PlayerPrefs.SetInt("DeviceUseGooglePlayGames", 0);
		var alone = new GameObject("Google") { tag = "Other" };
		alone.AddComponent<DisableCloningScript>();
		Engine.Step();
		Assert.False(alone);
	}
}
