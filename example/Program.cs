// The start: does the host's part, as Unity would for the title menu. It sets the build list, builds the
// menu from the game's own components, runs the intro, clicks "New Game" with the mouse, then creates a
// classic game from the mode selection, and prints what the scripts did. Art is absent: blank clips.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static Camera MainCamera()
	{
		var g = new GameObject("Main Camera") { tag = "MainCamera" };
		g.transform.position = new Vector3(0, 0, -10);
		var cam = g.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 10;
		g.AddComponent<FadeInOut>();
		g.AddComponent<BackgroundChange>();
		return cam;
	}

	static Button MakeButton(string text, float y, Action<Button> set)
	{
		var g = new GameObject(text);
		g.transform.position = new Vector3(0, y, 0);
		g.transform.localScale = new Vector3(12, 3, 1);
		g.AddComponent<TextMesh>().text = text;
		g.AddComponent<Renderer>();
		g.AddComponent<BoxCollider>();
		g.AddComponent<AudioSource>();
		var b = g.AddComponent<Button>();
		b.buttonAnimationEnabled = true;
		b.buttonSound = AudioClip.Create("click", 0, 1, 44100, false, false);
		set(b);
		return b;
	}

	/// <summary>Moves the mouse onto the button through the main camera and clicks it.</summary>
	static void Click(Button b)
	{
		Camera cam = Camera.main;
		Vector3 d = b.transform.position - cam.transform.position;
		Input.SetMousePosition(new Vector3(Screen.width * (0.5f + d.x / (2 * cam.orthographicSize * cam.aspect)), Screen.height * (0.5f + d.y / (2 * cam.orthographicSize))));
		Engine.Step();
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
	}

	static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) Engine.Step();
		Console.WriteLine("Scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\" loaded");
	}

	static void Main()
	{
		Engine.Reset();
		Engine.BuildList = new[] { "MainMenu", "Menu", "ModeSelect", "Level1", "Statistics", "GameOver", "SecretLevel", "Controls", "Credits", "More", "GoogleGamesSignIn" };
		// A game saved in an earlier run, as PlayerPrefs would hold it.
		PlayerPrefs.SetInt("Mode", 2);
		PlayerPrefs.SetInt("Level", 5);

		MainCamera();
		GameObject launch = Engine.Prefab("Launch");
		launch.AddComponent<DeviceSetter>().use = true;
		launch.AddComponent<InitValues>();
		launch.AddComponent<FirstStart>();
		UnityEngine.Object.Instantiate(launch);
		var sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().menuSong = AudioClip.Create("menu", 0, 1, 44100, false, false);
		new GameObject("Mouse").AddComponent<MouseScript>().isMenu = true;
		Button[] buttons = {
			MakeButton("New Game", 4, b => b.newGameButton = true),
			MakeButton("Load Game", 0, b => { b.loadGameButton = true; b.showLevelInName = true; }),
			MakeButton("Quit", -4, b => b.isQuitButton = true) };
		new GameObject("Buttons").AddComponent<ButtonManager>().buttons = buttons;

		Engine.Run(2.5f);
		Console.WriteLine("Menu shows: " + string.Join(" | ", buttons.Select(b => b.GetComponent<TextMesh>().text)));

		Console.WriteLine("Click \"New Game\"");
		Click(buttons[0]);
		RunUntil(() => Application.loadedLevel == 2);

		MainCamera();
		Button classic = MakeButton("Classic", 0, b => b.createNewClassicGameButton = true);
		Engine.Run(2.5f);
		Console.WriteLine("Click \"" + classic.GetComponent<TextMesh>().text + "\"");
		Click(classic);
		RunUntil(() => Application.loadedLevelName == "Level1");
		Console.WriteLine("Mode " + PlayerPrefs.GetInt("Mode") + ", Level " + PlayerPrefs.GetInt("Level") + ", Lives " + PlayerPrefs.GetInt("Lives"));
	}
}
