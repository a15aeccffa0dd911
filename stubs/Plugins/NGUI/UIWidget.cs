// Stand-in for NGUI (UIWidget): the base of the kit's widgets, held in memory with its colour, depth
// and size; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	// NGUI sizes the widget to the pixels of its sprite or texture; there is no atlas here to take a
	// size from, so the size stays as it was set.
	public virtual void MakePixelPerfect()
	{
	}
}
