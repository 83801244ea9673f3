/*
 * Turns a collider entering this trigger into a menu action. The flags are checked in order: new
 * game, load game, overwrite game, then the create flags and a level jump. Each route ends by
 * sending LoadLevel to the object tagged Controller. A Mode of 1 or 2 marks a game in progress,
 * and Level holds the level to resume.
 */
using UnityEngine;

[System.Serializable]
public class MenuTrigger : MonoBehaviour {

	public int nextLevel;
	public bool isLeftTrigger;
	public DynamicMenu menuScript;

	public bool newGameButton;
	public bool loadGameButton;
	public bool overrideGameButton;
	public bool createNewClassicGameButton;
	public bool createNewNormalGameButton;
	
	public virtual void OnTriggerEnter (Collider other){
		if (newGameButton){
			// With a game in progress, new game goes to level 1; otherwise it goes to level 2.
			if (IsSavedGame()) LoadLevel(1);
			else LoadLevel(2);
		}
		else if (loadGameButton){
			LoadGame();
		}
		else if (overrideGameButton){
			DeleteGame();
		}
		else{
			// The create methods request level 3, and the jump below still sends its own request;
			// a nextLevel of 0 takes the level from menuScript's left or right side.
			if (createNewClassicGameButton) CreateNewClassicGame();
			if (createNewNormalGameButton) CreateNewNormalGame();
			
			if (nextLevel == 0){
				if (isLeftTrigger){
					LoadLevel(menuScript.GetLeftLevel());
				}
				else{
					LoadLevel(menuScript.GetRightLevel());
				}
			}
			else{
				LoadLevel(nextLevel);
			}
		}
	}
	
	public virtual bool IsSavedGame () {
		return PlayerPrefs.GetInt("Mode") == 1 || PlayerPrefs.GetInt("Mode") == 2;
	}
	
	public virtual void LoadGame () {
		print("Loading: " + PlayerPrefs.GetInt("Level"));
		// Without a saved mode, this starts a new classic game instead.
		if (IsSavedGame()) LoadLevel(PlayerPrefs.GetInt("Level"));
		else CreateNewClassicGame();
	}
	
	public virtual void DeleteGame () {
		print("Delete game");
		// Clears every preference, including the first-run defaults and input flags, not only the
		// save.
		PlayerPrefs.DeleteAll();
		LoadLevel(2);
	}
	
	public virtual void CreateNewClassicGame () {
		print("Create new classic game");
		SaveInitPrefs();
		PlayerPrefs.SetInt("Mode", 1);
		LoadLevel(3);
	}
	
	public virtual void CreateNewNormalGame () {
		print("Create new normal game");
		SaveInitPrefs();
		PlayerPrefs.SetInt("Mode", 2);
		LoadLevel(3);
	}
	
	public virtual void SaveInitPrefs () {
		// Starts from empty prefs, records Time.time as the start time, and begins at level 3 with
		// 10 lives and 0 deaths.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("Time", Time.time);
		PlayerPrefs.SetFloat("Seconds", 0f);
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Deaths", 0);
		PlayerPrefs.SetInt("Lives", 10);
	}
	
	public virtual void LoadLevel (int theLevel) {
		// Needs an object tagged Controller that has a LoadLevel(int) receiver.
		var controller = GameObject.FindWithTag("Controller");
		controller.SendMessage("LoadLevel", theLevel);
	}

}
