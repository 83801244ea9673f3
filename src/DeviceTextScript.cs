/*
 * Shows the instruction text for the current input type on a TextMesh, rechecked every frame from
 * PlayerPrefs. Touch controls take priority over an active controller, and a controller takes
 * priority over the keyboard. The tutorial texture is destroyed unless addTexture is set and touch
 * controls are shown.
 */
using UnityEngine;

[System.Serializable]
public class DeviceTextScript : MonoBehaviour {

	public string keyboardScript;
	public string controllerText;
	public string mobileText;
	public bool addTexture;
	public GameObject tutorialTexture;
	public bool gamecenterButton;

	
	private InputType inputType = InputType.Keyboard;
	
	// Update is called once per frame
	public virtual void Update () {
		
		DetectInputDevice();
		SetText();
	}
	
	public virtual void DetectInputDevice () {
		
		if(ShowTouchControls()) inputType = InputType.Mobile;
		else if(UseController()) inputType = InputType.Controller;
		else inputType = InputType.Keyboard;
	}
	
	
	public virtual void SetText () {
		// The TextMesh is looked up and its text replaced on every frame.
		TextMesh t = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		if(inputType == InputType.Keyboard) 		t.text = keyboardScript;
		else if(inputType == InputType.Controller) 	t.text = controllerText;
		else if(inputType == InputType.Mobile) 		t.text = mobileText;
		
		// Once destroyed, the texture does not come back even if touch controls are turned on
		// later.
		if(!addTexture || !ShowTouchControls()) Destroy(tutorialTexture);
	}
	
	public virtual bool UseController() {
		return (PlayerPrefs.GetInt("ControllerActive") == 1);
	}
	
	public virtual bool UseGamecenter() {
		return (PlayerPrefs.GetInt("DeviceUseGameCenter") == 1);
	}
	
	public virtual bool ShowTouchControls () {
		return (PlayerPrefs.GetInt("UseTouchControls") == 1);
	}
}
