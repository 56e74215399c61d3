/*
 * Stand-in for the Unity engine's player loop, not Unity itself: it holds the loaded level's
 * objects and runs frames headless at a fixed 0.02 s. A frame starts new behaviours, delivers a
 * pending click, runs FixedUpdate, Update, the coroutines whose wait is over and OnGUI, then loads
 * the level that Application.LoadLevel asked for. The host composes each level through Compose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resume;
		}

		public static Action<string> Compose;
		public static string Level;
		public static List<GameObject> Objects = new List<GameObject>();
		/// <summary>
		/// What OnGUI drew in the last frame, a line per texture or button.
		/// </summary>
		public static List<string> Drawn = new List<string>();

		internal static string levelToLoad;
		internal static bool pressed;
		internal static float pressX, pressY;
		internal static KeyCode key;
		static float time;
		static GameObject clicked;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Load(string level)
		{
			levelToLoad = null;
			Objects.Clear();
			routines.Clear();
			Drawn.Clear();
			Level = level;
			Console.WriteLine("Loading level " + level);
			Compose(level);
		}

		public static void Frame()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			if (clicked != null && clicked.activeInHierarchy)
			{
				clicked.SendMessage("OnMouseDown");
			}
			clicked = null;
			Each("FixedUpdate");
			Each("Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.resume <= time + 0.001f && routine.owner.gameObject.activeInHierarchy)
				{
					Step(routine);
				}
			}
			Drawn.Clear();
			Each("OnGUI");
			pressed = false;
			key = KeyCode.None;
			if (levelToLoad != null)
			{
				Load(levelToLoad);
			}
		}

		public static void Wait(float seconds)
		{
			for (float waited = 0; waited < seconds - 0.001f; waited += Time.deltaTime)
			{
				Frame();
			}
		}

		public static void Press(float x, float y)
		{
			pressed = true;
			pressX = x;
			pressY = y;
			Frame();
		}

		/// <summary>
		/// Clicks the named active object's collider, then runs a frame; false when there is none.
		/// </summary>
		public static bool Click(string name)
		{
			clicked = GameObject.Find(name);
			bool found = clicked != null;
			Frame();
			return found;
		}

		public static void Key(KeyCode code)
		{
			key = code;
			Frame();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resume = time + (wait == null ? Time.deltaTime : wait.seconds);
		}

		/// <summary>
		/// Calls the named method, private too, with the value as its one parameter if it has one.
		/// </summary>
		internal static void Call(Component target, string method, object value)
		{
			string signature = target.GetType().FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(signature, out info))
			{
				info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[signature] = info;
			}
			if (info != null)
			{
				object[] arguments = info.GetParameters().Length == 0 ? null : new object[] { value };
				info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in Objects)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour)
						{
							behaviours.Add((MonoBehaviour)component);
						}
					}
				}
			}
			return behaviours;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, method, null);
				}
			}
		}
	}
}
