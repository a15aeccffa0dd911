// Stand-in for NGUI (UIImageButton): a button that swaps its sprite on hover and press; the game only
// holds one in a field, so nothing of it is written here.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
