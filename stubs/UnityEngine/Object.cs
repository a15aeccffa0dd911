// Stand-in for the Unity engine (UnityEngine.Object): the base of every engine object, kept in memory.
// Destroy takes effect at the end of the frame; a destroyed object compares equal to null as in Unity;
// Instantiate deep-copies a GameObject tree with its components (see Cloner).
namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return objName;
		}

		internal virtual void SetName(string value)
		{
			objName = value;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.IsDestroyed();
		}

		internal virtual bool IsDestroyed()
		{
			return destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return IsNull(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// Unity destroys at the end of the current frame.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				Engine.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
				obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original);
		}
	}
}
