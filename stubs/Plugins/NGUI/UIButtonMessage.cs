// Stand-in for NGUI (UIButtonMessage): when its object is clicked (UICamera's OnClick), sends the
// message functionName, with the clicked object, to target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && target != null && !string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
