// Stand-in for the engine's Animator, CharacterController and BoxCollider: a state machine that the
// scene gives (bool parameters, clips that end), root motion, and a controller that stops on boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		private string _name;

		public AnimatorStateInfo(string name)
		{
			_name = name;
		}

		public bool IsName(string name) { return name == _name; }
	}

	public class Animator : Behaviour
	{
		// From a state (null: any other state) to another, when a bool parameter is set or, with no
		// parameter, when the state's clip has played for exitTime seconds.
		public class Transition
		{
			public string from, to, param;
			public float exitTime;
		}

		public string state;
		public List<Transition> transitions = new List<Transition>();
		public Dictionary<string, Vector3> rootMotion = new Dictionary<string, Vector3>();	// speed per state
		private Dictionary<string, bool> _bools = new Dictionary<string, bool>();
		private float _time;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
		public bool GetBool(string name) { return _bools.GetValueOrDefault(name); }
		public void SetBool(string name, bool value) { _bools[name] = value; }

		internal void Step()
		{
			_time += Time.deltaTime;
			Transition t = transitions.Find(t => (t.from == state || (t.from == null && t.to != state)) && ((t.param != null) ? GetBool(t.param) : (_time >= t.exitTime)));
			if (t != null)
			{
				state = t.to;
				_time = 0;
			}
			if (rootMotion.ContainsKey(state))
			{
				GetComponent<CharacterController>().Move(rootMotion[state] * Time.deltaTime);
			}
		}
	}

	public class BoxCollider : Component { }

	public class CharacterController : Component
	{
		public bool isGrounded;

		// Moves the object's position, stopping it on the top of a box (position ± localScale / 2)
		// that it would pass down through.
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = false;
			foreach (GameObject g in Engine.objects)
			{
				Vector3 c = g.transform.position;
				Vector3 half = g.transform.localScale * 0.5f;
				float top = c.y + half.y;
				if ((g.GetComponent<BoxCollider>() != null) && (Mathf.Abs(to.x - c.x) <= half.x) && (Mathf.Abs(to.z - c.z) <= half.z) && (from.y >= top) && (to.y < top))
				{
					to.y = top;
					isGrounded = true;
				}
			}
			transform.position = to;
		}
	}
}
