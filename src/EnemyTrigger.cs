/*
 * At Start, spawns an enemyTrigger clone with this object's position, rotation and scale but 100
 * units deeper in Z, parented to this object.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyTrigger : MonoBehaviour {
public GameObject enemyTrigger;

public virtual void Start()
{
	Vector3 pos = transform.position;
	var g = (GameObject)Instantiate(enemyTrigger, pos, transform.rotation);
	g.transform.localScale = transform.localScale;
	var scale = g.transform.localScale;
	scale.z += 100;
	g.transform.localScale = scale;
	g.transform.parent = gameObject.transform;
}
}
