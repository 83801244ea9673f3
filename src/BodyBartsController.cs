/*
 * Serializable holder grouping GameObject references for a body, its arms, eyes and legs; it has
 * no behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BodyBartsController {
	public GameObject body;
	public GameObject leftArm;
	public GameObject rightArm;
	public GameObject leftEye;
	public GameObject rightEye;
	public GameObject leftLeg;
	public GameObject rightLeg;
}
