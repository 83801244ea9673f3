/*
 * Swaps the world positions of two assigned buttons in Awake, by default only when UseTouchInput
 * is 1; with onlyMobile cleared, the swap happens everywhere.
 */
using UnityEngine;

[System.Serializable]
public class ButtonSwitcher : MonoBehaviour {

	public Transform firstButton;
	public Transform secondButton;
	
	public bool onlyMobile;
	
	public ButtonSwitcher (){
		onlyMobile = true;
	}
	
	public virtual void Awake () {
		if (!firstButton || !secondButton) return;
		if (onlyMobile && !IsMobile()) return;
		var temp = secondButton.position;
		secondButton.position = firstButton.position;
		firstButton.position = temp;
	}
	
	public virtual bool IsMobile () {
		return PlayerPrefs.GetInt("UseTouchInput") == 1;
	}

}
