/*
 * Builds the credits text from the stored game name and version, scrolls it upward with iTween,
 * and leaves for the "More" scene on a touch or key press. Update tracks the renderer's
 * visibility: once the text has been seen and then leaves view, the tween is stopped.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreditsScript : MonoBehaviour {
	
	public int backLevel;
	public float moveSpeed = 2;
	/// <summary>
	/// Becomes true once the renderer is visible, so that leaving view afterwards can be detected.
	/// </summary>
	private bool checkRenderer = false;
	
	// Use this for initialization
	public virtual void Start () {
		
		TextMesh t = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		
		
		// GameName and CurrentVersion are read from PlayerPrefs, where DeviceSetter.SetName and
		// SetVersionKey write them.
		t.text = PlayerPrefs.GetString("GameName") + "\n";
		t.text += "\n\n";
		t.text += "A Game by Sam Example\n";
		t.text += "\n\n\n";
		t.text += "Special Thanks to:\n";
		t.text += "\n\n";
		t.text += "tunesmith (Chris Sample) for the Music\n";
		t.text += "\n \n";
		t.text += "Monotype Type Drawing Office - Alex Sample,\nJordan Sample for the font Geo_1\n";
		t.text += "\n \n";
		t.text += "Pat Example for the font Xolonium";
		t.text += "\n\n\n";
		t.text += "Used Game Engine:";
		t.text += "\n\n";
		t.text += "Unity 3D";
		t.text += "\n\n\n\n";
		t.text += "Version " + PlayerPrefs.GetString("CurrentVersion");
		
		// Moves 500 local units up at moveSpeed and names BackToMenu on this object as the
		// completion callback.
		iTween.MoveBy(gameObject, iTween.Hash("y", 500, "easeType", iTween.EaseType.linear,"speed", moveSpeed, "islocal", true,"oncomplete", "BackToMenu","oncompletetarget", gameObject));
	}
	
	public virtual void Update () {
		if(!checkRenderer && renderer.isVisible)
		{
			checkRenderer = true;
		}
		else if(checkRenderer && !renderer.isVisible)
		{
			iTween.Stop(gameObject);
			checkRenderer = false;
		}
		
		// Input.anyKeyDown also reports mouse buttons, so returning here keeps mouse clicks from
		// leaving the credits.
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2)) return;
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			StartCoroutine(BackToMenu());
		if (Input.anyKeyDown)
			StartCoroutine(BackToMenu());
	}
	
	public virtual IEnumerator BackToMenu () {
		// The main camera receives fadeOut, which FadeInOut defines; the one-second wait lets the
		// fade show before the More scene loads.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel("More");
	}
}
