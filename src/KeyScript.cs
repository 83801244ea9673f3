using UnityEngine;

[System.Serializable]
public class KeyScript : MonoBehaviour {

	public GameObject door;
	public float moveTime = 0.5f;

	bool opened;

	/// <summary>
	/// Slides the door up by its own height, once only; opened blocks repeat calls.
	/// </summary>
	public virtual void OpenDoor () {
		if (!door) return;
		if (opened) return;
		
		iTween.MoveBy(door, iTween.Hash("y", door.transform.localScale.y, "easeType", iTween.EaseType.linear, "time", moveTime, "islocal", true));
		opened = true;
	}

}
