/*
 * At Start, begins an endless ping-pong tween of X and Y scale between the current size and newPos
 * times it, for example from 1 to 1.2.
 */
using System;
using UnityEngine;

[Serializable]
public class Pulsing : MonoBehaviour {
public float speed = 2f;
public float newPos = 1.2f;

public virtual void Start()
{
	StartPulsing();
}

public virtual void StartPulsing()
{
	iTween.ScaleTo(gameObject, iTween.Hash("x", (gameObject.transform.localScale.x * newPos), "y", (gameObject.transform.localScale.y * newPos), "easeType", iTween.EaseType.linear, "speed", speed, "looptype", "pingpong"));
}
}
