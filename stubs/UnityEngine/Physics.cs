// Stand-in for the Unity engine (UnityEngine.Physics, Ray, RaycastHit): a ray test against the enabled
// BoxColliders of active objects, each taken as an axis-aligned box at its object's world position and
// scale; the ray is taken as running along z (the UI camera's view), the nearest hit first.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			float dz = ray.direction.z >= 0f ? 1f : -1f;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					BoxCollider box = c as BoxCollider;
					if (box == null || !box.enabled)
						continue;
					Transform t = box.transform;
					Vector3 scale = t.lossyScale;
					Vector3 centre = t.position + Vector3.Scale(box.center, scale);
					Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
					half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
					if (Mathf.Abs(ray.origin.x - centre.x) > half.x || Mathf.Abs(ray.origin.y - centre.y) > half.y)
						continue;
					// Where the ray enters the box along z; a ray starting inside hits at once.
					float near = (centre.z - dz * half.z - ray.origin.z) * dz;
					float far = (centre.z + dz * half.z - ray.origin.z) * dz;
					if (far < 0f)
						continue;
					float d = near < 0f ? 0f : near;
					if (d > distance || (hit && d >= hitInfo.distance))
						continue;
					hit = true;
					hitInfo.distance = d;
					hitInfo.collider = box;
					hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + dz * d);
				}
			}
			return hit;
		}
	}
}
