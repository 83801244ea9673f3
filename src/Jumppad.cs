/*
 * Holds one jump speed, which GetJumpSpeed hands back unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Jumppad : MonoBehaviour {

	public float jumpSpeed;
	
	public virtual float GetJumpSpeed (){
		return jumpSpeed;
	}

}
