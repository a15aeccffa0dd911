// Stand-in for the Unity engine (UnityEngine.Camera): only the orthographic UI camera's mapping of a
// screen point to a ray; nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		// (0,0) is the bottom-left pixel; the screen centre is the camera's position; the screen's
		// height spans orthographicSize * 2 world units; the ray looks along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width * 0.5f) * unit, (position.y - Screen.height * 0.5f) * unit, 0f);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}
}
