using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frame animations of scene objects (move, scale, rotation, blend), one entry each, advanced in
/// Update one frame (1/60 s) at a time. An entry starts when enabled, or after its timer; it changes
/// the object from its start value back to the state it had when it started ("seek"), or with
/// aniEx_OneTurn out to the value and back once. With aniAutoDel a finished entry is deleted.
/// </summary>
public class AniTickMgr : MonoBehaviour
{
	public static AniTickMgr Instance;

	// frame counts under direction names: PlayerInfo0 passes them where PlayerInfo1..3 pass 12
	public enum aniDirectMode
	{
		aniD_Right	= 12,
		aniD_Up		= 12
	}

	public uint aniEx_OneTurn	= 1 << 0;	// go out to the value and come back once
	public uint aniAutoDel		= 1 << 1;	// delete the entry when it has finished

	const float frameTime = 1.0f / 60.0f;

	class AniObject
	{
		public long index;
		public GameObject obj;
		public bool active;
		public bool running;
		public uint mode;
		public float delay;

		public Vector3 homePos, homeScale;
		public Quaternion homeRot;

		public int moveFrames, moveLeft;
		public float jX, jY;
		public bool moveTurn;

		public int scaleFrames, scaleLeft;
		public float scale;
		public bool scaleTurn;

		public int rotFrames, rotLeft;
		public float rot;

		public int blendFrames, blendLeft;
		public UIWidget widget;
		public float blendFrom, blendTo;
	}

