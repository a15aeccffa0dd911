// Stand-in for NGUI (UIInput): a text input field; the typed value is shown on its label, and each
// value set is told to what the scene joins to it (functionName sent to target), as NGUI's input
// tells its text's changes. There is no keyboard here: the host sets value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public GameObject target;
	public string functionName;

	[SerializeField]
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (label != null)
				label.text = value;
			if (target != null && !string.IsNullOrEmpty(functionName))
				target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
