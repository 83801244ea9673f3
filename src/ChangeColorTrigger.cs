/*
 * Sets the main camera's background colour to newColor when the object tagged "Player" enters this
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeColorTrigger : MonoBehaviour {
public Color newColor;

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
	{
		var cam = Camera.main;
		cam.backgroundColor = newColor;
	}
}
}
