/*
 * Stand-in for Unity's static services and value types, not Unity itself: GUI drawing and
 * buttons, a 1024x768 screen, fixed frame time, keys, level loading, logging and random numbers.
 */
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.Drawn.Add("texture " + image.name + " " + position);
		}

		public static bool Button(Rect position, string text)
		{
			Engine.Drawn.Add("button '" + text + "' " + position);
			// Unity reports a click as the mouse is released; this stub instead counts a press for
			// every button drawn over that point during that frame's OnGUI.
			return Engine.pressed && Engine.pressX >= position.x && Engine.pressX < position.x + position.width
				&& Engine.pressY >= position.y && Engine.pressY < position.y + position.height;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, whereas Unity's Screen follows the actual window.
		/// </summary>
		public static readonly int width = 1024, height = 768;
	}

	public static class Time
	{
		/// <summary>
		/// Both times are fixed in this stub, unlike Unity, where deltaTime changes from frame to
		/// frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape
	}

	public static class Input
	{
		public static bool anyKey { get { return Engine.key != KeyCode.None; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && Engine.key == key;
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
