/*
 * When the player enters this trigger, waits delay seconds, sends "fadeOut" to the main camera's
 * GameObject, waits 2.5 more seconds, then loads the scene named "Statistics".
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EndScript : MonoBehaviour {
public GameObject[] top;
public GameObject[] down;
public GameObject[] left;
public GameObject[] right;
public float moveSpeed = 1;
public float delay = 2;

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
		StartCoroutine(LoadNextLevel());
}

public virtual void MovePlayer(GameObject player)
{
	// Tweens the given object to the origin in x and y over delay seconds with linear easing.
	iTween.MoveTo(player, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.linear, "time", delay));
}

public virtual IEnumerator LoadNextLevel()
{
	yield return new WaitForSeconds(delay);
	var cameraScript = Camera.main.transform;
	// SendMessage with default options logs an error if nothing on the camera handles fadeOut.
	cameraScript.SendMessage("fadeOut");
	yield return new WaitForSeconds(2.5f);
	Application.LoadLevel("Statistics");
}
}
