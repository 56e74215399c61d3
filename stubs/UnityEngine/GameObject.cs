/*
 * Stand-in for Unity's scene objects, not Unity itself: GameObject and its components, with
 * SendMessage reaching the named method on every script of an object. Only what the game's
 * scripts and the host call is here.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Unlike Unity, which runs Awake as a script is added, this stub runs nothing here; Start
		/// comes only at the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		/// <summary>
		/// Unlike Unity, this stub sends no OnEnable or OnDisable; it only flips the flag that
		/// activeInHierarchy reads.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call(component, methodName, value);
				}
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform current = transform; current != null; current = current.parent)
			{
				current.gameObject.SendMessage(methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Material
	{
		public string name;
	}

	/// <summary>
	/// A blank placeholder picture: a name and a size.
	/// </summary>
	public class Texture
	{
		public string name;
		public int width, height;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
