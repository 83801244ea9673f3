/*
 * At Start, colours each vertex of this object's mesh from red to green by its U texture
 * coordinate, so U 0 is red and U 1 is green.
 */
using System;
using UnityEngine;

[Serializable]
public class GradientMaterial : MonoBehaviour {
public virtual void Start()
{
	var mf = GetComponent(typeof(MeshFilter)) as MeshFilter;
	var mesh = mf.mesh;
	Vector2[] uvs = mesh.uv;
	Color[] colors = new Color[uvs.Length];
	for (int i = 0; i < uvs.Length; i++)
	{
		colors[i] = Color.Lerp(Color.red, Color.green, uvs[i].x);
	}
	mesh.colors = colors;
}
}
