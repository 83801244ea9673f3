/*
 * Keeps this object alive across scene loads by excluding it from destruction.
 */
using System;
using UnityEngine;

[Serializable]
public class SceneOpener : MonoBehaviour {
public virtual void Awake()
{
	DontDestroyOnLoad(transform.gameObject);
}
}
