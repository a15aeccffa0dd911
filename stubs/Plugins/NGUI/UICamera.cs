// Stand-in for NGUI (UICamera): the UI camera's event dispatch. Each frame it casts a ray from its
// camera through the mouse and sends the object under it OnHover(true/false) when that object changes,
// OnPress(true) when the button goes down, OnPress(false) on release and then OnClick if the release
// is over the pressed object.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	GameObject hovered;
	GameObject pressed;

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}

	void Update()
	{
		Camera cam = GetComponent<Camera>();
		currentCamera = cam;

		GameObject hit = null;
		RaycastHit rh;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out rh, float.PositiveInfinity))
			hit = rh.collider.gameObject;

		if (hit != hovered)
		{
			if (hovered != null)
				hovered.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
			hovered = hit;
			if (hit != null)
				hit.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
		}

		if (Input.GetMouseButtonDown(0))
		{
			pressed = hit;
			if (hit != null)
				hit.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}

		if (Input.GetMouseButtonUp(0) && pressed != null)
		{
			GameObject released = pressed;
			pressed = null;
			released.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (released == hit)
				released.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
