using UnityEngine;

[System.Serializable]
public class OpenGroundScript : MonoBehaviour {

	public GameObject ground;
	public float moveTime = 0.5f;

	bool opened;

	/// <summary>
	/// Slides the ground piece down by its own height, once only; opened blocks repeat calls.
	/// </summary>
	public virtual void OpenGround () {
		if (!ground) return;
		if (opened) return;
		
		iTween.MoveBy(ground, iTween.Hash("y", -ground.transform.localScale.y, "easeType", iTween.EaseType.linear, "time", moveTime, "islocal", true));
		opened = true;
	}

}
