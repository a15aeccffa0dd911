// Stand-in for the Unity engine: the player loop. Instead of the engine running the scene, the host
// calls Engine.Frame once a frame with the frame's time; it runs Start, Update, Invoke, coroutines,
// LateUpdate and the frame's Destroys, then ends the frame's input edges. Not a Unity type.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			objects.Remove(go);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!toDestroy.Contains(obj))
				toDestroy.Add(obj);
		}

		// The scripts that get messages now: enabled behaviours of active objects, in creation order.
		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && b.awoken && !b.destroyed)
						list.Add(b);
				}
			}
			return list;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.IsDestroyed() && b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Frame(float deltaTime)
		{
			// a long frame (as after a pause) moves the game's time by at most Unity's maximumDeltaTime
			Time.deltaTime = System.Math.Min(deltaTime, 1f / 3f);
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.frameCount++;

			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour b in Running())
				{
					if (!b.started && Live(b))
					{
						b.started = true;
						any = true;
						b.Send("Start");
					}
				}
			}
			foreach (MonoBehaviour b in Running())
			{
				if (b.started && Live(b))
					b.Send("Update");
			}
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in Running())
			{
				if (b.started && Live(b))
					b.Send("LateUpdate");
			}
			RunCoroutines(true);
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				obj.DestroyNow();
			}
			Input.EndFrame();
		}

		static List<MonoBehaviour> All()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		// Invoke calls whose time has come, on objects not destroyed.
		static void RunInvokes()
		{
			foreach (MonoBehaviour b in All())
			{
				for (int i = 0; i < b.invokes.Count; i++)
				{
					if (b.IsDestroyed())
						break;
					KeyValuePair<float, string> call = b.invokes[i];
					if (call.Key > Time.time)
						continue;
					b.invokes.RemoveAt(i--);
					Messages.Invoke(b, call.Value, null);
				}
			}
		}

		// Coroutines of active objects whose wait is over (those waiting for the end of the frame only
		// when endOfFrame); a coroutine of an inactive or destroyed object is stopped, as in Unity.
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour b in All())
			{
				foreach (Coroutine c in b.coroutines.ToArray())
				{
					if (b.IsDestroyed() || !b.gameObject.activeInHierarchy)
					{
						b.StopAllCoroutines();
						break;
					}
					if (c.AtEndOfFrame == endOfFrame && c.Ready)
						c.Step();
				}
				b.coroutines.RemoveAll(c => c.done);
			}
		}

		public static void ApplicationPause(bool paused)
		{
			SendToAll("OnApplicationPause", paused);
		}

		public static void ApplicationFocus(bool focused)
		{
			SendToAll("OnApplicationFocus", focused);
		}

		static void SendToAll(string message, object value)
		{
			foreach (MonoBehaviour b in Running())
			{
				if (Live(b))
					Messages.Invoke(b, message, value);
			}
		}

		// Destroys every object (without sending them messages) and clears the engine's state, for a
		// fresh scene.
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			toDestroy.Clear();
			Time.deltaTime = 0f;
			Time.time = 0f;
			Time.realtimeSinceStartup = 0f;
			Time.frameCount = 0;
			Input.Reset();
			Screen.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Handheld.vibrateCount = 0;
		}
	}
}
