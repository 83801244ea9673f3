// Stand-in for Unity's immediate-mode GUI and gizmos: nothing is drawn; each call is recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle scrollView = new GUIStyle();
	}

	public static class GUI
	{
		public static Color color, contentColor;
		public static int depth;
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin();
		static readonly Stack<Vector2> scroll = new Stack<Vector2>();

		/// <summary>The state each OnGUI call begins with.</summary>
		internal static void Begin()
		{
			color = contentColor = Color.white;
			matrix = Matrix4x4.identity;
			depth = 0;
			scroll.Clear();
		}

		static Rect Screen(Rect r)
		{
			Vector2 o = scroll.Count > 0 ? scroll.Peek() : Vector2.zero;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + o.x, r.y + o.y)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + o.x + r.width, r.y + o.y + r.height));
			return new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), System.Math.Abs(b.x - a.x), System.Math.Abs(b.y - a.y));
		}

		static Rect Draw(Rect position, string text, Texture texture)
		{
			var r = new GUIRecord { text = text, texture = texture, rect = Screen(position), color = color };
			Engine.Drawn.Add(r);
			return r.rect;
		}

		public static void Label(Rect position, string text) => Draw(position, text, null);
		public static void Label(Rect position, string text, GUIStyle style) => Draw(position, text, null);
		public static void DrawTexture(Rect position, Texture image) => Draw(position, null, image);
		/// <summary>True when mouse button 0 went down inside the rect this frame (GUI y runs down from the top).</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw(position, text, null);
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector2(m.x, UnityEngine.Screen.height - m.y));
		}
		/// <summary>
		/// Returns scrollPosition unchanged, because no input scrolls the view; in Unity the
		/// returned position follows the user's scrolling.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Vector2 o = scroll.Count > 0 ? scroll.Peek() : Vector2.zero;
			scroll.Push(new Vector2(o.x + position.x - scrollPosition.x, o.y + position.y - scrollPosition.y));
			return scrollPosition;
		}
		public static void EndScrollView() { if (scroll.Count > 0) scroll.Pop(); }
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) =>
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawRay(Vector3 from, Vector3 direction) => Engine.Rays.Add(new GizmoRay { from = from, direction = direction, color = color });
	}
}
