/*
 * Moves the assigned enemy vertically by targetY over animationTime seconds on the first trigger
 * entry while an enemy is set; later entries do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerScript : MonoBehaviour
{

	public GameObject enemy;
	public float targetY;
	public float animationTime = 1;
	private bool activated;
	public virtual void OnTriggerEnter(Collider other)
	{
		if (!enemy)
		{
			return;
		}
		if (!activated)
		{
			iTween.MoveBy(enemy, iTween.Hash(new object[]
			{
				"y",
				targetY,
				"time",
				animationTime,
				"easetype",
				iTween.EaseType.linear
			}));
			this.activated = true;
		}
	}

	public virtual void Main()
	{
	}

}
