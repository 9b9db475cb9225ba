// Stand-in for the Unity engine's immediate-mode GUI, without drawing: windows, groups and scroll
// views move the origin, a scroll view clamps its scroll position to its content, and a button is
// pressed when a touch ends inside it this frame (touch y counts from the bottom, GUI y from the top).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static Stack<Vector2> origins = new Stack<Vector2>();
		static Vector2 origin;

		static void Push(float x, float y)
		{
			origins.Push(origin);
			origin = new Vector2(origin.x + x, origin.y + y);
		}

		static void Pop() { origin = origins.Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Push(clientRect.x, clientRect.y);
			func(id);
			Pop();
			return clientRect;
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style) { Push(position.x, position.y); }

		public static void EndGroup() { Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition.x = System.Math.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = System.Math.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height));
			Push(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() { Pop(); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
			foreach (Touch touch in Input.touches)
				if (touch.phase == TouchPhase.Ended && onScreen.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					return true;
			return false;
		}

		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return styleName == label.name ? label : System.Array.Find(customStyles, s => s.name == styleName);
		}
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}
}
