/*
 * Exercises PlayerScript in scenes built by the Scene helpers: gravity, walking, footprints,
 * jumping, intro lockout, touch arrows, deaths, lives and achievement reports. Each test places
 * ground and a player, drives input through Input and Scene.Press, and advances with Engine.Step
 * or Engine.Run. It then checks position, clips played on the player's audio, PlayerPrefs, and
 * service calls recorded in Engine.Calls. Several checks depend on timing, so the Run durations
 * are part of what is asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// True if any clip played so far on the player's audio has this name.
	/// </summary>
	static bool Played(PlayerScript p, string clip) => p.audio.played.Any(c => c.name == clip);

	[Fact]
	public void J9_RunAndJump()
	{
		Scene.Start(3);
		PlayerPrefs.SetInt("DeviceUseGameCenter", 1);
		Camera cam = Scene.Camera();
		Scene.Add<BackgroundChange>(cam.gameObject, b => b.colors = new[] { Color.red, Color.blue });
		Scene.Ground();
		PlayerScript p = Scene.Player(new Vector3(0, 10, 0));
		Transform t = p.transform;

		// Gravity pulls it down, never faster than the gravity value per second; a low gravity lets
		// it reach that speed before it lands.
		p.gravity = 10;
		// Clamp with fastest as its lower bound acts as a running maximum of the one-frame drop,
		// capped at 1000.
		float last = t.position.y, fastest = 0;
		for (int i = 0; i < 120; i++)
		{
			Engine.Step();
			fastest = Mathf.Clamp(last - t.position.y, fastest, 1000);
			last = t.position.y;
		}
		// After 120 frames it rests on the ground at y -3.
		Assert.Equal(-3, t.position.y, 3);
		// The largest drop per frame equals gravity times frame time. So with gravity 10, the fall
		// speed tops out at 10 units per second before it lands.
		Assert.Equal(p.gravity * Engine.FrameTime, fastest, 4);
		// Gravity is raised to 300 for the rest of the test.
		p.gravity = 300;

		// Walks with the axis; the eyes look the way it walks and the legs step.
		Input.SetAxis("Horizontal", -1);
		Engine.Run(0.5f);
		// Half a second at full left axis carries it past x -10.
		Assert.True(t.position.x < -10);
		Assert.Equal(-1.4f, p.bodyParts.leftEye.transform.localPosition.x, 3);
		// Leg z offsets that do not cancel show the legs are mid-step.
		Assert.NotEqual(0, p.bodyParts.leftLeg.transform.localPosition.z + p.bodyParts.rightLeg.transform.localPosition.z);
		Input.SetAxis("Horizontal", 0);

		// Footprints shrink and vanish.
		GameObject track = GameObject.FindGameObjectsWithTag("Untagged").First(g => g.name == "Track(Clone)");
		Engine.Run(0.5f);
		Assert.True(track.transform.localScale.x < 1);
		Engine.Run(1.2f);
		// Unity's bool on a destroyed object is false, so the track is gone within 1.7 seconds.
		Assert.False(track);

		// Jumps with Jump: sound, the J001 achievement once, a new background colour; then lands.
		Color before = cam.backgroundColor;
		Scene.Press("Jump");
		Engine.Step();
		// One frame after Jump it is already above -2.5, up from its resting -3.
		Assert.True(t.position.y > -2.5f);
		Assert.True(Played(p, "jump"));
		Assert.NotEqual(before, cam.backgroundColor);
		Engine.Run(1);
		Assert.Equal(-3, t.position.y, 3);
		Assert.True(Played(p, "land"));
		// With no other colour to take, the background stays.
		before = cam.backgroundColor;
		// A one-colour list equal to the current colour leaves no other colour to pick.
		cam.GetComponent<BackgroundChange>().colors = new[] { before };
		Scene.Press("Jump");
		Engine.Run(1);
		Assert.Equal(before, cam.backgroundColor);
		// Two jumps give one J001 report, so the achievement is sent once.
		Assert.Single(Engine.Calls, c => c == "GameCenter ReportAchievementProgress J001 100");
	}

	[Fact]
	public void IntroBlocksSidewaysMoveInLevel1Only()
	{
		foreach (int level in new[] { 3, 4 })
		{
			Scene.Start(level);
			Scene.Camera();
			Scene.Ground();
			PlayerScript p = Scene.Player(Vector3.zero);
			p.introController.useIntro = true;
			p.introController.introTime = 1;
			Input.SetAxis("Horizontal", 1);
			Engine.Run(0.8f);
			// In scene 3 the player has not moved 0.8 seconds into a 1-second intro; in scene 4 it
			// has.
			Assert.Equal(level == 3, p.transform.position.x == 0);
			Engine.Run(0.5f);
			Assert.True(p.transform.position.x > 1);
		}
	}

	[Fact]
	public void TouchArrowsMoveAndJump()
	{
		Scene.Start(3);
		PlayerPrefs.SetInt("UseTouchControls", 1);
		Scene.Camera();
		// Arrows sit at viewport x 0, 0.2 and 0.9 and y 0.1, each with a 100-pixel inset.
		foreach ((string tag, float x) in new[] { ("ArrowLeft", 0f), ("ArrowRight", 0.2f), ("ArrowUp", 0.9f) })
			Scene.Add<GUITexture>(Scene.Make(tag, new Vector3(x, 0.1f, 0), Vector3.one, tag), a => a.pixelInset = new Rect(0, 0, 100, 100));
		Scene.Ground();
		PlayerScript p = Scene.Player(Vector3.zero);
		Engine.Run(0.5f);
		// The touch at 0.2 × 1280 + 50 and 72 + 50 is the centre of the right arrow's inset on a
		// 1280 × 720 screen, since 0.1 × 720 = 72.
		Input.SetTouches(new Touch { position = new Vector2(0.2f * 1280 + 50, 72 + 50), phase = TouchPhase.Stationary });
		Engine.Run(0.5f);
		Assert.True(p.transform.position.x > 10);
		Input.SetTouches(new Touch { position = new Vector2(0.9f * 1280 + 50, 72 + 50), phase = TouchPhase.Began });
		Engine.Run(0.1f);
		Assert.True(p.transform.position.y > -2);
	}

	static GameObject Enemy(PlayerScript p, string tag = "Enemy")
	{
		// A trigger box 4 units to the player's right, so walking right runs into it. The tag
		// picks Enemy or Enemy Bullet handling.
		var e = Scene.Make("Enemy", p.transform.position + new Vector3(4, 0, 0), new Vector3(2, 2, 2), tag);
		e.AddComponent<BoxCollider>().isTrigger = true;
		return e;
	}

	[Fact]
	public void J10_DeathsLivesAndGameOver()
	{
		PlayerScript p = Scene.Standing(4);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Lives", 10);
		Input.SetAxis("Horizontal", 1);
		Enemy(p);
		Engine.Run(0.5f);
		// In Mode 1 a death at once adds one Death and removes one life.
		Assert.True(p.death);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Assert.Equal(9, PlayerPrefs.GetInt("Lives"));
		Assert.True(Played(p, "death"));
		Engine.Run(0.6f);
		Assert.False(p);
		// 0.6 seconds later the player is destroyed and loadedLevel is 4, with Deaths not counted
		// twice.
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));

		// The last life wipes the save and loads GameOver.
		p = Scene.Standing(4);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Lives", 1);
		PlayerPrefs.SetInt("Level", 4);
		Scene.Press("Restart");
		// With one life left, Restart clears Level at once, before time runs. GameOver loads by
		// name about a second later.
		Assert.Equal(0, PlayerPrefs.GetInt("Level"));
		Engine.Run(1.1f);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void LivesAndDeathsFollowModeAndScene()
	{
		// Normal mode keeps the lives; Enemy Bullets kill and are removed.
		PlayerScript p = Scene.Standing(4);
		PlayerPrefs.SetInt("Mode", 2);
		PlayerPrefs.SetInt("Lives", 10);
		GameObject bullet = Enemy(p, "Enemy Bullet");
		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.5f);
		// In Mode 2 Lives stays 10 while Deaths still counts.
		Assert.Equal(10, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Assert.False(bullet);

		// The secret level counts nothing.
		p = Scene.Standing(8);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Lives", 10);
		Scene.Press("Restart");
		Assert.Equal(10, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(0, PlayerPrefs.GetInt("Deaths"));

		// The 500th death of all time sends D500.
		p = Scene.Standing(4);
		PlayerPrefs.SetInt("DeviceUseGameCenter", 1);
		// 499 earlier deaths plus this one reach 500, which triggers the D500 report.
		PlayerPrefs.SetInt("DeathsAll", 499);
		Scene.Press("Restart");
		Assert.Contains("GameCenter ReportAchievementProgress D500 100", Engine.Calls);
	}
}
