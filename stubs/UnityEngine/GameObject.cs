// Stand-in for the Unity engine (UnityEngine.GameObject): an object of the scene held in memory with
// its list of components. AddComponent runs Awake (and OnEnable) at once on an active object and adds
// what [RequireComponent] asks for; SetActive sends OnEnable/OnDisable down the tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfFlag = true;
		Transform trans;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			activeSelfFlag = active;
			trans = (Transform)AddComponentRaw(typeof(Transform));
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return trans; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfFlag || destroyed)
					return false;
				Transform p = trans.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value)
				return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			bool now = activeInHierarchy;
			if (was != now)
				HierarchyChanged(now);
		}

		// Sends Awake/OnEnable or OnDisable (stopping the coroutines) to the tree under this object after
		// its activity in the hierarchy changed; children inactive by themselves are left alone.
		internal void HierarchyChanged(bool now)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (now)
				{
					b.Activate();
					continue;
				}
				b.StopAllCoroutines();
				if (b.enabled)
					b.Send("OnDisable");
			}
			foreach (Transform child in trans.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					child.gameObject.HierarchyChanged(now);
			}
		}

		// Runs Awake/OnEnable on a freshly built tree if it is active.
		internal void ActivateTree()
		{
			if (activeInHierarchy)
				HierarchyChanged(true);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (need != null && GetComponent(need) == null)
						AddComponent(need);
				}
			}
			Component c = AddComponentRaw(type);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy)
				b.Activate();
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponentRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// By the name of the component's class.
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (c.GetType().Name == type && !c.destroyed)
					return c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		// This object first, then the children depth first; only active objects.
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T c = GetComponent<T>();
			if (c != null)
				return c;
			foreach (Transform child in trans.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null)
					return c;
			}
			return null;
		}

		// Calls the method of that name (any access level) on every component that has one.
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed)
					continue;
				if (Messages.Invoke(c, methodName, value))
					received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (activeInHierarchy)
				HierarchyChanged(false);
			DestroyTree();
			trans.SetParentRaw(null);
		}

		void DestroyTree()
		{
			foreach (Transform child in trans.children.ToArray())
				child.gameObject.DestroyTree();
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Send("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			Engine.Unregister(this);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	// Finds and calls a method by name on an object, as the engine does for its messages.
	static class Messages
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string, int), MethodInfo> found = new Dictionary<(Type, string, int), MethodInfo>();

		// The most derived method of that name taking argCount parameters, else one taking the other
		// count (0 or 1); cached by type.
		static MethodInfo Find(Type type, string name, int argCount)
		{
			MethodInfo m;
			if (!found.TryGetValue((type, name, argCount), out m))
			{
				m = Search(type, name, argCount);
				found[(type, name, argCount)] = m;
			}
			return m;
		}

		static MethodInfo Search(Type type, string name, int argCount)
		{
			MethodInfo other = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1)
						continue;
					if (m.GetParameters().Length == argCount)
						return m;
					if (other == null)
						other = m;
				}
			}
			return other;
		}

		internal static bool Invoke(object target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name, value == null ? 0 : 1);
			if (m == null)
				return false;
			object result;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is System.Collections.IEnumerator && target is MonoBehaviour)
				((MonoBehaviour)target).StartCoroutine((System.Collections.IEnumerator)result);
			return true;
		}
	}
}
