/*
 * When any collider enters this trigger, shifts the assigned camera along X by newPosition, and
 * does nothing if no camera is set.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraTrigger : MonoBehaviour {
public Camera cam;
public bool moveAtX;
public bool moveAtY;
public float newPosition;

public virtual void OnTriggerEnter(Collider other)
{
	if(cam == null)
		return;
	var pos = cam.transform.position;
	pos.x = cam.transform.position.x + newPosition;
	cam.transform.position = pos;
}
}
