// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled; enabling or
// disabling a script on an active object sends OnEnable/OnDisable as the engine does.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken && gameObject.activeInHierarchy && !IsDestroyed())
					b.Send(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void SetEnabledRaw(bool value)
		{
			isEnabled = value;
		}
	}
}
