// Stand-in for NGUI (UIInput): a text input field; the typed value is shown on its label. There is no
// keyboard here: the host sets value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;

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
		}
	}
}