	List<AniObject> aniObjects = new List<AniObject>();
	long lastIndex;
	float frameTick;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		frameTick += Time.deltaTime;
		for (int i = 0; i < aniObjects.Count; i++)
		{
			AniObject a = aniObjects[i];
			if (a.active && !a.running && a.delay > 0)
			{
				a.delay -= Time.deltaTime;
				if (a.delay <= 0)
					StartAni(a);
			}
		}
		while (frameTick >= frameTime)
		{
			frameTick -= frameTime;
			for (int i = aniObjects.Count - 1; i >= 0; i--)
			{
				AniObject a = aniObjects[i];
				if (a.obj == null) {
					aniObjects.RemoveAt(i);
				} else if (a.running && !StepAni(a)) {
					a.running = false;
					a.active = false;
					if ((a.mode & aniAutoDel) != 0)
						aniObjects.RemoveAt(i);
				}
			}
		}
	}

	// the start: the object's state now is where the animation ends
	void StartAni(AniObject a)
	{
		Transform t = a.obj.transform;
		a.homePos = t.localPosition;
		a.homeScale = t.localScale;
		a.homeRot = t.localRotation;
		a.moveLeft = a.moveFrames;
		a.scaleLeft = a.scaleFrames;
		a.rotLeft = a.rotFrames;
		a.blendLeft = a.blendFrames;
		a.running = true;
		Apply(a);
	}

	// one frame; false when every part has ended
	bool StepAni(AniObject a)
	{
		if (a.moveLeft > 0)		a.moveLeft--;
		if (a.scaleLeft > 0)	a.scaleLeft--;
		if (a.rotLeft > 0)		a.rotLeft--;
		if (a.blendLeft > 0)	a.blendLeft--;
		Apply(a);
		return a.moveLeft > 0 || a.scaleLeft > 0 || a.rotLeft > 0 || a.blendLeft > 0;
	}

	// the part of the way from home to the value, for the frames left
	static float Part(int left, int frames, bool oneTurn)
	{
		float r = (float)left / frames;
		if (oneTurn)
			return 1 - Mathf.Abs(2 * r - 1);
		return r;
	}

	void Apply(AniObject a)
	{
		Transform t = a.obj.transform;
		if (a.moveFrames > 0) {
			float p = Part(a.moveLeft, a.moveFrames, a.moveTurn);
			t.localPosition = new Vector3(a.homePos.x + a.jX * p, a.homePos.y + a.jY * p, a.homePos.z);
		}
		if (a.scaleFrames > 0) {
			float p = Part(a.scaleLeft, a.scaleFrames, a.scaleTurn);
			t.localScale = a.homeScale * (1 + (a.scale - 1) * p);
		}
		if (a.rotFrames > 0) {
			t.localRotation = a.homeRot * Quaternion.Euler(0, 0, a.rot * Part(a.rotLeft, a.rotFrames, false));
		}
		if (a.blendFrames > 0 && a.widget != null) {
			Color c = a.widget.color;
			c.a = a.blendTo + (a.blendFrom - a.blendTo) * Part(a.blendLeft, a.blendFrames, false);
			a.widget.color = c;
		}
	}

	AniObject Find(long ind)
	{
		for (int i = 0; i < aniObjects.Count; i++)
			if (aniObjects[i].index == ind)
				return aniObjects[i];
		return null;
	}

	// the object's last added entry
	AniObject Find(GameObject obj)
	{
		for (int i = aniObjects.Count - 1; i >= 0; i--)
			if (aniObjects[i].obj == obj)
				return aniObjects[i];
		return null;
	}

	//----- entries
	public long AddAniObject(GameObject obj)
	{
		return AddAniObject(obj, true);
	}

	// newEntry false: the object's entry, if it has one, is used again from the start
	public long AddAniObject(GameObject obj, bool newEntry)
	{
		AniObject a = newEntry ? null : Find(obj);
		if (a == null) {
			a = new AniObject();
			a.index = ++lastIndex;
			aniObjects.Add(a);
		} else {
			long ind = a.index;
			aniObjects[aniObjects.IndexOf(a)] = a = new AniObject();
			a.index = ind;
		}
		a.obj = obj;
		return a.index;
	}

	public void DelAniObject(GameObject obj)
	{
		aniObjects.RemoveAll(a => a.obj == obj);
	}

	//----- animations: frames, then the value the object starts from (or turns at)
	public void SetAniMoveSeek(long ind, int frame, float jX, float jY, uint exMode)
	{
		SetMove(Find(ind), frame, jX, jY, exMode);
	}

	public void SetAniMoveSeek(GameObject obj, int frame, float jX, float jY, uint exMode)
	{
		SetMove(Find(obj), frame, jX, jY, exMode);
	}

	void SetMove(AniObject a, int frame, float jX, float jY, uint exMode)
	{
		if (a == null) return;
		a.moveFrames = frame;
		a.jX = jX;
		a.jY = jY;
		a.moveTurn = (exMode & aniEx_OneTurn) != 0;
	}

	public void SetAniScale(long ind, int frame, float scale, uint exMode)
	{
		AniObject a = Find(ind);
		if (a == null) return;
		a.scaleFrames = frame;
		a.scale = scale;
		a.scaleTurn = (exMode & aniEx_OneTurn) != 0;
	}

	public void SetAniRotation(long ind, int frame, float rot)
	{
		AniObject a = Find(ind);
		if (a == null) return;
		a.rotFrames = frame;
		a.rot = rot;
	}

	// the widget's alpha from one value to the other
	public void SetAniBlend(GameObject obj, UIWidget widget, int frame, float from, float to)
	{
		AniObject a = Find(obj);
		if (a == null) return;
		a.blendFrames = frame;
		a.widget = widget;
		a.blendFrom = from;
		a.blendTo = to;
	}

	//----- start
	public void EnableActiveMode(long ind, bool onOff, uint mode)
	{
		Enable(Find(ind), onOff, mode, 0);
	}

	public void EnableActiveMode(GameObject obj, bool onOff, uint mode)
	{
		Enable(Find(obj), onOff, mode, 0);
	}

	// starts after delay seconds
	public void EnableActiveTimerMode(long ind, bool onOff, uint mode, float delay)
	{
		Enable(Find(ind), onOff, mode, delay);
	}

	public void EnableActiveTimerMode(GameObject obj, bool onOff, uint mode, float delay)
	{
		Enable(Find(obj), onOff, mode, delay);
	}

	void Enable(AniObject a, bool onOff, uint mode, float delay)
	{
		if (a == null) return;
		a.mode = mode;
		a.active = onOff;
		a.running = false;
		a.delay = delay;
		if (onOff && delay <= 0)
			StartAni(a);
	}

	//----- one call: a new entry, started at once and deleted when done
	// from (x, y) to where the object is
	public void UTIL_Move(GameObject obj, int frame, float x, float y)
	{
		Vector3 pos = obj.transform.localPosition;
		long ind = AddAniObject(obj);
		SetAniMoveSeek(ind, frame, x - pos.x, y - pos.y, 0);
		EnableActiveMode(ind, true, aniAutoDel);
	}

	// from scale times its size to its size
	public void UTIL_Scale(GameObject obj, int frame, float scale)
	{
		long ind = AddAniObject(obj);
		SetAniScale(ind, frame, scale, 0);
		EnableActiveMode(ind, true, aniAutoDel);
	}

	// out to scale times its size and back, after delay seconds
	public void UTIL_ScaleOneTurnTimer(GameObject obj, int frame, float scale, float delay)
	{
		long ind = AddAniObject(obj);
		SetAniScale(ind, frame, scale, aniEx_OneTurn);
		EnableActiveTimerMode(ind, true, aniAutoDel, delay);
	}
}
