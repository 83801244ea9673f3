using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A caller of the GUI line helpers, as a script would call them from OnGUI.</summary>
public class LineUser : MonoBehaviour
{
	public void OnGUI() => DrawLine.Draw(new Vector2(10, 10), new Vector2(110, 10), Color.red, 3);
}

public class OverlayTests
{
	static float Fade() => Engine.Drawn.Single(d => d.texture == null && d.text == null).color.a;

	[Fact]
	public void J22_ScreenOverlays()
	{
		// The fade-in is slower on a first start; fadeOut fades back out.
		foreach ((bool first, float alpha) in new[] { (true, 0.75f), (false, 0.5f) })
		{
			Scene.Start(1);
			Scene.Camera().GetComponent<FadeInOut>().isFirstScene = first;
			Engine.Run(1);
			Assert.Equal(alpha, Fade(), 2);
		}
		Camera.main.SendMessage("fadeOut");
		Engine.Run(0.5f);
		Assert.Equal(0.75f, Fade(), 2);

		// Grid lines every height pixels, inside the screen's edges.
		Scene.Start(1);
		Texture2D tex = new Texture2D(1, 1);
		Scene.Add<GUILineDrawer>(new GameObject("Grid"), g => { g.firstTexture = tex; g.vertical = true; });
		Engine.Step();
		GUIRecord[] lines = Engine.Drawn.ToArray();
		Assert.Equal(71 + 127, lines.Length);
		Assert.Equal(new Rect(0, 10, 1280, 5), lines[0].rect);
		Assert.Equal(new Rect(1270, 0, 5, 720), lines.Last().rect);
		Assert.Equal(50 / 255f, lines[0].color.a, 3);

		// Transparent strips over the left half, alpha falling between the caps.
		Scene.Start(1);
		Scene.Add<TransparentTextureScript>(new GameObject("Strips"), t => t.blackTexture = tex);
		Engine.Step();
		GUIRecord[] strips = Engine.Drawn.ToArray();
		Assert.InRange(strips.Length, 100, 101);
		Assert.Equal(new Rect(0, 0, 6.4f, 720), strips[0].rect);
		Assert.Equal((200 / 255f, 100 / 255f), (strips[0].color.a, strips.Last().color.a));
		Assert.Equal(0.7f, strips[30].color.a, 4);

		// A drawn line: the texture stretched from point A to B, in its colour.
		Scene.Start(1);
		new GameObject("Line").AddComponent<LineUser>();
		Engine.Step();
		GUIRecord line = Engine.Drawn.Single();
		Assert.Equal((new Rect(10, 9, 100, 3), Color.red), (line.rect, line.color));
	}

	[Fact]
	public void J23_StatisticsAndCredits()
	{
		Scene.Start(6);
		PlayerPrefs.SetFloat("Time", 3725.4f);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Lives", 7);
		PlayerPrefs.SetInt("Level", 9);
		TextMesh Stat(StatisticType type)
		{
			GameObject g = new GameObject("Stat");
			TextMesh t = g.AddComponent<TextMesh>();
			Scene.Add<StatisticScript>(g, s => s.statisticType = type);
			Engine.Step();
			return t;
		}
		Assert.Equal("Time: 01:02:05", Stat(StatisticType.timeStat).text);
		Assert.Equal("Lives: 7", Stat(StatisticType.deathStat).text);
		Assert.Equal((3725.4f, 0), (PlayerPrefs.GetFloat("BestTime"), PlayerPrefs.GetInt("Level")));
		Application.systemLanguage = SystemLanguage.German;
		PlayerPrefs.SetInt("Mode", 2);
		PlayerPrefs.SetInt("Deaths", 3);
		PlayerPrefs.SetFloat("Time", 4000);
		Assert.Equal("Zeit: 01:06:40", Stat(StatisticType.timeStat).text);
		Assert.Equal("Tode: 3", Stat(StatisticType.deathStat).text);
		Assert.Equal(3725.4f, PlayerPrefs.GetFloat("BestTime"));

		// The credits scroll; a click does not leave them, a key goes to More after the fade.
		Scene.Start(10);
		PlayerPrefs.SetString("GameName", "Orris");
		PlayerPrefs.SetString("CurrentVersion", "1.2");
		Scene.Camera();
		GameObject credits = Scene.Make("Credits", Vector3.zero, new Vector3(10, 10, 1));
		TextMesh text = credits.AddComponent<TextMesh>();
		credits.AddComponent<Renderer>();
		credits.AddComponent<CreditsScript>();
		Engine.Run(1);
		Assert.StartsWith("Orris\n", text.text);
		Assert.EndsWith("Version 1.2", text.text);
		Assert.Equal(2, credits.transform.position.y, 1);
		Input.SetMouseButton(0, true);
		Engine.Run(1.5f);
		Input.SetMouseButton(0, false);
		Assert.Equal(10, Application.loadedLevel);
		Scene.Press(KeyCode.Space);
		Engine.Run(1);
		Assert.Equal("More", Application.loadedLevelName);

		// A sound credit opens its link when the mouse is released over it.
		Scene.Start(10);
		Scene.Camera();
		GameObject credit = Scene.Make("Sound", Vector3.zero, new Vector3(10, 4, 1));
		TextMesh label = credit.AddComponent<TextMesh>();
		credit.AddComponent<BoxCollider>();
		Scene.Add<SoundCredit>(credit, s => { s.text1 = "Song"; s.text2 = "by Someone"; s.link = "http://example.org/song"; });
		Scene.Click(credit);
		Assert.Equal("Song\nby Someone", label.text);
		Assert.Contains("OpenURL http://example.org/song", Engine.Calls);
	}

