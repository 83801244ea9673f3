/*
 * Runs the language, device and input-device scripts against the stubs in one scene and checks the
 * text, font size, position and objects they leave, switching Application.systemLanguage and the
 * device prefs between checks. The prefab checks read the copy straight after Instantiate with no
 * step, so those scripts are expected to act during instantiation, while the hint and offset
 * checks need an Engine.Step.
 */
using UnityEngine;
using Xunit;

public class DeviceTests
{
	[Fact]
	public void J27_DeviceAndLanguageAdaptation()
	{
		Scene.Start(1);
		Application.systemLanguage = SystemLanguage.German;
		PlayerPrefs.SetInt("DeviceIpad", 1);
		PlayerPrefs.SetInt("ControllerActive", 1);

		// Text by language, font size and position by device, set as the scene loads.
		GameObject prefab = Engine.Prefab("Title");
		Scene.Add<TextMesh>(prefab, t => { t.text = "Hello"; t.fontSize = 30; });
		Scene.Add<LocalizedText>(prefab, l => l.texts = new[] { new CustomLocalizedText { lang = "German", lText = "Hallo" }, new CustomLocalizedText { lang = "French", lText = "Salut" } });
		Scene.Add<FontChanger>(prefab, f => { f.changeForDeviceType = CustomTargetDevice.DeviceIpad; f.change = 2.7f; });
		Scene.Add<PositionChanger>(prefab, p => { p.changeForDeviceType = CustomTargetDevice.DeviceIpad; p.change = new Vector3(1, 2, 0); });
		var title = (GameObject)Object.Instantiate(prefab);
		Assert.Equal("Hallo", title.GetComponent<TextMesh>().text);
		// 30 plus 2.7 is 32.7 and 32 is expected, so the fraction is dropped, not rounded.
		Assert.Equal(32, title.GetComponent<TextMesh>().fontSize);
		Assert.Equal(new Vector3(1, 2, 0), title.transform.position);
		Application.systemLanguage = SystemLanguage.English;
		prefab.GetComponent<FontChanger>().changeForDeviceType = CustomTargetDevice.DeviceIphone;
		title = (GameObject)Object.Instantiate(prefab);
		Assert.Equal("Hello", title.GetComponent<TextMesh>().text);
		// The device no longer matches, and 30 also shows the first copy's change never reached
		// the prefab.
		Assert.Equal(30, title.GetComponent<TextMesh>().fontSize);

		// Text by input device; the tutorial texture stays only with touch controls.
		GameObject hint = new GameObject("Hint");
		TextMesh text = hint.AddComponent<TextMesh>();
		GameObject texture = new GameObject("Tutorial");
		Scene.Add<DeviceTextScript>(hint, d => { d.keyboardScript = "Press Space"; d.controllerText = "Press A"; d.mobileText = "Tap"; d.addTexture = true; d.tutorialTexture = texture; });
		Engine.Step();
		Assert.Equal("Press A", text.text);
		Assert.False(texture);
		PlayerPrefs.SetInt("ControllerActive", 0);
		Engine.Step();
		Assert.Equal("Press Space", text.text);
		PlayerPrefs.SetInt("UseTouchControls", 1);
		PlayerPrefs.SetInt("ControllerActive", 1);
		texture = hint.GetComponent<DeviceTextScript>().tutorialTexture = new GameObject("Tutorial");
		Engine.Step();
		// Touch controls win over an active controller; the first tutorial object was destroyed,
		// so a new one is handed to the script.
		Assert.Equal("Tap", text.text);
		Assert.True(texture);

		// With touch controls, the touch offset is added at start.
		GameObject moved = Scene.Make("Moved", new Vector3(5, 5, 0), Vector3.one);
		Scene.Add<MobilePositionChange>(moved, m => m.change = new Vector3(0, -3, 0));
		Engine.Step();
		// 5 plus -3 gives y 2; UseTouchControls is still 1 from above.
		Assert.Equal(new Vector3(5, 2, 0), moved.transform.position);
	}
}
