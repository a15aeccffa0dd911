// Stand-in for NGUI (UIGrid): lays its children out in cells, in memory.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Children per row; 0 puts them all in one row.
	public int maxPerLine;

	// Places the children in their order from this object's origin: left to right cellWidth apart,
	// and a row cellHeight lower after each maxPerLine of them.
	public void Reposition()
	{
		int x = 0;
		int y = 0;
		foreach (Transform child in transform)
		{
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
