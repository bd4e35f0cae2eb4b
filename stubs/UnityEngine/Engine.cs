// A plain stand-in of the game engine, not the engine: time, screen, input, GUI, levels and physics.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}
	
	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}
	
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space }
	
	// The host sets a click or a released key for one frame.
	public static class Input {
		public static bool clicked;
		public static Vector2 clickAt;
		public static KeyCode keyUp;
		
		/// <summary>
		/// Only button 0 can be down, and only in the frame the host sets a click; Unity reports
		/// buttons 0 to 2 from the real mouse.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && clicked;
		}
		
		public static bool GetKeyUp (KeyCode key) {
			return key != KeyCode.None && key == keyUp;
		}
	}
	
	// Records what a frame draws, for the host to print.
	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		
		private static void Record (Rect position, string what) {
			drawn.Add(what + " (" + position.x + "," + position.y + "," + position.width + "," + position.height + ")");
		}
		
		public static void DrawTexture (Rect position, Texture2D image) {
			Record(position, image.name);
		}
		
		/// <summary>
		/// Returns true in any frame that has a click inside the rect; Unity's button reports a
		/// press when the mouse is released over it.
		/// </summary>
		public static bool Button (Rect position, Texture2D image) {
			Record(position, image.name);
			return Input.clicked && position.Contains(Input.clickAt);
		}
		
		public static void Label (Rect position, string text, GUIStyle style) {
			Record(position, text);
		}
	}
	
	public static class Application {
		public static string persistentDataPath = Environment.CurrentDirectory;
		// The levels in build order, each with the loader that the host registered for it.
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static int loading = -1;
		
		public static void LoadLevel (int index) {
			loading = index;
		}
		
		public static void LoadLevel (string name) {
			loading = levels.FindIndex(level => level.Key == name);
		}
	}
	
	public static class Physics {
		private static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		
		public static void IgnoreCollision (Collider collider1, Collider collider2) {
			ignored.Add(Tuple.Create(collider1, collider2));
			ignored.Add(Tuple.Create(collider2, collider1));
		}
		
		public static bool GetIgnoreCollision (Collider collider1, Collider collider2) {
			return ignored.Contains(Tuple.Create(collider1, collider2));
		}
	}
	
	public struct Rect {
		public float x, y, width, height;
		
		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		
		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
	
	public struct Vector2 {
		public float x, y;
		
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}
	
	public struct Vector3 {
		public float x, y, z;
		
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
