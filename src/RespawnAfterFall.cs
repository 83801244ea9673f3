/*
 * Moves the player entering this trigger to height 40, keeping its X and Z position.
 */
using System;
using UnityEngine;

[Serializable]
public class RespawnAfterFall : MonoBehaviour {
public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
	{
		var respawnPos = 40;
		var pos = other.gameObject.transform.position;
		pos.y = respawnPos;
		other.gameObject.transform.position = pos;
	}
}
}
