/*
 * At Start, shifts the world position by change when UseTouchControls is 1, a different key from
 * the UseTouchInput key read by other scripts.
 */
using UnityEngine;

[System.Serializable]
public class MobilePositionChange : MonoBehaviour {

	public Vector3 change;

	public virtual void Start (){
		if (ShowTouchControls()) transform.position += change;
	}

	public virtual bool ShowTouchControls () {
		return PlayerPrefs.GetInt("UseTouchControls") == 1;
	}

}
