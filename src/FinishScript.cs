/*
 * Reacts to the player entering this trigger. It can detach all children first, then tweens its
 * own local X and Y scale either to zero or to double the size recorded at Start. It can also
 * spawn one growing sphere clone. With useTriggerExit set, leaving the trigger tweens back to the
 * starting scale.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishScript : MonoBehaviour {
public bool unparentChild = true;
public bool smaller;
public bool useTriggerExit;
public bool useSphere;
public GameObject obj;
private Vector3 startScale;

public virtual void Start()
{
	// Recorded before any tween runs, so the doubling and the restore are both based on the
	// original size.
	startScale = transform.localScale;
}

public virtual void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player")
	{
		if(unparentChild)
			UnparentChildren(transform);
		if(smaller)
			iTween.ScaleTo(gameObject, iTween.Hash("y", 0, "x", 0, "easeType", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
		else 
			iTween.ScaleTo(gameObject, iTween.Hash("y", (startScale.y * 2), "x", (startScale.x * 2), "easeType", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
		if(useSphere && (obj != null))
			CreateSphere();
	}
}

public virtual void OnTriggerExit(Collider other)
{
	if(!useTriggerExit)
		return;
	if(other.gameObject.tag == "Player")
	{
		if(unparentChild)
			UnparentChildren(transform);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", startScale, "easeType", iTween.EaseType.linear, "time", 0.3f, "islocal", true));
	}
}

public virtual void UnparentChildren(Transform tf)
{
	// Walks from the last child down, because each detach removes a child and shifts the indices
	// of the children after it.
	for (int i = tf.childCount - 1; i >= 0; i--)
	{
		Transform g = tf.GetChild(i);
		g.parent = null;
	}
}

public virtual void CreateSphere()
{
	// Clearing the flag makes the sphere spawn only once, so later entries skip it.
	useSphere = false;
	GameObject b = (GameObject)Instantiate(obj, transform.position, Quaternion.identity);
	var pos = b.transform.position;
	// Placed 5 units further along Z, then grown to ten times its X and Y scale over 3 seconds.
	pos.z += 5;
	b.transform.position = pos;
	iTween.ScaleTo(b, iTween.Hash("y", (b.transform.localScale.y * 10), "x", (b.transform.localScale.x * 10), "easeType", iTween.EaseType.linear, "time", 3));
}
}
