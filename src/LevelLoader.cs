using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoader : MonoBehaviour {

	/// <summary>
	/// Fades out, waits one second, then loads theLevel.
	/// </summary>
	public virtual IEnumerator LoadLevel(int theLevel)
	{
		
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(theLevel);
	}
}
