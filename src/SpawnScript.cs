/*
 * Closes a door once by sliding it down its own local y scale over moveTime; closed blocks repeat
 * calls, and DestroyObject is the empty completion callback.
 */
using UnityEngine;

[System.Serializable]
public class SpawnScript : MonoBehaviour {

	
	public GameObject door;
	public float moveTime = 0.5f;
	public AudioClip closeSound;

	bool closed;

	public virtual void CloseDoor () {
		if (!door) return;
		if (closed) return;
		
		iTween.MoveBy(door, iTween.Hash("y", -door.transform.localScale.y, "easeType", iTween.EaseType.linear, "time", moveTime, "islocal", true, "oncomplete", "DestroyObject", "oncompletetarget", gameObject));
		closed = true;
	}

	public virtual void DestroyObject (){}

}
