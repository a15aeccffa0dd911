// Stand-in for the Unity engine (UnityEngine.Component): a part attached to a GameObject, in memory,
// with GetComponent and the legacy shortcuts (animation, collider, particleSystem, particleEmitter)
// that look up a component of its object.
namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		internal override string GetName()
		{
			return owner.name;
		}

		internal override void SetName(string value)
		{
			owner.name = value;
		}

		internal override bool IsDestroyed()
		{
			return destroyed || owner.destroyed;
		}

		public Animation animation
		{
			get { return owner.GetComponent<Animation>(); }
		}

		public Collider collider
		{
			get { return owner.GetComponent<Collider>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return owner.GetComponent<ParticleSystem>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return owner.GetComponent<ParticleEmitter>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		// Destroying a component takes it off its object (the Transform goes only with the object).
		internal override void DestroyNow()
		{
			if (IsDestroyed())
				return;
			if (this is Transform)
			{
				owner.DestroyNow();
				return;
			}
			MonoBehaviour b = this as MonoBehaviour;
			if (b != null)
			{
				if (b.enabled && owner.activeInHierarchy && b.awoken)
					b.Send("OnDisable");
				if (b.awoken)
					b.Send("OnDestroy");
			}
			destroyed = true;
			owner.components.Remove(this);
		}
	}
}
