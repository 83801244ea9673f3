using System;
using UnityEngine;

[Serializable]
public class EnemyTrigger : MonoBehaviour {
public GameObject enemyTrigger;

public virtual void Start()
{
	Vector3 pos;
	pos = transform.position;
	// The copy matches this transform but is 100 units deeper in z, e.g. z scale 1 becomes 101. It
	// is parented after sizing, so its world size holds.
	var g = ((GameObject)(Instantiate(enemyTrigger, pos, transform.rotation)));
	g.transform.localScale = transform.localScale;
	var scaleZZ = (g.transform.localScale.z + 100);
	var scale = g.transform.localScale;
	scale.z = scaleZZ;
	g.transform.localScale = scale;
	g.transform.parent = gameObject.transform;
}
}
