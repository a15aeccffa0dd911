// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): a script. Its messages (Awake, OnEnable,
// Start, Update, ...) are called by name through reflection by GameObject and the frame loop (Engine);
// Invoke and coroutines are kept here and run by the frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Awake once, then OnEnable if enabled, when the object is (or becomes) active.
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
				if (IsDestroyed() || !gameObject.activeInHierarchy)
					return;
			}
			if (enabled)
				Send("OnEnable");
		}

		internal void Send(string message)
		{
			Messages.Invoke(this, message, null);
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
		}

		// Runs the routine at once up to its first yield; the frame loop resumes it.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines)
				c.done = true;
			coroutines.Clear();
		}
	}
}
