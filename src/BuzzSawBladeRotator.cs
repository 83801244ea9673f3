/*
 * Spins the blade about its x axis at 125 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class BuzzSawBladeRotator : MonoBehaviour {
	public int speed = 10;
	
	public virtual void Update() {
		transform.Rotate(Vector3.right * 125 * Time.deltaTime);
	}
}
