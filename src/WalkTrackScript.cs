/*
 * Shrinks its object linearly to 0.01 on each axis over scaleSpeed seconds, 1.5 by default, after
 * which iTween calls FinishedScaling, which destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class WalkTrackScript : MonoBehaviour {

	public float scaleSpeed;

	public WalkTrackScript (){
		scaleSpeed = 1.5f;
	}

	public virtual void Start (){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "z", 0.01f, "easeType", iTween.EaseType.linear, "time", scaleSpeed, "oncomplete", "FinishedScaling", "oncompletetarget", gameObject));
	}

	public virtual void FinishedScaling () {
		Destroy(gameObject);
	}

}
