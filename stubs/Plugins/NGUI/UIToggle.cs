// Stand-in for NGUI (UIToggle): a check box whose value flips when it is clicked.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick()
	{
		value = !value;
	}
}
