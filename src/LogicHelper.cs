using UnityEngine;

/// <summary>
/// Small helpers for positions: a position kept as an array, and one axis of a local position set
/// while the others stay.
/// </summary>
public static class LogicHelper
{
	public static float[] ConvertToFloatArray(Vector3 v)
	{
		return new float[] { v.x, v.y, v.z };
	}

	public static void SetXtoLocalPosition(Transform t, float x)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(x, p.y, p.z);
	}

	public static void SetZtoLocalPosition(Transform t, float z)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(p.x, p.y, z);
	}
}
