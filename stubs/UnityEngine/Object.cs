// Stand-in for the Unity engine's object model: objects in one scene, their components, and messages
// sent to them by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public virtual string name { get; set; }

		// Copies a prefab, its components with their fields, into the scene at a position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject to = new GameObject(from.name + "(Clone)");
			to.tag = from.tag;
			to.transform.position = position;
			to.transform.rotation = rotation;
			to.transform.localScale = from.transform.localScale;
			foreach (Component c in from._components)
			{
				if (!(c is Transform))
				{
					to.Add((Component)c.MemberwiseClone());
				}
			}
			if (Engine.loaded)
			{
				to.SendMessage("Awake", null, SendMessageOptions.DontRequireReceiver);
			}
			return to;
		}

		// The object leaves the scene at the end of the frame in which its delay has passed.
		public static void Destroy(Object obj, float t = 0)
		{
			GameObject g = obj as GameObject;
			if (g != null)
			{
				g._destroyAt = Time.time + t;
			}
		}

		public static void DestroyObject(Object obj, float t = 0)
		{
			Destroy(obj, t);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal float _destroyAt = float.PositiveInfinity;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			if (Engine.loaded)
			{
				c.Call("Awake", null);
			}
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			_components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)_components.Find(c => c is T);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(g => g.tag == tag);
		}

		// Calls the method on every behaviour of the object, disabled ones too, as the engine does.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in _components.ToArray())
			{
				received |= c.Call(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Calls the component's own method of that name, with the value if it takes one.
		internal bool Call(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
			{
				return false;
			}
			object[] args = (m.GetParameters().Length == 0) ? null : new object[] { value };
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;
		internal bool _started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					OnEnabledChanged();
				}
			}
		}

		protected virtual void OnEnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}
}
