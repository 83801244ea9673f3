using System.Linq;
using UnityEngine;
using Xunit;

public class MotionTests
{
	[Fact]
	public void J4_ButtonMotionAndMenuNavigation()
	{
		Scene.Start(1);
		Scene.Camera();
		Button a = Scene.Button("New Game", new Vector3(0, 5, 0), b => b.buttonAnimationEnabled = true);
		Button b = Scene.Button("Load Game", new Vector3(0, 0, 0), x => x.buttonAnimationEnabled = true);
		Button c = Scene.Button("Next", new Vector3(0, -5, 0), x => { x.buttonAnimationEnabled = true; x.nextLevel = 2; });

		// The intro slides each button from the origin back to its place while it fades in.
		Engine.Step();
		Assert.Equal(Vector3.zero, a.transform.position);
		Assert.Equal(0, a.renderer.material.color.a);
		Engine.Run(1.5f);
		Assert.InRange(a.transform.position.y, 1, 4);
		Assert.InRange(b.renderer.material.color.a, 0.2f, 0.8f);
		Engine.Run(0.6f);
		Assert.Equal(new Vector3(0, 5, 0), a.transform.position);
		Assert.Equal(1, b.renderer.material.color.a);

		// Hover moves the button out along x, leaving moves it back.
		Scene.Point(new Vector3(0, 5, 0));
		Engine.Run(0.3f);
		Assert.Equal(10, a.transform.position.x, 3);
		Scene.Point(new Vector3(0, 9.5f, 0));
		Engine.Run(0.3f);
		Assert.Equal(0, a.transform.position.x, 3);

		// The stick moves the highlight, wrapping at the ends, and controller mode is saved.
		Scene.Add<ButtonManager>(new GameObject("Manager"), m => m.buttons = new[] { a, b, c });
		Engine.Step();
		Input.SetAxis("Vertical", -1);
		Engine.Step();
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.3f);
		Assert.Equal(10, b.transform.position.x, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("ControllerActive"));
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.4f);
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.3f);
		Assert.Equal(10, c.transform.position.x, 3);
		Assert.Equal(0, b.transform.position.x, 3);

		// Mouse motion leaves controller mode: Enter does nothing until the stick is used again.
		Input.SetAxis("Mouse X", 1);
		Engine.Step();
		Input.SetAxis("Mouse X", 0);
		Engine.Run(0.3f);
		Assert.Equal(0, PlayerPrefs.GetInt("ControllerActive"));
		Assert.Equal(0, c.transform.position.x, 3);
		Scene.Press(KeyCode.Return);
		Engine.Run(1.2f);
		Assert.Equal(1, Application.loadedLevel);
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", -1);
		Engine.Step();
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.3f);
		Assert.Equal(10, a.transform.position.x, 3);
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.3f);
		Scene.Press(KeyCode.Return);
		Engine.Run(1.2f);
		Assert.Equal(2, Application.loadedLevel);

		// In mouse mode an empty slot is passed over.
		PlayerPrefs.SetInt("ControllerActive", 0);
		Scene.Add<ButtonManager>(new GameObject("Manager"), m => { m.checkForEmptyObjects = true; m.buttons = new[] { null, Scene.Button("Only", Vector3.zero) }; });
		Engine.Step(2);
		Assert.Empty(Engine.Log);
	}

	[Fact]
	public void ButtonsSwapOnlyUnderTouchInput()
	{
		foreach (int touch in new[] { 0, 1 })
		{
			Scene.Start(1);
			PlayerPrefs.SetInt("UseTouchInput", touch);
			GameObject first = Scene.Make("First", new Vector3(0, 5, 0), Vector3.one), second = Scene.Make("Second", new Vector3(0, -5, 0), Vector3.one);
			Object.Instantiate(Scene.Add<ButtonSwitcher>(Engine.Prefab("Switcher"), s => { s.firstButton = first.transform; s.secondButton = second.transform; }));
			Assert.Equal(touch == 1 ? -5 : 5, first.transform.position.y);
			Assert.Equal(touch == 1 ? 5 : -5, second.transform.position.y);
		}
	}

	static readonly Vector3[] Square = { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 10, 0), new Vector3(0, 10, 0) };

	static MovingEnemy Enemy(System.Action<MovingEnemy> set, Vector3 at = default)
	{
		Scene.Start(3);
		GameObject g = Scene.Make("Enemy", at, Vector3.one, "Enemy");
		g.AddComponent<LineRenderer>();
		MovingEnemy e = Scene.Add<MovingEnemy>(g, m => { m.waypoints = Square; m.moveSpeed = 10; });
		set(e);
		return e;
	}

	[Fact]
	public void J13_MovingEnemies()
	{
		MovingEnemy e = Enemy(m => m.drawLine = true, new Vector3(50, 50, 0));
		Transform t = e.transform;
		Engine.Step();
		LineRenderer line = e.GetComponent<LineRenderer>();
		Assert.Equal(4, line.positionCount);
		Assert.Equal(new Vector3(10, 10, 0), line.GetPosition(2));
		Assert.Equal(Vector3.zero, t.position);
		// Each leg waits the delay, then moves at the speed; the last leg leads back to the start.
		Engine.Run(1.5f);
		Assert.InRange(t.position.x, 3, 7);
		Engine.Run(0.7f);
		Assert.Equal(new Vector3(10, 0, 0), t.position);
		Engine.Run(1.5f);
		Assert.Equal(new Vector3(10, 10, 0), t.position);
		Engine.Run(3.0f);
		Assert.Equal(new Vector3(0, 0, 0), t.position);
		Engine.Run(1.5f);
		Assert.Equal(new Vector3(10, 0, 0), t.position);
	}

	[Fact]
	public void MovingEnemyStartsAndStops()
	{
		// One-way stops at the fourth waypoint; onewayNew at the given index.
		MovingEnemy e = Enemy(m => { m.oneway = true; m.waypoints = Square.Concat(new[] { new Vector3(-10, 10, 0) }).ToArray(); });
		Engine.Run(12);
		Assert.Equal(new Vector3(0, 10, 0), e.transform.position);
		e = Enemy(m => { m.onewayNew = true; m.stopAtIndex = 1; });
		Engine.Run(8);
		Assert.Equal(new Vector3(10, 0, 0), e.transform.position);

		// A start delay holds the first leg back.
		e = Enemy(m => m.startDelay = 1);
		Engine.Run(1.9f);
		Assert.Equal(Vector3.zero, e.transform.position);

		// Starting in place, it heads to waypoint 0 first, or straight on to the next one.
		e = Enemy(m => m.startAtCurrentPosition = true, new Vector3(5, 0, 0));
		Engine.Step();
		Assert.Equal(new Vector3(5, 0, 0), e.transform.position);
		Engine.Run(0.6f);
		Assert.Equal(Vector3.zero, e.transform.position);
		e = Enemy(m => { m.startAtCurrentPosition = true; m.moveToNextPosition = true; m.startAtPosition = 2; }, new Vector3(10, 5, 0));
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(10, 10, 0), e.transform.position);
	}

	[Fact]
	public void MovingEnemyDrawsItsPath()
	{
		MovingEnemy e = Enemy(m => { m.drawLine = false; m.drawCustomLine = true; m.blackLine = Engine.Prefab("Line"); });
		Engine.Step();
		GameObject[] pieces = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Line(Clone)").ToArray();
		Assert.Equal(4, pieces.Length);
		Assert.Equal(new Vector3(10.5f, 0.5f, 0), pieces[0].transform.localScale);
		Assert.Equal(new Vector3(0.5f, 9.5f, 0), pieces[1].transform.localScale);

		e = Enemy(m => { m.drawLine = false; m.drawCustomLine = true; m.drawLineDotted = true; m.blackLine = Engine.Prefab("Line"); });
		Engine.Step();
		Engine.Step();
		// Six dots per side (0, 2 … 10), falling sides too; the spans are removed.
		GameObject[] dots = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Line(Clone)").ToArray();
		Assert.Equal(24, dots.Length);
		Assert.Contains(dots, d => d.transform.position == new Vector3(4, 10, 0));

		// A dot size below 0.5 still steps one unit: eleven dots per side.
		e = Enemy(m => { m.drawLine = false; m.drawCustomLine = true; m.drawLineDotted = true; m.dotSize = 0.25f; m.blackLine = Engine.Prefab("Line"); });
		Engine.Step(2);
		Assert.Equal(44, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Line(Clone)"));
	}
}
