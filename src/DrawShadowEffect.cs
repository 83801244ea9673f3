/*
 * Builds shadow pieces around this object at Start by cloning the obj prefab. An optional block
 * clone sits on the object, one unit larger in X and Y and one unit smaller in Z. Edge clones are
 * placed just beyond the chosen sides, rotated per side, and stretched to a tenth of that side's
 * length plus a per-side extra (et, eb, el, er). The all flag covers top, left and right but not
 * bottom. setAsParent attaches each clone to this object.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawShadowEffect : MonoBehaviour {
public GameObject obj;
public bool useBlock;
public bool top;
public bool bottom;
public bool left;
public bool right;
public bool all;
public float et;
public float eb;
public float el;
public float er;
public bool setAsParent;
/// <summary>
/// Scales the gap between the edge and a clone's centre: with multi 2.5, a clone one unit tall sits
/// with its centre 1.25 beyond the edge.
/// </summary>
private float multi;

public DrawShadowEffect()
{
	multi = 2.5f;
}

public virtual void Start()
{
	if(useBlock)
		SetBlock();
	SetShadow();
}

public virtual void SetBlock()
{
	var g = (GameObject)Instantiate(obj);
	g.transform.position = transform.position;
	g.transform.localScale = transform.localScale;
	// localScale returns a Vector3 struct, so each change is made on a copy and assigned back.
	var scale = g.transform.localScale;
	scale.x += 1;
	g.transform.localScale = scale;
	scale = g.transform.localScale;
	scale.y += 1;
	g.transform.localScale = scale;
	scale = g.transform.localScale;
	scale.z -= 1;
	g.transform.localScale = scale;
	// Unity's parent assignment keeps the clone's world placement and adjusts its local values to
	// match.
	if(setAsParent)
		g.transform.parent = transform;
}

public virtual void SetShadow()
{
	if(top || all)
		SetShadowAtTop();
	if(bottom)
		SetShadowAtBottom();
	if(left || all)
		SetShadowAtLeft();
	if(right || all)
		SetShadowAtRight();
}

public virtual void SetShadowAtTop()
{
	var g = (GameObject)Instantiate(obj);
	g.transform.position = transform.position;
	var pos = g.transform.position;
	// For example, with this object at y=0 and 4 tall and a clone 1 tall, the clone's centre lands
	// at 2 + 1.25 = 3.25.
	pos.y = (transform.position.y + (transform.localScale.y / 2)) + ((g.transform.localScale.y / 2) * multi);
	g.transform.position = pos;
	var scale = g.transform.localScale;
	scale.x = (transform.localScale.x / 10) + et;
	g.transform.localScale = scale;
	if(setAsParent)
		g.transform.parent = transform;
}

public virtual void SetShadowAtBottom()
{
	var g = (GameObject)Instantiate(obj);
	g.transform.rotation = Quaternion.Euler(-90, 0, 0);
	g.transform.position = transform.position;
	var pos = g.transform.position;
	pos.y = (transform.position.y - (transform.localScale.y / 2)) - ((g.transform.localScale.y / 2) * multi);
	g.transform.position = pos;
	var scale = g.transform.localScale;
	scale.x = (transform.localScale.x / 10) + eb;
	g.transform.localScale = scale;
	if(setAsParent)
		g.transform.parent = transform;
}

public virtual void SetShadowAtLeft()
{
	var g = (GameObject)Instantiate(obj);
	g.transform.rotation = Quaternion.Euler(0, -270, -90);
	g.transform.position = transform.position;
	var pos = g.transform.position;
	// The offset reads the clone's X scale before it is overwritten below.
	pos.x = (transform.position.x - (transform.localScale.x / 2)) - ((g.transform.localScale.x / 2) * multi);
	g.transform.position = pos;
	var scale = g.transform.localScale;
	// Left and right clones take their length from this object's height, because they run along
	// the vertical sides.
	scale.x = (transform.localScale.y / 10) + el;
	g.transform.localScale = scale;
	if(setAsParent)
		g.transform.parent = transform;
}

public virtual void SetShadowAtRight()
{
	var g = (GameObject)Instantiate(obj);
	g.transform.rotation = Quaternion.Euler(0, -90, 90);
	g.transform.position = transform.position;
	var pos = g.transform.position;
	pos.x = (transform.position.x + (transform.localScale.x / 2)) + ((g.transform.localScale.x / 2) * multi);
	g.transform.position = pos;
	var scale = g.transform.localScale;
	scale.x = (transform.localScale.y / 10) + er;
	g.transform.localScale = scale;
	if(setAsParent)
		g.transform.parent = transform;
}
}
