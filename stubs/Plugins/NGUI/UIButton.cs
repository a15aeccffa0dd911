// Stand-in for NGUI (UIButton): isEnabled turns the object's collider on and off, so that a disabled
// button is not hit by UICamera's raycast and gets no click.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get
		{
			Collider c = collider;
			return c != null && c.enabled;
		}
		set
		{
			Collider c = collider;
			if (c != null)
				c.enabled = value;
		}
	}
}
