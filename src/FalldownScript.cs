using UnityEngine;

[System.Serializable]
public class FalldownScript : MonoBehaviour {

	public float delay = 0.5f;
	public float fallDistance = 100;
	public float fallTime = 2;

	bool falling;

	/// <summary>
	/// Once only, the platform falls fallDistance over fallTime after delay.
	/// </summary>
	public virtual void StartFall () {
		if (falling) return;
		
		iTween.MoveBy(gameObject, iTween.Hash("y", -fallDistance, "easeType", iTween.EaseType.linear, "time", fallTime, "delay", delay));
		falling = true;
	}

}
