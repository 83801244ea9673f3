/*
 * Serializable holder pairing jump, land, finish and death AudioClips with one float each,
 * defaulting to 0.2 or 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SoundsController {
	public AudioClip jumpSound;
	public float jumpSoundValue = 0.2f;
	public AudioClip landSound;
	public float landSoundValue = 0.2f;
	public AudioClip finishSound;
	public float finishSoundValue = 1;
	public AudioClip deathSound;
	public float deathSoundValue = 1;
}
