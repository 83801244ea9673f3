/*
 * Turns the assigned material green when any collider enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class MaterialChanger : MonoBehaviour {
public Material mat;

public virtual void OnTriggerEnter(Collider other)
{
	mat.color = Color.green;
}
}
