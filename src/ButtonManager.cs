/*
 * Moves a highlight through the buttons array with the keyboard or a controller, and presses the
 * highlighted button on Enter, keypad Enter or joystick button 0. Vertical input, and horizontal
 * input when enabled, steps currentIndex with wraparound. Each Update switches between controller
 * mode (cursor hidden) and mouse mode, and writes the mode to ControllerActive so the next scene's
 * manager starts the same way. In mouse mode, currentIndex follows the button that reports itself
 * selected. Each step runs as a coroutine that clears canMove for 0.25 seconds, so a held axis
 * advances once per quarter second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ButtonManager : MonoBehaviour {

	public Button[] buttons;
	public int currentIndex;

	public bool checkForEmptyObjects;
	public bool checkForPopupWindow;
	public bool useLeftRightArrows;
	/// <summary>
	/// Cleared by a step coroutine for 0.25 seconds; while it is false, Update still handles Enter
	/// but ignores axis input.
	/// </summary>
	bool canMove;

	bool isActive;

	/// <summary>
	/// Lowest index that wraparound returns to; it becomes 1 once checkForEmptyObjects finds any
	/// null entry, wherever that entry sits.
	/// </summary>
	int firstIndex;

	/// <summary>
	/// Set in Start when controller mode was stored; the first Update on desktop then highlights
	/// buttons[currentIndex] once.
	/// </summary>
	bool buttonSelected;

	bool mobile;

	public ButtonManager() {
		canMove = true;
	}

	public virtual void Start () {
		if (PlayerPrefs.GetInt("ControllerActive") == 1) isActive = true;
		else isActive = false;
		
		mobile = IsMobile();
		
		if (isActive) buttonSelected = true;
	}

	public virtual void Update () {
		// The scan stops once firstIndex is 1, and a null entry also moves currentIndex to 1 so
		// the highlight never starts on slot 0.
		if (checkForEmptyObjects && firstIndex != 1){
			foreach (var button in buttons){
				if (!button){
					firstIndex = 1;
					currentIndex = 1;
				}
			}
		}
		
		// With touch input, only the empty-entry check above runs.
		if (mobile) return;
		
		if (Input.GetKeyDown (KeyCode.KeypadEnter) || (Input.GetKeyDown("return")) || (Input.GetKeyDown(KeyCode.Joystick1Button0))){
			if (isActive) {
				Button activeButton = buttons[currentIndex];
				activeButton.SelectButton();
			}
		}
		
		if (!canMove) return;
		
		// Up moves to a lower index and down to a higher one.
		if (Input.GetAxis ("Vertical") >= 0.25f){
			StartCoroutine(ChangeSelectionUp());
		}
		else if (Input.GetAxis ("Vertical") <= -0.25f){
			StartCoroutine(ChangeSelectionDown());
		}
		
		// Right maps to the down step and left to the up step.
		if (useLeftRightArrows){
			if (Input.GetAxis ("Horizontal") >= 0.25f){
				StartCoroutine(ChangeSelectionDown());
			}
			else if (Input.GetAxis ("Horizontal") <= -0.25f){
				StartCoroutine(ChangeSelectionUp());
			}
		}
		
		// Any mouse movement leaves controller mode and clears highlights; the next axis step
		// enters controller mode again.
		if (isActive){
			if (Input.GetAxis ("Mouse X") != 0 || Input.GetAxis ("Mouse Y") != 0){
				isActive = false;
				DisableHighlight();
			}
		}
		
		if (isActive) {
			PlayerPrefs.SetInt("ControllerActive", 1);
			Screen.showCursor = false;
		}
		else {
			PlayerPrefs.SetInt("ControllerActive", 0);
			Screen.showCursor = true;
		}
		
		
		if (Screen.showCursor) CheckForMouseIndex();
		
		
		// One-shot highlight requested by Start.
		if (buttonSelected) {
			buttonSelected = false;
			SetButtonActive();
		}
	}

	public virtual IEnumerator ChangeSelectionUp () {
		// No step happens while any object tagged PopupWindow exists.
		if (checkForPopupWindow && GetPopupObject()) yield break;
		
		// Coming from mouse mode, all highlights are cleared first so that only the newly chosen
		// button shows.
		if (!isActive) DisableHighlight();
		isActive = true;
		
		Button inactiveButton = buttons[currentIndex];
		// The current button can refuse to give up focus; then the index stays and canMove is left
		// set.
		var canChange = inactiveButton.SetInactive();
		if (!canChange) yield break;
		currentIndex --;
		// Example: with 4 buttons and firstIndex 1, going up from 1 gives 0, which is below 1, so
		// the index wraps to 3.
		if (currentIndex < firstIndex){
			currentIndex = buttons.Length - 1;
		}
		
		Button activeButton = buttons[currentIndex];
		activeButton.SetActive();
		
		canMove = false;
		yield return new WaitForSeconds(0.25f);
		canMove = true;
	}
	
	public virtual IEnumerator ChangeSelectionDown () {
		if (checkForPopupWindow && GetPopupObject()) yield break;
		
		if (!isActive) DisableHighlight();
		isActive = true;
		Button inactiveButton = buttons[currentIndex];
		var canChange = inactiveButton.SetInactive();
		if (!canChange) yield break;
		currentIndex ++;
		// Going down from the last index wraps to firstIndex, for example from 3 back to 1 when
		// slot 0 is empty.
		if (currentIndex >= buttons.Length){
			currentIndex = firstIndex;
		}
		
		Button activeButton = buttons[currentIndex];
		activeButton.SetActive();
		
		canMove = false;
		yield return new WaitForSeconds(0.25f);
		canMove = true;
		
	}

	public virtual void DisableHighlight () {
		foreach (var button in buttons){
			if (button) button.DisableHighlight();
		}
	}
	
	/// <summary>
	/// count follows array positions, null entries included, so the result indexes buttons
	/// directly; if no button is selected, currentIndex keeps its value.
	/// </summary>
	public virtual void CheckForMouseIndex() {
		int count = 0;
		foreach (var button in buttons){
			if (button && button.IsSelected()){
				currentIndex = count;
				break;
			}
			count ++;
		}
	}
	
	public virtual void SetButtonActive () {
		var activeButton = buttons[currentIndex];
		if (activeButton) activeButton.SetActive();
	}
	
	public virtual GameObject GetPopupObject () {
		return GameObject.FindGameObjectWithTag("PopupWindow");
	}
	public virtual bool IsMobile () {
		return PlayerPrefs.GetInt("UseTouchInput") == 1;
	}

}
