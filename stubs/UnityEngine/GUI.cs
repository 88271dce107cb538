// Plain stand-in for the Unity 4 immediate-mode GUI: nothing is rendered; what a frame draws is kept
// as texture names and screen rects, and a click at screen pixels reaches the button that holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static bool enabled;
		public static List<string> drawn = new List<string> ();
		static Vector2 offset;
		static Stack<Vector2> offsets = new Stack<Vector2> ();

		internal static void Begin ()
		{
			matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (1, 1, 1));
			enabled = true;
			drawn.Clear ();
			offsets.Clear ();
			offset = new Vector2 (0, 0);
		}

		// Through groups, scroll views and the matrix (scale and move only) to screen pixels.
		static Rect Draw (string what, Rect r)
		{
			var s = matrix.scale;
			r = new Rect (matrix.position.x + (r.x + offset.x) * s.x, matrix.position.y + (r.y + offset.y) * s.y, r.width * s.x, r.height * s.y);
			drawn.Add (what + " " + r.x + "," + r.y + " " + r.width + "x" + r.height);
			return r;
		}

		public static void DrawTexture (Rect position, Texture image) { Draw (image.name, position); }
		public static void Box (Rect position, string text) { Draw ("box", position); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Button (style.name, position); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Button (image.name, position); }

		static bool Button (string what, Rect position)
		{
			var r = Draw (what, position);
			var c = Host.click;
			if (!enabled || c == null || c.Value.x < r.x || c.Value.y < r.y || c.Value.x >= r.x + r.width || c.Value.y >= r.y + r.height)
				return false;
			Host.click = null;
			return true;
		}

		public static void BeginGroup (Rect position)
		{
			offsets.Push (offset);
			offset = new Vector2 (offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup () { offset = offsets.Pop (); }

		// The wheel moves the view, no further than the content is taller than the view.
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.y = Math.Max (0, Math.Min (scrollPosition.y + Host.wheel, viewRect.height - position.height));
			BeginGroup (new Rect (position.x - scrollPosition.x, position.y - scrollPosition.y, 0, 0));
			return scrollPosition;
		}

		public static void EndScrollView () { EndGroup (); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Matrix4x4
	{
		public Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, scale = s }; }
	}
}
