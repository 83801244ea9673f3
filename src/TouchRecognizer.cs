/*
 * Each frame, when the first touch begins, raycasts from the main camera through it and sends
 * OnMouseDown to the hit collider, with no receiver required.
 */
using UnityEngine;

[System.Serializable]
public class TouchRecognizer : MonoBehaviour {
	public void Update () {
		// Code for OnMouseDown on touch devices.
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit)) {
				    hit.collider.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
