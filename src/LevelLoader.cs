using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoader : MonoBehaviour {

	/// <summary>
	/// Only fades out and waits one second; theLevel is not used.
	/// </summary>
	public virtual IEnumerator LoadLevel(int theLevel)
	{
		
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
	}
}
