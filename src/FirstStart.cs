/*
 * Caps the frame rate at 60, restores the stored audio volume once initial values exist, and
 * creates the sceneOpener prefab only when no Scene Opener object is present, so later loads skip
 * it.
 */
using UnityEngine;

[System.Serializable]
public class FirstStart : MonoBehaviour {
	public bool createSceneOpener = false;
	public GameObject sceneOpener;
	
	public bool lockFrames = true;
	
	public virtual void Awake () {
		if(lockFrames) Application.targetFrameRate = 60;// Must be 60 for ios 
	}
	
	public virtual void Start () {
	
		// AudioVolume is read as an int, so only whole values such as 0 or 1 reach the listener.
		if(PlayerPrefs.GetInt("InitValues") == 1) AudioListener.volume = PlayerPrefs.GetInt("AudioVolume");
			
		if(createSceneOpener && sceneOpener != null && GetSceneOpenerCount() == 0) Instantiate(sceneOpener, Vector3.zero, Quaternion.identity);
	}
	
	public virtual int GetSceneOpenerCount ()
	{
		return GameObject.FindGameObjectsWithTag("Scene Opener").Length;
	}
}
