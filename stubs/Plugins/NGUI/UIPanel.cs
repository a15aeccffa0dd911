// Stand-in for NGUI (UIPanel): the root of a group of widgets drawn together; here it only keeps the
// depth that orders the groups.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
}
