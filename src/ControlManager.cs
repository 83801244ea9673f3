/*
 * Lets the player drag three on-screen arrow controls by touch. Each frame CheckTexture walks
 * every touch; a touch over an arrow moves that arrow to the touch's screen position and sends it
 * "SavePosition". The lastArrow field locks dragging to one arrow until no finger is down, and
 * Update clears it only after CheckTexture has run. FindGUIControls must run before the first
 * CheckTexture, which Start ensures, or the arrow fields stay null.
 */
using UnityEngine;

[System.Serializable]
public class ControlManager : MonoBehaviour {

	private GUITexture leftArrow;
	private GUITexture rightArrow;
	private GUITexture upArrow;
	/// <summary>
	/// Arrow currently being dragged; LastArrow.no means any arrow may be grabbed.
	/// </summary>
	private LastArrow lastArrow;

	public void Start () {
		lastArrow = LastArrow.no;
		FindGUIControls();
	}

	public void FindGUIControls () {
		// FindWithTag returns null when no active object has the tag, so reading guiTexture then
		// throws.
		leftArrow = GameObject.FindWithTag("ArrowLeft").guiTexture;
		rightArrow = GameObject.FindWithTag("ArrowRight").guiTexture;
		upArrow = GameObject.FindWithTag("ArrowUp").guiTexture;
	}

	public void Update () {
		CheckTexture();
		if(Input.touchCount == 0) {
			lastArrow = LastArrow.no;
		}
	}

	public void CheckTexture () {
		// check if user touchs an arrow
		float x;
		float z;
		foreach(Touch touch in Input.touches) {
			// Divides by screen size to get viewport coordinates from 0 to 1, the space GUITexture
			// positions use: a touch at x=480 on a 960-pixel screen gives 0.5.
			x = touch.position.x / Screen.width;
			z = touch.position.y / Screen.height;
			Vector3 position;
		
			// The else-if chain moves at most one arrow per touch, checked left, right, then up,
			// and only if nothing is held or this arrow is already held.
			if(leftArrow.HitTest(touch.position) && (this.lastArrow == LastArrow.left || this.lastArrow == LastArrow.no)) {
				this.lastArrow = LastArrow.left;
				position = leftArrow.gameObject.transform.position;
				position.x = x;
				leftArrow.gameObject.transform.position = position;
				position = leftArrow.gameObject.transform.position;
				position.y = z;
				leftArrow.gameObject.transform.position = position;
				// SendMessage here requires a receiver, so the arrow object needs a SavePosition
				// method or Unity logs an error.
				leftArrow.gameObject.SendMessage("SavePosition");
			} else if(rightArrow.HitTest(touch.position) && (this.lastArrow == LastArrow.right || this.lastArrow == LastArrow.no)) {
				this.lastArrow = LastArrow.right;
				position = rightArrow.gameObject.transform.position;
				position.x = x;
				rightArrow.gameObject.transform.position = position;
				position = rightArrow.gameObject.transform.position;
				position.y = z;
				rightArrow.gameObject.transform.position = position;
				rightArrow.gameObject.SendMessage("SavePosition");
			} else if(upArrow.HitTest(touch.position) && (this.lastArrow == LastArrow.up || this.lastArrow == LastArrow.no)) {
				this.lastArrow = LastArrow.up;
				position = upArrow.gameObject.transform.position;
				position.x = x;
				upArrow.gameObject.transform.position = position;
				position = upArrow.gameObject.transform.position;
				position.y = z;
				upArrow.gameObject.transform.position = position;
				upArrow.gameObject.SendMessage("SavePosition");
			}
		}
	}
}
