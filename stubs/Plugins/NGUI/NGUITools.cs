// Stand-in for NGUI (NGUITools): the helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab as a child of parent, at the parent's origin with no rotation or scale.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
