using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Helpers that do the host's part: build objects from components, as a scene holds them.</summary>
static class Scene
{
	public static readonly string[] Build = { "MainMenu", "Menu", "ModeSelect", "Level1", "Level2", "Level3", "Statistics", "GameOver", "SecretLevel", "Controls", "Credits", "More", "GoogleGamesSignIn" };

	/// <summary>Resets the engine with the build list, in the scene of the given index.</summary>
	public static void Start(int level = 0)
	{
		Engine.Reset();
		Engine.BuildList = Build;
		if (level == 0) return;
		Application.LoadLevel(level);
		Engine.Step();
	}

	public static GameObject Make(string name, Vector3 position, Vector3 scale, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		g.transform.localScale = scale;
		return g;
	}

	public static T Add<T>(GameObject g, Action<T> set = null) where T : Component
	{
		var c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>A main camera looking down +z, with FadeInOut, as the scenes have it.</summary>
	public static Camera Camera(float size = 10)
	{
		var g = Make("Main Camera", new Vector3(0, 0, -10), Vector3.one, "MainCamera");
		var cam = g.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = size;
		g.AddComponent<FadeInOut>();
		return cam;
	}

	/// <summary>A menu button as the menus hold it: text, renderer, collider and audio source.</summary>
	public static Button Button(string text, Vector3 at, Action<Button> set = null)
	{
		var g = Make(text, at, new Vector3(30, 4, 1));
		g.AddComponent<TextMesh>().text = text;
		g.AddComponent<Renderer>();
		g.AddComponent<BoxCollider>();
		g.AddComponent<AudioSource>();
		var b = g.AddComponent<Button>();
		b.buttonSound = Clip("click");
		set?.Invoke(b);
		return b;
	}

	/// <summary>Puts the mouse over the world point, through the main camera.</summary>
	public static void Point(Vector3 p)
	{
		Vector3 c = UnityEngine.Camera.main.transform.position;
		float size = UnityEngine.Camera.main.orthographicSize;
		Input.SetMousePosition(new Vector3((p.x - c.x) / (2 * size * Screen.width / Screen.height) * Screen.width + Screen.width / 2f, (p.y - c.y) / (2 * size) * Screen.height + Screen.height / 2f));
	}

	public static AudioClip Clip(string name) => AudioClip.Create(name, 0, 1, 44100, false, false);

	/// <summary>The hero as the levels hold it: turned 270° about x, with its body parts, sounds and footprints.</summary>
	public static PlayerScript Player(Vector3 at)
	{
		var g = Make("Player", at, new Vector3(2, 2, 2), "Player");
		g.transform.rotation = Quaternion.Euler(270, 0, 0);
		g.AddComponent<CharacterController>();
		g.AddComponent<AudioSource>();
		g.AddComponent<AchievementSender>();
		var p = g.AddComponent<PlayerScript>();
		p.walkTrack = Engine.Prefab("Track");
		p.walkTrack.AddComponent<WalkTrackScript>();
		GameObject Part(string name, float x)
		{
			var part = new GameObject(name);
			part.transform.parent = g.transform;
			part.transform.localPosition = new Vector3(x, 0, 0);
			return part;
		}
		p.bodyParts = new BodyBartsController { body = Part("Body", 0), leftArm = Part("LeftArm", -0.5f), rightArm = Part("RightArm", 0.5f),
			leftEye = Part("LeftEye", -0.2f), rightEye = Part("RightEye", 0.2f), leftLeg = Part("LeftLeg", -0.3f), rightLeg = Part("RightLeg", 0.3f) };
		p.sounds = new SoundsController { jumpSound = Clip("jump"), landSound = Clip("land"), finishSound = Clip("finish"), deathSound = Clip("death") };
		return p;
	}

	/// <summary>Steps frames, giving background work time, until the condition holds.</summary>
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			System.Threading.Thread.Sleep(2);
			Engine.Step();
		}
		Assert.True(condition());
	}

	public static string[] Texts() => Engine.Drawn.Select(d => d.text).Where(t => t != null).ToArray();

	/// <summary>A wide floor whose top is at y -4.</summary>
	public static void Ground() => Make("Ground", new Vector3(0, -5, 0), new Vector3(200, 2, 10), "Ground").AddComponent<BoxCollider>();

	/// <summary>A level scene with a camera, the floor and the hero standing on it at x 0.</summary>
	public static PlayerScript Standing(int level = 3)
	{
		Start(level);
		Camera();
		Ground();
		PlayerScript p = Player(Vector3.zero);
		Engine.Run(0.3f);
		return p;
	}

	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
	}

	public static void Press(string button)
	{
		Input.SetButton(button, true);
		Engine.Step();
		Input.SetButton(button, false);
	}

	/// <summary>Moves the mouse over the object through the main camera and clicks button 0.</summary>
	public static void Click(GameObject g)
	{
		Point(g.transform.position);
		Engine.Step();
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Engine.Step();
	}
}
