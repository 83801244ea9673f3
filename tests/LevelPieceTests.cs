using UnityEngine;
using Xunit;

public class LevelPieceTests
{
	static PlayerScript Walker()
	{
		Scene.Start(3);
		Scene.Camera();
		Scene.Make("Ground", new Vector3(0, -5, 0), new Vector3(200, 2, 10), "Ground").AddComponent<BoxCollider>();
		PlayerScript p = Scene.Player(Vector3.zero);
		Engine.Run(0.3f);
		return p;
	}

	static GameObject Piece(string tag, Vector3 at)
	{
		GameObject g = Scene.Make(tag, at, new Vector3(2, 4, 4), tag);
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	[Fact]
	public void OpenGroundOpensOnce()
	{
		Walker();
		GameObject ground = Scene.Make("Floor", new Vector3(20, -5, 0), new Vector3(4, 2, 4));
		Scene.Add<OpenGroundScript>(Piece("OpenGround", new Vector3(6, -2, 0)), o => o.ground = ground);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(1);
		Assert.Equal(-7, ground.transform.position.y, 3);
	}
}
