// Stand-in for the engine's player loop: loads the scene (Awake), then runs its frames: Start before a
// behaviour's first Update, Update, coroutines, the animators, LateUpdate, then the destroyed objects
// leave the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static bool loaded;
		public static bool quit;		// Application.Quit was called
		private static List<Routine> _routines = new List<Routine>();

		// A new, empty scene.
		public static void Reset()
		{
			objects.Clear();
			_routines.Clear();
			loaded = false;
			quit = false;
			Time.time = 0;
		}

		// A prefab: an object kept out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			objects.Remove(g);
			return g;
		}

		public static void Load()
		{
			loaded = true;
			foreach (Component c in Components())
			{
				c.Call("Awake", null);
			}
		}

		public static void Frame()
		{
			foreach (Behaviour b in Components().OfType<Behaviour>().Where(b => b.enabled && !b._started))
			{
				b._started = true;
				b.Call("Start", null);
			}
			Each("Update");
			foreach (Routine r in _routines.Where(r => r.at <= Time.time).ToList())
			{
				_routines.Remove(r);
				Resume(r.owner, r.body);
			}
			foreach (Animator a in Components().OfType<Animator>().Where(a => a.enabled))
			{
				a.Step();
			}
			Each("LateUpdate");
			Time.time += Time.deltaTime;
			objects.RemoveAll(g => g._destroyAt <= Time.time);
			_routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
		}

		// Runs a coroutine to its next yield.
		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
			{
				WaitForSeconds wait = body.Current as WaitForSeconds;
				_routines.Add(new Routine { owner = owner, body = body, at = Time.time + ((wait != null) ? wait._seconds : 0) });
			}
		}

		private static void Each(string method)
		{
			foreach (Behaviour b in Components().OfType<Behaviour>().Where(b => b.enabled && b._started))
			{
				b.Call(method, null);
			}
		}

		private static List<Component> Components()
		{
			return objects.SelectMany(g => g._components).ToList();
		}
	}
}
