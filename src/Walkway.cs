/*
 * Scrolls the main texture sideways at moveSpeed/10 units per second, recomputed from Time.time;
 * for example, moveSpeed 5 gives an offset of 1.5 at 3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Walkway : MonoBehaviour {

	public float moveSpeed;
	
	 
	public virtual void  FixedUpdate (){
		var newSpeed = Time.time * (moveSpeed / 10);
		renderer.material.mainTextureOffset = new Vector2(newSpeed,0);
	}

	 
	public virtual bool  MoveRight (){
		return moveSpeed > 0;
	}

	 
	public virtual float  GetMoveSpeed (){
		return moveSpeed;
	}

}
