using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPieceTests
{
	static GameObject Piece(string tag, Vector3 at)
	{
		GameObject g = Scene.Make(tag, at, new Vector3(2, 4, 4), tag);
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	static GameObject Door(float x) => Scene.Make("Door", new Vector3(x, 0, 0), new Vector3(1, 4, 1));

	static void Walk(float seconds)
	{
		Input.SetAxis("Horizontal", 1);
		Engine.Run(seconds);
		Input.SetAxis("Horizontal", 0);
	}

	[Fact]
	public void J11_FinishingALevel()
	{
		PlayerScript p = Scene.Standing(4);
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Lives", 5);
		PlayerPrefs.SetFloat("BestTimeLevel4", 100);
		// A resumed game's total play time is above the clock.
		PlayerPrefs.SetFloat("Time", 500);
		Piece("Finish", new Vector3(6, -2, 0));
		Walk(0.5f);
		// The best time, counted from the level's load, is kept; a life comes back and the next scene follows the fade.
		Assert.InRange(PlayerPrefs.GetFloat("BestTimeLevel4"), 0.4f, 1);
		Assert.Equal(6, PlayerPrefs.GetInt("Lives"));
		Assert.NotNull(GameObject.FindWithTag("Finished"));
		Assert.Contains(p.audio.played, c => c.name == "finish");
		Engine.Run(1);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void FinishRulesForLastSecretAndEnd()
	{
		// A slower run keeps the best time; the last level completes the game.
		PlayerScript p = Scene.Standing(5);
		PlayerPrefs.SetFloat("BestTimeLevel5", 0.1f);
		PlayerPrefs.SetInt("Level", 5);
		p.lastLevel = true;
		Piece("Finish", new Vector3(6, -2, 0));
		Walk(1.5f);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("BestTimeLevel5"));
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("GameCompleted"), PlayerPrefs.GetInt("Level")));
		Assert.Equal("Statistics", Application.loadedLevelName);

		// The secret trigger opens the secret level; finishing there goes back to scene 0, no life back.
		Scene.Standing(4);
		Piece("SecretLevel", new Vector3(6, -2, 0));
		Walk(1.5f);
		Assert.Equal("SecretLevel", Application.loadedLevelName);
		Scene.Standing(8);
		PlayerPrefs.SetInt("Lives", 5);
		Piece("Finish", new Vector3(6, -2, 0));
		Walk(1.5f);
		Assert.Equal((0, 5), (Application.loadedLevel, PlayerPrefs.GetInt("Lives")));

		// The End sends the mode's achievement to Game Center and stops the hero.
		foreach ((int mode, string id) in new[] { (1, "ER001"), (2, "EN001") })
		{
			p = Scene.Standing(5);
			PlayerPrefs.SetInt("DeviceUseGameCenter", 1);
			PlayerPrefs.SetInt("Mode", mode);
			Piece("End", new Vector3(6, -2, 0));
			Walk(1);
			Assert.Contains("GameCenter ReportAchievementProgress " + id + " 100", Engine.Calls);
			Assert.InRange(p.transform.position.x, 4, 6);
		}

		// Pause goes back to scene 0.
		Scene.Standing(5);
		Scene.Press("Pause");
		Engine.Run(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void J12_LevelPiecesThePlayerUses()
	{
		// The spawn door closes once on leaving; a key opens its door; open ground opens.
		Scene.Standing();
		GameObject spawnDoor = Door(-5), keyDoor = Door(30), ground = Door(40);
		Scene.Add<SpawnScript>(Piece("Respawn", new Vector3(0, -2, 0)), s => s.door = spawnDoor);
		Scene.Add<KeyScript>(Piece("Key", new Vector3(6, -2, 0)), k => k.door = keyDoor);
		Scene.Add<OpenGroundScript>(Piece("OpenGround", new Vector3(12, -2, 0)), o => o.ground = ground);
		Walk(1);
		Assert.Equal((-4f, 4f, -4f), (spawnDoor.transform.position.y, keyDoor.transform.position.y, ground.transform.position.y));

	}

	[Fact]
	public void WalkwaysAndJumpPadsChangeTheMove()
	{
		// A walkway drifts the standing player and scrolls its texture.
		PlayerScript p = Scene.Standing();
		GameObject way = Piece("Walkway", new Vector3(0, -2, 0));
		way.transform.localScale = new Vector3(100, 4, 4);
		way.AddComponent<Renderer>();
		Scene.Add<Walkway>(way, w => w.moveSpeed = 12);
		Engine.Run(1);
		Assert.InRange(p.transform.position.x, 11, 13);
		Assert.Equal(Time.time * 1.2f, way.renderer.material.mainTextureOffset.x, 3);

		// A jump pad adds its speed to the next jump.
		float Apex()
		{
			float top = -100;
			Scene.Press("Jump");
			for (int i = 0; i < 60; i++, Engine.Step()) top = System.Math.Max(top, p.transform.position.y);
			return top;
		}
		p = Scene.Standing();
		float plain = Apex();
		Scene.Add<Jumppad>(Piece("Jumppad", new Vector3(0, -2, 0)), j => j.jumpSpeed = 50);
		Engine.Step();
		Assert.InRange(Apex() - plain, 15, 19);
	}

	[Fact]
	public void GravityZonesFlipTheHero()
	{
		PlayerScript p = Scene.Standing();
		Scene.Make("Ceiling", new Vector3(0, 10, 0), new Vector3(200, 2, 10), "Ground").AddComponent<BoxCollider>();
		GameObject up = Piece("Gravity Up", new Vector3(0, -2, 0));
		Engine.Run(1);
		Assert.Equal(8, p.transform.position.y, 2);
		Object.Destroy(up);
		Piece("Gravity Down", new Vector3(0, 7, 0));
		Engine.Run(1);
		Assert.Equal(-3, p.transform.position.y, 2);
	}

	[Fact]
	public void PlatformsRespawnersAndPortals()
	{
		// A falling platform falls once the player is on it.
		Scene.Standing();
		GameObject platform = Piece("FallingPlattform", new Vector3(0, -2, 0));
		Scene.Add<FalldownScript>(platform, f => { f.fallDistance = 10; f.fallTime = 1; });
		Engine.Run(0.4f);
		Assert.Equal(-2, platform.transform.position.y);
		Engine.Run(1.2f);
		Assert.Equal(-12, platform.transform.position.y, 3);

		// Falling out respawns at y 40, keeping x.
		PlayerScript p = Scene.Standing();
		Piece("Untagged", new Vector3(6, -2, 0)).AddComponent<RespawnAfterFall>();
		Walk(0.2f);
		Assert.InRange(p.transform.position.y, 38, 40);
		Assert.InRange(p.transform.position.x, 4, 8);

		// A portal sends the player to its end, and vanishes when asked.
		p = Scene.Standing();
		GameObject a = Piece("Portal", new Vector3(6, -2, 0)), b = Piece("Portal", new Vector3(50, 20, 0));
		a.AddComponent<SizeOnTrigger>();
		GameObject hole = Engine.Prefab("Hole");
		Portal end = b.AddComponent<Portal>();
		end.end = Scene.Add<Portal>(a, x => { x.end = end; x.destroyOnExit = true; x.hole = hole; });
		Engine.Step();
		Assert.Null(a.GetComponent<SizeOnTrigger>());
		Assert.Equal(new Vector3(6, -2, -10), a.transform.GetChild(0).position);
		Walk(0.2f);
		Assert.InRange(p.transform.position.x, 50, 56);
		Assert.InRange(p.transform.position.y, 18, 20);
		Engine.Run(0.5f);
		Assert.False(a);
		Assert.True(b);
	}
}
