// Stand-in for the Unity engine (UnityEngine.Collider, BoxCollider): the boxes that Physics.Raycast
// tests in memory; no physics simulation.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
}
