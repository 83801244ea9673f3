/*
 * In Awake, removes this object's AspectUtility component, its GradientBackground component, or
 * both when the matching flag is set, and skips any that are absent.
 */
using System;
using UnityEngine;

[Serializable]
public class ScriptDestroyer : MonoBehaviour {
public bool gradientScript;
public bool cameraScript;

public virtual void Awake()
{
	if(cameraScript)
	{
		var script = gameObject.GetComponent(typeof(AspectUtility)) as AspectUtility;
		if(script != null)
			Destroy(script);
	}
	if(gradientScript)
	{
		var script = gameObject.GetComponent(typeof(GradientBackground)) as GradientBackground;
		if(script != null)
			Destroy(script);
	}
}
}
