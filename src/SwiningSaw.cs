/*
 * Spins the object endlessly about its z axis at a linear iTween speed set by rotation, starting
 * in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class SwiningSaw : MonoBehaviour
{

	public float rotation = 50;
	public virtual void Start()
	{
		iTween.RotateBy(gameObject, iTween.Hash(new object[]
		{
			"z",
			360,
			"easetype",
			iTween.EaseType.linear,
			"speed",
			this.rotation,
			"looptype",
			"loop"
		}));
	}

	public virtual void Main()
	{
	}

}
