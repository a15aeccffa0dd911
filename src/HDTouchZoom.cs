/*
 * Tracks two touch gestures each frame as bit flags in one status word, which callers read through
 * GetTouchStatus. EnableTouchZoom and EnableTouchRotate set mode bits in activeMode, and Update
 * runs only the trackers whose bits are set. Zoom compares the two-finger distance with the
 * previous frame's distance, while rotate records the single touch's phase and position. Switching
 * a gesture on or off clears that gesture's flags.
 */
using UnityEngine;

public class HDTouchZoom : MonoBehaviour
{
	public static HDTouchZoom Instance;
	
	/// <summary>
	/// Mode bits such as this one are stored in activeMode, and the low-valued gesture bits are
	/// stored in TouchStatus.
	/// </summary>
	const uint activeZoom = 0x00010000;
	const uint ZoomMagnify = 0x00000001;
	const uint ZoomReducing = 0x00000002;

	float TouchDistance;
	uint TouchStatus;

	const uint activeRotate = 0x00100000;
	const uint PhaseBegan = 0x00000010;
	const uint PhaseMoved = 0x00000020;	
	
	Vector2 PrevPoint;
	float rotateRate;

	uint activeMode = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		TouchDistance = 0.0f;
		TouchStatus = 0;
	}

	void Update()
	{
		if (activeMode == 0)
			return;

		if ( (activeMode & activeZoom) != 0)
			UpdateZoom();

		if ((activeMode & activeRotate) != 0) {
			UpdateRotate();
		}
	}


	void UpdateZoom ()
	{
		if( Input.touchCount > 1 )
		{
			float nDist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			// Equal distance keeps the previous direction flag. TouchDistance starts at 0, and is 0
			// again once the fingers lift, so the first two-finger frame of a pinch reports Magnify.
			if(nDist > TouchDistance)
			{
				TouchStatus |= ZoomMagnify;
				TouchStatus &= (~ZoomReducing);
			}
			else if(nDist < TouchDistance)
			{
				TouchStatus &= (~ZoomMagnify);
				TouchStatus |= ZoomReducing;
			}

			TouchDistance = nDist;
		}
		else {
			TouchStatus &= (~ZoomMagnify);
			TouchStatus &= (~ZoomReducing);
			TouchDistance = 0.0f;
		}
	}

	void UpdateRotate ()
	{
		// Any other touch count, two-finger zoom included, clears both phase flags, and PrevPoint
		// keeps its last value.
		if(Input.touchCount == 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				TouchStatus |= PhaseBegan;
				TouchStatus &= (~PhaseMoved);
				PrevPoint = Input.GetTouch(0).position;
			}

			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				TouchStatus &= (~PhaseBegan);
				TouchStatus |= PhaseMoved;
				PrevPoint = Input.GetTouch(0).position;
			}
		} 
		else {
			TouchStatus &= (~PhaseBegan);
			TouchStatus &= (~PhaseMoved);
		}
	}

	public uint GetTouchStatus()
	{
		return TouchStatus;
	}

	public void EnableTouchZoom(bool onOff)
	{
		if (onOff)
			activeMode |= activeZoom;
		else
			activeMode &= ~activeZoom;

		// Cleared on both enable and disable, so callers never read a flag left over from before
		// the switch.
		TouchStatus &= (~ZoomMagnify);
		TouchStatus &= (~ZoomReducing);
	}

	public void EnableTouchRotate(bool onOff)
	{
		if (onOff)
			activeMode |= activeRotate;
		else
			activeMode &= ~activeRotate;

		TouchStatus &= (~PhaseBegan);
		TouchStatus &= (~PhaseMoved);
	}
}
