/*
 * Writes default PlayerPrefs on the first run and marks each load of its scene. The defaults are
 * guarded by the InitValues key and written once, while FromMenu and SetName are reset on every
 * Awake. Start reads the Game Center singleton when DeviceUseGameCenter is 1.
 */
using UnityEngine;

[System.Serializable]
public class InitValues : MonoBehaviour {
	
	public InitValues (){}

	public virtual void Awake () {
		// Later runs keep changed settings; after PlayerPrefs.DeleteAll, such as in MenuTrigger,
		// the defaults are written again.
		if (PlayerPrefs.GetInt("InitValues") != 1){
			PlayerPrefs.SetInt("AudioTyp", (int)AudioTyp.MusicAndEffects);
			PlayerPrefs.SetInt("GameCompleted", 0);
			PlayerPrefs.SetInt("InitValues", 1);
			
			//Buttons
			PlayerPrefs.SetFloat("ArrowLeftX", 0f);
			PlayerPrefs.SetFloat("ArrowLeftY", 0.1f);
			PlayerPrefs.SetFloat("ArrowLeftZ", 0f);
			PlayerPrefs.SetFloat("ArrowRightX", 0.2f);
			PlayerPrefs.SetFloat("ArrowRightY", 0.1f);
			PlayerPrefs.SetFloat("ArrowRightZ", 0f);
			PlayerPrefs.SetFloat("ArrowUpX", 0.9f);
			PlayerPrefs.SetFloat("ArrowUpY", 0.1f);
			PlayerPrefs.SetFloat("ArrowUpZ", 0f);
		}
		
		PlayerPrefs.SetInt("FromMenu", 1);
		
		
		PlayerPrefs.SetInt("SetName", 0);
	}

	public virtual void Start () {
		if (UseGamecenter()) GamecenterLogin();
	}
	
	public virtual void GamecenterLogin () {
		// Only reads GameCenterSingleton.Instance; the value is not used further.
		var gameCenter = GameCenterSingleton.Instance;	
	}

	public virtual bool UseGamecenter () {
		return PlayerPrefs.GetInt("DeviceUseGameCenter") == 1;
	}

}
