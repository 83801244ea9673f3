/*
 * Draws evenly spaced translucent stripes over the screen in OnGUI, one every height pixels. Each
 * stripe is half of height thick and uses firstTexture at firstAlpha out of 255. Horizontal
 * stripes span the screen's width and vertical stripes its height.
 */
using System;
using UnityEngine;

[Serializable]
public class GUILineDrawer : MonoBehaviour {
public Texture2D firstTexture;
public Texture2D secondTexture;
public float firstAlpha = 50;
public float secondAlpha = 5;
public float height = 10;
public int drawDepth = -1000;
public bool horizontal = true;
public bool vertical;

public virtual void OnGUI()
{
	if(horizontal)
	{
		// Starts at 1, so no stripe sits at the screen's edge. With height 10 on a 600-pixel
		// screen, stripes are drawn at 10 through 590.
		for(int i = 1; (i < ((Screen.height / height))); i++)
		{
			DrawHorizontalLineAtPosition(i);
		}
	}
	if(vertical)
	{
		for(int i = 1; (i < ((Screen.width / height))); i++)
		{
			DrawVerticalAtPosition(i);
		}
	}
}

public virtual void DrawHorizontalLineAtPosition(int pos)
{
	var alpha = (firstAlpha / 255);
	// Changes GUI.color, which keeps this alpha after the method returns.
	var color = GUI.color;
	color.a = alpha;
	GUI.color = color;
	GUI.depth = drawDepth;
	GUI.DrawTexture(new Rect(0, (height * pos), Screen.width, (height / 2)), firstTexture);
}

public virtual void DrawVerticalAtPosition(int pos)
{
	var alpha = (firstAlpha / 255);
	var color = GUI.color;
	color.a = alpha;
	GUI.color = color;
	GUI.depth = drawDepth;
	GUI.DrawTexture(new Rect((height * pos), 0, (height / 2), Screen.height), firstTexture);
}
}
