/*
 * Spins the object endlessly around the named axis with a linear, looping iTween rotation, but
 * only when rotate is set at start.
 */
using UnityEngine;

[System.Serializable]
public class BulletRotation : MonoBehaviour {
	
	public bool rotate = true;
	public float rotation = 125;
	public string rotationAxis = "z";
	
	public virtual void Start () {
		// rotation is passed as the iTween speed, not as an angle; each loop turns a full 360
		// degrees about rotationAxis.
		if(rotate)iTween.RotateBy(gameObject, iTween.Hash(rotationAxis, 360, "easetype", iTween.EaseType.linear, "speed", rotation, "looptype", "loop" ));
	}
}