	[Fact]
	public void CreditsLeaveOnTouch()
	{
		Scene.Start(10);
		Scene.Camera();
		GameObject credits = new GameObject("Credits");
		credits.AddComponent<TextMesh>();
		credits.AddComponent<Renderer>();
		credits.AddComponent<CreditsScript>();
		Engine.Step();
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		Engine.Run(1.1f);
		Assert.Equal("More", Application.loadedLevelName);
	}

	[Fact]
	public void J29_EditorGrid()
	{
		Scene.Start(1);
		Camera cam = Scene.Camera(5);
		cam.transform.position = new Vector3(3.37f, 1.1f, -10);
		GameObject grid = new GameObject("Grid");
		grid.AddComponent<ProGrids>();
		Engine.Step();
		// Centred on the camera snapped to 0.25; 37 × 2 + 1 vertical and 21 × 2 + 1 horizontal rays.
		Assert.Equal(75 + 43, Engine.Rays.Count);
		Assert.Equal(new Vector3(3.25f - 37 * 0.25f, 1 - 21 * 0.25f, 0), Engine.Rays[0].from);
		Assert.Equal(new Vector3(0, 10.5f, 0), Engine.Rays[0].direction);
		Assert.Equal(grid.GetComponent<ProGrids>().gridLineColor_XY, Engine.Rays[0].color);
		// A turned or a perspective view draws none.
		cam.transform.rotation = Quaternion.Euler(0, 30, 0);
		Engine.Step();
		Assert.Empty(Engine.Rays);
		cam.transform.rotation = Quaternion.identity;
		cam.orthographic = false;
		Engine.Step();
		Assert.Empty(Engine.Rays);
	}

	[Fact]
	public void J30_DebugHelpers()
	{
		// Q in a debug build writes the background colour to a file named after the time.
		Scene.Start(3);
		Debug.isDebugBuild = true;
		Scene.Camera().backgroundColor = new Color(1, 0.5f, 0);
		new GameObject("Logger").AddComponent<BackgroundColorLogger>();
		Directory.CreateDirectory("/Users/jdoe/Desktop/Colors");
		string[] before = Directory.GetFiles("/Users/jdoe/Desktop/Colors");
		Engine.Step();
		Scene.Press(KeyCode.Q);
		string file = Directory.GetFiles("/Users/jdoe/Desktop/Colors").Except(before).Single();
		Assert.Equal("Color: 255 - 127.5 - 0", File.ReadAllText(file));
		File.Delete(file);

		// With debug options, U finishes the level and P loads level 51.
		Scene.Start(3);
		PlayerPrefs.SetInt("UseDebugOptions", 1);
		Scene.Camera();
		Scene.Player(Vector3.zero);
		Scene.Press(KeyCode.U);
		Engine.Run(1);
		Assert.Equal(4, Application.loadedLevel);
		Scene.Camera();
		Scene.Player(Vector3.zero);
		Scene.Press(KeyCode.P);
		Engine.Run(1);
		Assert.Equal(51, Application.loadedLevel);

		// A line trails a moving target, one point per frame it moved.
		Scene.Start(3);
		GameObject target = new GameObject("Target");
		GameObject trail = new GameObject("Trail");
		LineRenderer line = trail.AddComponent<LineRenderer>();
		Scene.Add<LineDrawer>(trail, l => l.target = target.transform);
		Engine.Step();
		for (int i = 1; i <= 3; i++)
		{
			target.transform.position = new Vector3(i, 0, 0);
			Engine.Step();
		}
		Engine.Step();
		Assert.Equal(4, line.positionCount);
		Assert.Equal(new Vector3(3, 0, 0), line.GetPosition(3));
	}
}
