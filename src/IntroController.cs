/*
 * Serializable settings: whether an intro is used and its time, defaulting to 3.
 */
using UnityEngine;
using System;

[System.Serializable]
public class IntroController {
	public Boolean useIntro;
	public float introTime = 3f;
}
