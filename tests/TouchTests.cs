/*
 * Drives menu scenes through touch, mouse and Escape input and checks the result. Each case
 * rebuilds the scene with Menu, which puts one button at the world origin. It then sets Input
 * state between engine steps and checks the loaded level or the button's position.
 */
using UnityEngine;
using Xunit;

public class TouchTests
{
	/// <summary>
	/// Screen centre for 1280 × 720; Scene.Camera sits at x 0, y 0, so a touch here lands on the
	/// button Menu puts at the world origin.
	/// </summary>
	static readonly Vector2 Centre = new Vector2(640, 360);

	static Button Menu(int level, int touch)
	{
		Scene.Start(level);
		PlayerPrefs.SetInt("UseTouchInput", touch);
		Scene.Camera();
		Scene.Add<MouseScript>(new GameObject("Mouse"), m => m.isMenu = true);
		return Scene.Button("Go", Vector3.zero, x => x.nextLevel = 4);
	}

	[Fact]
	public void J8_MenuTouchAndBackHandling()
	{
		// A touch released on a button presses it.
		Button b = Menu(1, 1);
		Engine.Step();
		Assert.False(Screen.showCursor);
		Input.SetTouches(new Touch { position = Centre, phase = TouchPhase.Began });
		Engine.Step();
		Assert.Null(GameObject.FindWithTag("ButtonPressed"));
		Input.SetTouches(new Touch { position = Centre, phase = TouchPhase.Ended });
		Engine.Step();
		Input.SetTouches();
		Engine.Run(1);
		Assert.Equal(4, Application.loadedLevel);

		// Back in a menu scene loads scene 0; holding it 1.5 s in scene 0 quits.
		Menu(1, 0);
		Engine.Step();
		Assert.True(Screen.showCursor);
		Scene.Press(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal(0, Application.loadedLevel);
		Scene.Add<MouseScript>(new GameObject("Mouse"), m => m.isMenu = true);
		Scene.Camera();
		Input.SetKey(KeyCode.Escape, true);
		Engine.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		// A 1.4 s hold is short of the 1.5 s needed; 1.2 s more makes 2.6 s, which passes it and
		// quits.
		Engine.Run(1.2f);
		Assert.Contains("Quit", Engine.Calls);
	}

	[Fact]
	public void TouchesReachButtonsAsMouseEvents()
	{
		// A touch beginning on a collider sends OnMouseDown.
		Menu(1, 0);
		new GameObject("Touch").AddComponent<TouchRecognizer>();
		Engine.Step();
		Input.SetTouches(new Touch { position = Centre, phase = TouchPhase.Began });
		Engine.Step();
		Input.SetTouches();
		Engine.Run(1);
		Assert.Equal(4, Application.loadedLevel);

		// Under touch input the highlight drops when the finger lifts.
		Button b = Menu(1, 1);
		Input.SetTouches(new Touch { position = Centre, phase = TouchPhase.Stationary });
		Scene.Point(Vector3.zero);
		Engine.Run(0.3f);
		// While selected the button shifts 10 units right; once the finger lifts it returns to 0.
		Assert.Equal(10, b.transform.position.x, 3);
		Input.SetTouches();
		Engine.Run(0.3f);
		Assert.Equal(0, b.transform.position.x, 3);
		Assert.False(b.IsSelected());
	}
}
