/*
 * Holds the two captions, the title and the two level numbers for a two-choice menu;
 * MenuButtonScript reads the texts and MenuTrigger reads a level when its own nextLevel is 0.
 */
using UnityEngine;

[System.Serializable]
public class DynamicMenu : MonoBehaviour {

	public string leftButtonText;
	public int leftLevel;
	public string rightButtonText;
	public int rightLevel;
	public string titleText;

	public virtual string GetLeftButtonText () {
		return leftButtonText;
	}
	public virtual int GetLeftLevel () {
		return leftLevel;
	}
	public virtual string GetRightButtonText () {
		return rightButtonText;
	}
	public virtual int GetRightLevel () {
		return rightLevel;
	}
	public virtual string GetTitleText () {
		return titleText;
	}

}
