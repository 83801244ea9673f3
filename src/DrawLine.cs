/*
 * Static helpers that draw a line segment in immediate-mode GUI by scaling and rotating a
 * one-pixel white texture, so they must be called during OnGUI. Each shorter overload fills in
 * GUI.contentColor or width 1 and forwards to the four-argument Vector2 version. The Rect
 * overloads draw the rectangle's diagonal from its top-left corner to its bottom-right corner.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawLine : MonoBehaviour {
public static void Draw(Rect rect)
{
	Draw(rect, GUI.contentColor, 1f);
}

public static void Draw(Rect rect, Color color)
{
	Draw(rect, color, 1f);
}

public static void Draw(Rect rect, float width)
{
	Draw(rect, GUI.contentColor, width);
}

public static void Draw(Rect rect, Color color, float width)
{
	Draw(new Vector2(rect.x, rect.y), new Vector2((rect.x + rect.width), (rect.y + rect.height)), color, width);
}

public static void Draw(Vector2 pointA, Vector2 pointB)
{
	Draw(pointA, pointB, GUI.contentColor, 1f);
}

public static void Draw(Vector2 pointA, Vector2 pointB, Color color)
{
	Draw(pointA, pointB, color, 1f);
}

public static void Draw(Vector2 pointA, Vector2 pointB, float width)
{
	Draw(pointA, pointB, GUI.contentColor, width);
}

[NonSerialized]
public static Texture2D lineTex;
/// <summary>
/// Scales the GUI matrix to the segment's length and width around pointA, rotates it by the
/// segment's angle, then draws the 1x1 texture at pointA. GUI.matrix and GUI.color are restored
/// afterwards, so callers see no lasting change.
/// </summary>
public static void Draw(Vector2 pointA, Vector2 pointB, Color color, float width)
{
	Matrix4x4 matrix = GUI.matrix;
	// The texture is created on first use and shared by every later call.
	if(lineTex == null)
	{
		lineTex = new Texture2D(1, 1);
		lineTex.SetPixel(0, 0, Color.white);
		lineTex.Apply();
	}
	var savedColor = GUI.color;
	GUI.color = color;
	var angle = Vector3.Angle((pointB - pointA), Vector2.right);
	// Vector3.Angle only returns 0 to 180 degrees, so the sign is set from which point is lower,
	// since GUI y grows downward.
	if(pointA.y > pointB.y)
		angle = -angle;
	GUIUtility.ScaleAroundPivot(new Vector2((pointB - pointA).magnitude, width), new Vector2(pointA.x, (pointA.y + 0.5f)));
	GUIUtility.RotateAroundPivot(angle, pointA);
	GUI.DrawTexture(new Rect(pointA.x, pointA.y, 1, 1), lineTex);
	GUI.matrix = matrix;
	GUI.color = savedColor;
}
}
