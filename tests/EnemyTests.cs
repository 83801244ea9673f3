/*
 * Exercises enemy and hazard components in scene 3 by building objects in code, advancing time
 * with Engine.Step or Engine.Run, then asserting positions, renderer states, tags and played
 * sounds. Sounds and Bullet build the shared fixtures: an audio source whose played list records
 * clip names, and a bullet whose trigger child carries the BulletScript. Turret tests set fields
 * on a prefab before instantiating it, so the component sees those values when it starts. Objects
 * made during play are found as "(Clone)" names among untagged objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// The controller object carries the AudioController tag and three clips; tests compare the
	/// returned source's played list by clip name, in the order the clips were played.
	/// </summary>
	static AudioSource Sounds()
	{
		GameObject g = new GameObject("Audio") { tag = "AudioController" };
		AudioSource a = g.AddComponent<AudioSource>();
		Scene.Add<AudioController>(g, c => c.clips = new[] { Scene.Clip("shoot"), Scene.Clip("end"), Scene.Clip("change") });
		return a;
	}

	/// <summary>
	/// The script, trigger collider and Rigidbody sit on the child "Hit", so contacts happen on the
	/// child while the tests read the parent's position; each impact leaves an "Emitter(Clone)"
	/// that the tests count.
	/// </summary>
	static GameObject Bullet(string name)
	{
		GameObject b = new GameObject(name), hit = new GameObject("Hit");
		hit.transform.parent = b.transform;
		hit.AddComponent<BoxCollider>().isTrigger = true;
		hit.AddComponent<Rigidbody>();
		GameObject emitter = Engine.Prefab("Emitter");
		emitter.AddComponent<ParticleEmitter>();
		Scene.Add<BulletScript>(hit, s => { s.useOnTrigger = true; s.destroyEmitter = emitter; });
		return b;
	}

	[Fact]
	public void J14_TurretsAndBullets()
	{
		Scene.Start(3);
		AudioSource sounds = Sounds();
		GameObject first = Bullet("First"), second = Bullet("Second");
		Scene.Make("Wall", new Vector3(20, 0, 0), new Vector3(1, 10, 10), "Wall").AddComponent<BoxCollider>();
		Scene.Make("Enemy", new Vector3(10, 0, 0), new Vector3(1, 10, 10), "Enemy").AddComponent<BoxCollider>();
		GameObject turret = Engine.Prefab("Turret");
		// Two bullets and a one-second delay; the second bullet must stay at x 0 until the first
		// is unavailable.
		Scene.Add<ShootingEnemy>(turret, s => { s.bullets = new[] { first, second }; s.delay = 1; });
		Object.Instantiate(turret, new Vector3(0, 0, 0), Quaternion.identity);
		Engine.Step();
		// A shot flies along x, through the listed tags, and stops at the wall.
		Engine.Run(0.3f);
		// After 0.3 s the first shot is past the enemy at x 10, so an Enemy-tagged collider does
		// not stop it.
		Assert.InRange(first.transform.position.x, 11, 13);
		Assert.Equal(0, second.transform.position.x);
		Engine.Run(0.3f);
		float x = first.transform.position.x;
		Assert.InRange(x, 19, 19.7f);
		// After the wall hit, the bullet is held at z -5000 and x stays where it stopped, short of
		// the wall at x 20.
		Assert.Equal(-5000, first.transform.position.z);
		// The impact effect sits half the offset further along the shot; the end sound plays.
		Assert.Equal(x + 0.75f, GameObject.FindGameObjectsWithTag("Untagged").Single(g => g.name == "Emitter(Clone)").transform.position.x, 3);
		Assert.Equal(new[] { "shoot", "end" }, sounds.played.Select(c => c.name));
		Engine.Run(0.2f);
		// The held bullet no longer moves.
		Assert.Equal(x, first.transform.position.x);
		// The parked bullet is used again for the next shot.
		Engine.Run(0.4f);
		// At about 1.2 s the next shot reuses the first bullet again, so the second is still
		// unused.
		Assert.InRange(first.transform.position.x, 0.1f, 10);
		Assert.Equal(0, second.transform.position.x);
	}

	[Fact]
	public void FollowTurretAimsAndBulletsSpin()
	{
		Scene.Start(3);
		Scene.Make("Player", new Vector3(0, 10, 0), Vector3.one, "Player");
		GameObject bullet = Bullet("Bullet");
		Scene.Add<BulletRotation>(bullet, r => r.rotation = 90);
		GameObject turret = Engine.Prefab("Turret");
		Scene.Add<FollowShoot>(turret, f => { f.bullets = new[] { bullet }; f.startDelay = 0.5f; });
		// Instantiate returns Object, so the clone is cast to reach its transform.
		GameObject t = (GameObject)Object.Instantiate(turret, new Vector3(0, 0, 0), Quaternion.identity);
		// Checked straight after instantiation, before any step, so the bullet is set to z -500
		// when the turret is created.
		Assert.Equal(-500, bullet.transform.position.z);
		Engine.Run(0.3f);
		// Before the 0.5 s start delay ends, the turret already turns its local x axis toward the
		// player straight above it.
		Assert.Equal(Vector3.up, t.transform.TransformDirection(Vector3.right));
		// The shot flies toward the player while the bullet spins about z.
		Engine.Run(0.5f);
		Assert.Equal(0, bullet.transform.position.x, 3);
		// By 0.8 s the bullet is near the player at y 10 and back at z 0.
		Assert.InRange(bullet.transform.position.y, 8, 12);
		Assert.Equal(0, bullet.transform.position.z);
		// A rotation of 90 has turned the bullet 20 to 35 degrees off its start direction within
		// this window.
		Assert.InRange(Vector3.Angle(Vector3.up, bullet.transform.TransformDirection(Vector3.right)), 20, 35);
	}

	[Fact]
	public void FollowTurretFiresAgainAfterItsBulletParks()
	{
		// The delay is shorter than the flight, so a shot first finds its one bullet in flight.
		Scene.Start(3);
		Scene.Make("Player", new Vector3(0, 20, 0), Vector3.one, "Player");
		Scene.Make("Wall", new Vector3(0, 8, 0), new Vector3(10, 1, 10), "Wall").AddComponent<BoxCollider>();
		GameObject bullet = Bullet("Bullet");
		GameObject turret = Engine.Prefab("Turret");
		// With a 0.05 s delay but only one bullet, 3 to 6 impacts in one second show the turret
		// waits for the bullet to hit the wall and park rather than firing every delay.
		Scene.Add<FollowShoot>(turret, f => { f.bullets = new[] { bullet }; f.delay = 0.05f; });
		Object.Instantiate(turret, Vector3.zero, Quaternion.identity);
		Engine.Run(1);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Emitter(Clone)"), 3, 6);
	}

	[Fact]
	public void J15_LaserEnemy()
	{
		Scene.Start(3);
		GameObject line = Engine.Prefab("Beam");
		line.AddComponent<Renderer>();
		// The fire material is a copy of the load material, so the two are different objects and
		// the tuple checks can tell them apart.
		Material load = new Material(line.renderer.material) { color = Color.blue }, fire = new Material(load) { color = Color.red };
		GameObject end = Scene.Make("End", new Vector3(8, 0, 0), Vector3.one);
		Scene.Add<LaserEnemy>(new GameObject("Laser"), l => { l.endObject = end; l.line = line; l.loadMaterial = load; l.activeMaterial = fire; l.loadingDelay = 1; l.fireDelay = 1; l.inactiveDelay = 1; });
		Engine.Step();
		GameObject beam = GameObject.FindGameObjectsWithTag("Untagged").Single(g => g.name == "Beam(Clone)");
		// The beam is centred between the laser at the origin and the end at x 8, at x 4 and z 5,
		// and scaled to the full length of 8.
		Assert.Equal(new Vector3(4, 0, 5), beam.transform.position);
		Assert.Equal(8, beam.transform.localScale.x);
		Assert.False(beam.renderer.enabled);
		// Each phase lasts 1 s: at 1.1 s loading, visible with the load material; at 2.1 s firing,
		// tagged Enemy; at 3.1 s hidden and untagged again.
		Engine.Run(1.1f);
		Assert.Equal((true, load, "Untagged"), (beam.renderer.enabled, beam.renderer.material, beam.tag));
		Engine.Run(1);
		Assert.Equal((fire, "Enemy"), (beam.renderer.material, beam.tag));
		Engine.Run(1);
		Assert.Equal((false, "Untagged"), (beam.renderer.enabled, beam.tag));
	}

	[Fact]
	public void J16_ChangingGrounds()
	{
		Scene.Start(3);
		AudioSource sounds = Sounds();
		ChangingGround Ground()
		{
			GameObject g = new GameObject("Ground");
			g.AddComponent<Renderer>();
			g.AddComponent<BoxCollider>();
			return g.AddComponent<ChangingGround>();
		}
		ChangingGround a = Ground(), b = Ground();
		Scene.Add<ChangingGroundController>(new GameObject("Controller"), c => { c.first = new[] { a }; c.second = new[] { b }; c.delay = 0.5f; c.hiddenTime = 1; });
		// A ground counts as shown only when both its renderer and its collider are enabled.
		bool[] Shown() => new[] { a.renderer.enabled && a.collider.enabled, b.renderer.enabled && b.collider.enabled };
		// With delay 0.5 and hiddenTime 1: at 0.3 s both shown, at 0.8 s the first set hidden, at
		// 1.8 s both back, at 2.3 s the second set hidden.
		Engine.Run(0.3f);
		Assert.Equal(new[] { true, true }, Shown());
		Engine.Run(0.5f);
		Assert.Equal(new[] { false, true }, Shown());
		Engine.Run(1);
		Assert.Equal(new[] { true, true }, Shown());
		Engine.Run(0.5f);
		Assert.Equal(new[] { true, false }, Shown());
		// Four "change" clips have played by 2.3 s.
		Assert.Equal(4, sounds.played.Count(c => c.name == "change"));
	}

	[Fact]
	public void J17_SawsMoversAndSpawnedPieces()
	{
		Scene.Start(3);
		Transform saw = Scene.Add<SwiningSaw>(new GameObject("Saw"), s => s.rotation = 90).transform;
		Transform blade = new GameObject("Blade").AddComponent<BuzzSawBladeRotator>().transform;
		GameObject pulse = new GameObject("Pulse");
		Scene.Add<Pulsing>(pulse, p => p.speed = 1);
		GameObject player = Scene.Make("Player", new Vector3(3, 0, 0), Vector3.one, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		GameObject hint = new GameObject("Hint");
		Scene.Add<TutorialScript>(hint, t => t.lifeTime = 1);
		GameObject enemy = new GameObject("Dropper");
		GameObject trigger = Scene.Make("Trigger", new Vector3(10, 0, 0), Vector3.one);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		Scene.Add<TriggerScript>(trigger, t => { t.enemy = enemy; t.targetY = -5; });
		GameObject deep = Engine.Prefab("Deep");
		Scene.Add<EnemyTrigger>(Scene.Make("Zone", new Vector3(0, 5, 0), new Vector3(2, 2, 1)), e => e.enemyTrigger = deep);
		GameObject shadow = Engine.Prefab("Shadow");
		Scene.Add<DrawShadowEffect>(Scene.Make("Block", new Vector3(0, 0, 0), new Vector3(20, 4, 2)), d => { d.obj = shadow; d.useBlock = true; d.top = true; d.et = 0.5f; });
		Transform mover = new GameObject("Mover").AddComponent<EnemyScript>().transform;
		Engine.Run(0.5f);
		// The mover is halfway through its 10-unit swing.
		Assert.InRange(mover.position.x, 3, 7);
		// The saw, set to a rotation of 90, has turned about 45 degrees after 0.5 s.
		Assert.InRange(Vector3.Angle(Vector3.up, saw.TransformDirection(Vector3.right)), 44, 48);
		Assert.InRange(Vector3.Angle(Vector3.up, blade.TransformDirection(Vector3.up)), 55, 65);
		Assert.InRange(pulse.transform.localScale.x, 1.05f, 1.15f);
		Assert.Equal(3, hint.transform.position.x);
		GameObject[] made = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name.EndsWith("(Clone)")).ToArray();
		// The spawned piece is scaled relative to the zone's 2 × 2 × 1 size.
		Assert.Equal(new Vector3(2, 2, 101), made.Single(g => g.name == "Deep(Clone)").transform.lossyScale);
		Assert.Equal(new[] { new Vector3(21, 5, 1), new Vector3(2.5f, 1, 1) }, made.Where(g => g.name == "Shadow(Clone)").Select(g => g.transform.localScale));
		// Last() depends on the order FindGameObjectsWithTag returns; the final clone sits at y
		// 3.25.
		Assert.Equal(3.25f, made.Last().transform.position.y);

		// The hint slides away after its life time; the enemy drops once when the trigger is touched.
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Run(1.1f);
		Assert.True(hint.transform.position.x > 100);
		Assert.Equal(-5, enemy.transform.position.y, 3);
		// Stepping out and back in gives a second trigger entry; the enemy stays at -5, so it
		// drops only once.
		player.transform.position = Vector3.zero;
		Engine.Step();
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Run(1.1f);
		Assert.Equal(-5, enemy.transform.position.y, 3);
	}

	[Fact]
	public void StagePiecesMakeEdgeTriggersAndBreak()
	{
		Scene.Start(3);
		// The piece is 10 × 2 × 4 at y -5, so its top face is at y -4.
		GameObject piece = Scene.Make("Piece", new Vector3(0, -5, 0), new Vector3(10, 2, 4), "Ground");
		piece.AddComponent<Renderer>();
		piece.AddComponent<BoxCollider>();
		Scene.Add<StageDetails>(piece, s => { s.isGround = s.isLeftWall = true; s.destroyable = true; s.destroyCount = 1; s.destroyTimer = 1; });
		Engine.Step();
		Transform[] clones = Enumerable.Range(0, piece.transform.childCount).Select(piece.transform.GetChild).ToArray();
		// The children follow the flags set: one CloneG for isGround, then one CloneL for
		// isLeftWall.
		Assert.Equal(new[] { "CloneG", "CloneL" }, clones.Select(c => c.tag));
		Assert.Equal(new Vector3(0, -4.7f, 0), clones[0].position);
		// The clones are hidden triggers with no children of their own, so cloning does not copy
		// the piece's clones recursively.
		Assert.True(clones.All(c => c.collider.isTrigger && !c.renderer.enabled && c.childCount == 0));
		// A unit body at y -3.5 has its bottom at y -4, touching the top of the piece.
		GameObject body = Scene.Make("Body", new Vector3(0, -3.5f, 0), Vector3.one);
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		// With destroyTimer 1 the piece is still there at 0.9 s and gone by 1.1 s.
		Engine.Run(0.9f);
		Assert.True(piece);
		Engine.Run(0.2f);
		Assert.False(piece);
	}
}
