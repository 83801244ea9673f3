using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	static GameObject Body(Vector3 at)
	{
		GameObject body = Scene.Make("Player", at, Vector3.one, "Player");
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		return body;
	}

	static GameObject Zone(float x, float width = 2)
	{
		GameObject g = Scene.Make("Zone", new Vector3(x, 0, 0), new Vector3(width, 2, 2));
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	[Fact]
	public void J18_TriggerEffects()
	{
		Scene.Start(3);
		Camera cam = Scene.Camera();
		GameObject body = Body(new Vector3(-20, 0, 0));
		GameObject grow = Zone(0), shrink = Zone(10), finish = Zone(20), colour = Zone(30), shift = Zone(40), paint = Zone(50), end = Zone(60);
		grow.AddComponent<SizeOnTrigger>().smaller = false;
		shrink.AddComponent<SizeOnTrigger>();
		GameObject child = new GameObject("Child");
		child.transform.parent = finish.transform;
		Scene.Add<FinishScript>(finish, f => { f.useSphere = true; f.obj = Engine.Prefab("Sphere"); });
		Scene.Add<ChangeColorTrigger>(colour, c => c.newColor = Color.red);
		Scene.Add<CameraTrigger>(shift, c => { c.cam = cam; c.newPosition = 10; });
		Material mat = new Material(colour.AddComponent<Renderer>().material);
		Scene.Add<MaterialChanger>(paint, m => m.mat = mat);
		Scene.Add<EndScript>(end, e => e.delay = 0.5f);
		void Visit(GameObject zone, float seconds = 0.6f)
		{
			body.transform.position = zone.transform.position;
			Engine.Run(seconds);
		}

		// Grow or shrink while the player is inside, and back on leaving.
		Visit(grow);
		Assert.Equal(new Vector3(4, 4, 2), grow.transform.localScale);
		Visit(shrink);
		Assert.Equal(new Vector3(2, 2, 2), grow.transform.localScale);
		Assert.Equal(new Vector3(0, 0, 2), shrink.transform.localScale);
		// The finish point lets its children go, doubles and makes one sphere behind it.
		Visit(finish);
		Assert.Null(child.transform.parent);
		Assert.Equal(new Vector3(4, 4, 2), finish.transform.localScale);
		Transform sphere = GameObject.FindGameObjectsWithTag("Untagged").Single(g => g.name == "Sphere(Clone)").transform;
		Assert.Equal(new Vector3(20, 0, 5), sphere.position);
		Visit(colour);
		Assert.Equal(Color.red, cam.backgroundColor);
		Visit(shift);
		Assert.Equal(10, cam.transform.position.x);
		Visit(paint);
		Assert.Equal(Color.green, mat.color);
		// The End fades out after its delay and loads Statistics 2.5 s later.
		Visit(end, 2.9f);
		Assert.Equal(3, Application.loadedLevel);
		// The sphere has grown to ten times its own size.
		Assert.Equal(new Vector3(10, 10, 1), sphere.localScale);
		Engine.Run(0.2f);
		Assert.Equal("Statistics", Application.loadedLevelName);
	}

	[Fact]
	public void J19_Camera()
	{
		Scene.Start(3);
		Camera cam = Scene.Camera();
		cam.transform.position = new Vector3(-3, 0, -10);
		GameObject body = Body(new Vector3(-5, 0, 0));
		Zone(0, 20).AddComponent<CameraController>();
		// Inside the zone the camera keeps its offset to the player along x; outside it stays.
		Engine.Step(2);
		body.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		Assert.Equal(new Vector3(7, 0, -10), cam.transform.position);
		body.transform.position = new Vector3(30, 0, 0);
		Engine.Step(2);
		Assert.Equal(7, cam.transform.position.x);
		// Following both axes, each keeps its own offset.
		Scene.Start(3);
		cam = Scene.Camera();
		cam.transform.position = new Vector3(-3, 4, -10);
		body = Body(new Vector3(-5, 0, 0));
		Scene.Add<CameraController>(Zone(0, 20), c => c.followAtY = true);
		Engine.Step(2);
		body.transform.position = new Vector3(5, 0.5f, 0);
		Engine.Step();
		Assert.Equal(new Vector3(7, 4.5f, -10), cam.transform.position);

		// With the mobile camera flag, the mobile axes and centring apply.
		Scene.Start(3);
		PlayerPrefs.SetInt("ChangeCamera", 1);
		cam = Scene.Camera();
		body = Body(new Vector3(0, -3, 0));
		Scene.Add<CameraController>(Zone(0, 20), c => { c.followAtYMobile = c.centerCameraMobile = true; });
		Engine.Step(2);
		body.transform.position = new Vector3(4, -1, 0);
		Engine.Step();
		Assert.Equal(new Vector3(4, -1, -10), cam.transform.position);

		// A device check without a listed device removes the zone.
		GameObject zone = Zone(50);
		Scene.Add<CameraController>(zone, c => { c.useDeviceCheck = true; c.deviceRecognizer = new[] { CustomTargetDevice.DeviceIphone }; });
		Engine.Step();
		Assert.False(zone);
	}

	[Fact]
	public void CameraStartsCentredAndByDevice()
	{
		Scene.Start(3);
		PlayerPrefs.SetInt("DeviceIpad", 1);
		Camera cam = Scene.Camera();
		Scene.Make("Player", new Vector3(10, 4, 0), Vector3.one, "Player");
		Scene.Add<CustomStartCamera>(new GameObject("Start"), c => { c.centerTargetAtLaunchAtY = true; c.yOffset = 2; });
		Engine.Step();
		Assert.Equal(new Vector3(0, 6, -10), cam.transform.position);
		Scene.Add<CustomStartCamera>(new GameObject("Start"), c =>
		{
			c.centerTargetAtLaunchAtX = true;
			c.xOffset = 2;
			c.deviceCameraStart = new[] { new DeviceCameraStart { targetDevice = CustomTargetDevice.DeviceIpad, xOffset = 5 }, new DeviceCameraStart { targetDevice = CustomTargetDevice.DeviceIphone, xOffset = 9 } };
		});
		Scene.Add<CameraDevice>(cam.gameObject, d => { d.changeDistance = true; d.cameraDeviceDif = new[] { new CameraDeviceDif { targetDevice = CustomTargetDevice.DeviceIpad, positionDif = 1, distanceDif = 2 } }; });
		Engine.Step();
		Assert.Equal(new Vector3(15, 5, -10), cam.transform.position);
		Assert.Equal(12, cam.orthographicSize);
	}

	static readonly Color A = new Color(1, 0, 0), B = new Color(0, 1, 0), C = new Color(0, 0, 1);

	static Camera Background(System.Action<RandomBackground> set)
	{
		Scene.Start(3);
		Camera cam = Scene.Camera();
		Scene.Add(cam.gameObject, set);
		return cam;
	}

	[Fact]
	public void J20_Backgrounds()
	{
		// Repeating: a new colour each delay, never the one shown; a colour flagged for a piece in the scene is refused.
		Camera cam = Background(r => { r.delay = 1; r.backgroundColors = new[] { new CustomColor { color = A, portal = true }, new CustomColor { color = B }, new CustomColor { color = C } }; });
		new GameObject("Portal") { tag = "Portal" };
		var seen = new System.Collections.Generic.List<Color>();
		Engine.Run(0.1f);
		for (int i = 0; i < 12; i++)
		{
			Engine.Run(1);
			seen.Add(cam.backgroundColor);
		}
		Assert.Equal(Enumerable.Range(0, 12).Select(i => seen[0] == B ? (i % 2 == 0 ? B : C) : (i % 2 == 0 ? C : B)), seen);

		// Indexed, at start only.
		cam = Background(r => { r.onlyAtStart = r.useIndex = true; r.hardIndex = 1; r.backgroundColors = new[] { new CustomColor { color = A }, new CustomColor { color = C } }; });
		Engine.Step();
		Assert.Equal(C, cam.backgroundColor);
		// Indexed and repeating: the one colour stays.
		cam = Background(r => { r.delay = 1; r.useIndex = true; r.hardIndex = 1; r.backgroundColors = new[] { new CustomColor { color = A }, new CustomColor { color = C } }; });
		Engine.Run(2.5f);
		Assert.Equal(C, cam.backgroundColor);

		// A mesh coloured red to green along u.
		GameObject mesh = new GameObject("Gradient");
		mesh.AddComponent<MeshFilter>().mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0.5f, 1) };
		mesh.AddComponent<GradientMaterial>();
		Engine.Step();
		Assert.Equal(new[] { Color.red, Color.green, new Color(0.5f, 0.5f, 0) }, mesh.GetComponent<MeshFilter>().mesh.colors);
	}

	[Fact]
	public void RandomBackgroundColourSources()
	{
		// At start the last stage's colour is never repeated.
		for (int i = 0; i < 5; i++)
		{
			Material last = new Material(new GameObject("Last").AddComponent<Renderer>().material) { color = A };
			Camera cam = Background(r => { r.onlyAtStart = true; r.lastColor = last; r.backgroundColors = new[] { new CustomColor { color = A }, new CustomColor { color = B } }; });
			Random.seed = i;
			Engine.Step();
			Assert.Equal(B, cam.backgroundColor);
		}
		// Indexed, the one colour is taken even when it was the last stage's.
		Material shown = new Material(new GameObject("Last").AddComponent<Renderer>().material) { color = C };
		Camera indexed = Background(r => { r.onlyAtStart = r.useIndex = true; r.hardIndex = 0; r.lastColor = shown; r.backgroundColors = new[] { new CustomColor { color = C } }; });
		Engine.Step();
		Assert.Equal(C, indexed.backgroundColor);

		// Random colours are never near black; by time, the colour follows the clock.
		Camera random = Background(r => { r.onlyAtStart = r.randomColor = true; });
		Engine.Step();
		Color c = random.backgroundColor;
		Assert.True(c.r > 75 / 255f || c.g > 75 / 255f || c.b > 75 / 255f);
		System.DateTime before = System.DateTime.Now;
		Camera clock = Background(r => { r.onlyAtStart = r.colorByTime = true; });
		Engine.Step();
		Color Expected(System.DateTime t) => new Color(t.Hour / 24f * t.Hour / 255f, t.Minute / 60f * t.Minute / 255f, t.Second / 60f * t.Second / 255f);
		Assert.True(clock.backgroundColor == Expected(before) || clock.backgroundColor == Expected(System.DateTime.Now));
	}
}
