/*
 * Each OnGUI pass draws vertical strips of blackTexture across the left half of the screen. Alpha
 * starts at 1 and drops by 0.01 per strip, clamped between endAlpha/255 and startAlpha/255.
 */
using System;
using UnityEngine;

[Serializable]
public class TransparentTextureScript : MonoBehaviour {
public Texture2D blackTexture;
public float startAlpha = 200;
public float endAlpha = 100;
public int drawDepth = -1000;

public virtual void OnGUI()
{
	float screenWidth = (Screen.width / 2);
	float screenHeight = (Screen.height / 2);
	float stripWidth = (screenWidth / 100);
	float current = 0;
	float i = 0;
	// About 100 strips are drawn, each a hundredth of the half-width wide. With the defaults,
	// alpha is capped at 200/255 for the first 22 strips and reaches the 100/255 floor at the 62nd
	// strip.
	for(; (i <= screenWidth); current += 1)
	{
		var alpha = (1f - (0.01f * current));
		print(alpha);
		if(alpha < (endAlpha / 255))
			alpha = (endAlpha / 255);
		if(alpha > (startAlpha / 255))
			alpha = (startAlpha / 255);
		var color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(i, 0, stripWidth, Screen.height), blackTexture);
		i += stripWidth;
	}
}
}
