/*
 * Checks the menus that the hero walks through. A DynamicMenu, with a LevelLoader tagged
 * "Controller", feeds the button and title labels, and MenuTrigger boxes on each side load a level
 * once a body enters them and the fade ends. Enter drops a body into a single trigger, waits past
 * the fade, and returns the loaded level, so each flag's effect on the saved game can be read back
 * from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class WalkInTests
{
	static DynamicMenu Menu()
	{
		Scene.Camera();
		Scene.Add<LevelLoader>(new GameObject("Controller") { tag = "Controller" });
		return Scene.Add<DynamicMenu>(new GameObject("Menu"), m =>
		{
			m.leftButtonText = "Back";
			m.leftLevel = 0;
			m.rightButtonText = "Play";
			m.rightLevel = 2;
			m.titleText = "Choose";
		});
	}

	static GameObject Trigger(Vector3 at, System.Action<MenuTrigger> set)
	{
		// The box is 10 high at y -2, so it spans y -7 to 3 and covers a hero standing on the
		// ground, whose top is at y -4.
		GameObject g = Scene.Make("Trigger", at, new Vector3(2, 10, 10));
		g.AddComponent<BoxCollider>().isTrigger = true;
		Scene.Add(g, set);
		return g;
	}

	[Fact]
	public void J6_WalkInMenu()
	{
		Scene.Start(1);
		DynamicMenu menu = Menu();
		Scene.Ground();
		PlayerScript player = Scene.Player(Vector3.zero);
		Trigger(new Vector3(10, -2, 0), t => t.menuScript = menu);
		Trigger(new Vector3(-10, -2, 0), t => { t.menuScript = menu; t.isLeftTrigger = true; });
		TextMesh[] texts = new TextMesh[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject b = new GameObject("Label");
			texts[i] = b.AddComponent<TextMesh>();
			b.AddComponent<Renderer>();
			// Add runs the setter at once, so the captured i is the current index: 0 is the left
			// button, 1 the title, and 2 the right button.
			Scene.Add<MenuButtonScript>(b, m => { m.menuScript = menu; m.isLeftButton = i == 0; m.isTitle = i == 1; });
		}
		Engine.Step();
		Assert.Equal(new[] { "Back", "Choose", "Play" }, System.Array.ConvertAll(texts, t => t.text));

		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.5f);
		// Half a second of walking has not finished the load yet. After one more second, level 2
		// has loaded and the scene change has removed the hero.
		Assert.Equal(1, Application.loadedLevel);
		Engine.Run(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(player);
	}

	/// <summary>A body dropped into the trigger, then the second after the fade.</summary>
	static int Enter(System.Action<MenuTrigger> set)
	{
		Scene.Start(1);
		DynamicMenu menu = Menu();
		Trigger(Vector3.zero, t => { t.menuScript = menu; set(t); });
		// The body starts at y 20, above the trigger's top at y 5, so the first step sees it
		// outside. Moving it to the centre afterwards makes the entry happen.
		GameObject body = Scene.Make("Body", new Vector3(0, 20, 0), Vector3.one);
		body.AddComponent<BoxCollider>();
		body.AddComponent<Rigidbody>();
		Engine.Step();
		body.transform.position = Vector3.zero;
		Engine.Run(1.1f);
		return Application.loadedLevel;
	}

	[Fact]
	public void MenuTriggersStartLoadAndCreateGames()
	{
		Assert.Equal(2, Enter(t => t.newGameButton = true));
		PlayerPrefs.SetInt("Mode", 2);
		// With a mode 2 game already saved, the new game button goes to level 1 instead of level
		// 2.
		Assert.Equal(1, Enter(t => { PlayerPrefs.SetInt("Mode", 2); t.newGameButton = true; }));
		Assert.Equal(5, Enter(t => { PlayerPrefs.SetInt("Mode", 1); PlayerPrefs.SetInt("Level", 5); t.loadGameButton = true; }));

		// Loading with no save creates a classic game.
		Assert.Equal(3, Enter(t => t.loadGameButton = true));
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(10, PlayerPrefs.GetInt("Lives"));

		Assert.Equal(2, Enter(t => { PlayerPrefs.SetInt("Mode", 1); t.overrideGameButton = true; }));
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));

		// Creating a normal game saves mode 2, the trigger's level 3 and zero deaths.
		Assert.Equal(3, Enter(t => { t.createNewNormalGameButton = true; t.nextLevel = 3; }));
		Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal(0, PlayerPrefs.GetInt("Deaths"));
		Assert.Equal(0, Enter(t => t.isLeftTrigger = true));
		Assert.Equal(4, Enter(t => t.nextLevel = 4));
	}
}
