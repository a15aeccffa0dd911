/*
 * Drives a sprite that keeps a home position, base size, starting rotation and tint, and plays
 * frame-stepped move, scale, rotation and alpha animations back toward those values. Each SetAni*
 * call loads a step counter and a per-step delta, applies the first state at once and raises
 * AniProcessFlag. Update then advances every active track once per framePerCheck seconds, and each
 * track snaps to its final value on its last step. When all four counters reach zero the flag
 * drops and any frame queued by SetAfterAniFrame is shown.
 */
using UnityEngine;

public class cCard : MonoBehaviour
{
	private UISprite mSprite;

	// Depth
	private int cDepth;

	// Position
	public float orgPosX;
	public float orgPosY;
	public float orgPosZ;

	private bool savePosFlag;
	private float saveX;
	private float saveY;
	private float saveZ;

	// Scale
	private float orgScaleX;
	private float orgScaleY;
	private float orgScaleZ;

	// Rotation
	private float Qx;
	private float Qy;
	private float Qz;
	private float Qw;

	// Animation
	public float curPosX;
	public float curPosY;
	public float stepX;
	public float stepY;

	private float curScale;
	private float stepScale;

	private float curRot;
	private float stepRot;

	private float curBlend;
	private float tBlend;
	private float stepBlend;

	private int AniCount;
	private int ScaleCount;
	private int RotationCount;
	private int BlendCount;

	private bool AniProcessFlag;

	private bool clickUpflag;
	private float frameTick;
	private float framePerCheck;

	private bool afterAniPrc;
	public int afterAniFrame;

	/// <summary>
	/// Starts at the highest frame SetFrame accepts; frame N is drawn with the sprite named N-1.
	/// </summary>
	private int cFrame = 53;

	private string tagID = string.Empty;

	// Color
	private float cR;
	private float cG;
	private float cB;
	private float cA;

	public bool bMyCard;

	// Use this for initialization
	void Awake()
	{
		mSprite = GetComponent<UISprite>();
		GetComponent<UnityEngine.Collider>().enabled = false;
		AniProcessFlag = false;

		framePerCheck = 0.01f;
		// Base size in pixels; GetEdgeX and GetEdgeY use fixed halves of these defaults (138/2 =
		// 69, 192/2 = 96).
		orgScaleX = 138;
		orgScaleY = 192;
		orgScaleZ = 1;

		// Home position captured from the placed transform; move animations, AutoMove mode 0 and
		// EnableCollider all return here.
		orgPosX = transform.localPosition.x;
		orgPosY = transform.localPosition.y;
		orgPosZ = transform.localPosition.z;

		Qx = transform.localRotation.x;
		Qy = transform.localRotation.y;
		Qz = transform.localRotation.z;
		Qw = transform.localRotation.w;

		cR = 1f; cG = 1f; cB = 1f; cA = 1f;
	}

	// Use this for initialization
	void Start()
	{
		BoxCollider col = GetComponent<BoxCollider>();

		float temp_x = col.center.x;
		float temp_y = col.center.y;

		// Only the collider's z centre changes; x and y are kept.
		col.center = new Vector3(temp_x, temp_y, -30);
	}

	/// <summary>
	/// Sets the counter without raising AniProcessFlag and with zero steps, so once Update runs the
	/// card holds still until the last step snaps it home.
	/// </summary>
	public void AniCountSet(int count)
	{
		AniCount = count;

		stepX = 0;
		stepY = 0;
	}

	// Update is called once per frame
	void Update()
	{
		if (AniProcessFlag == false)
			return;


		frameTick += Time.deltaTime;
		// Time builds up until it reaches framePerCheck (0.01 s by default, changed by
		// SerFramePerDelay); resetting to zero drops the remainder, so at most one step runs per
		// rendered frame.
		if (frameTick < framePerCheck)
			return;
		frameTick = 0;

		// Transform
		if (AniCount > 0)
			UpdateAniTrans();

		// Scale
		if (ScaleCount > 0)
			UpdateAniScale();

		// Rotation
		if (RotationCount > 0)
			UpdateAniRotation();

		// Blend
		if (BlendCount > 0)
			UpdateAniBlend();

		if (AniCount == 0 && ScaleCount == 0 && RotationCount == 0 && BlendCount == 0)
		{
			AniProcessFlag = false;

			// Check After Animation Func.
			if (afterAniPrc == true)
			{
				afterAniPrc = false;
				SetFrame(afterAniFrame);
			}
		}
	}

	void UpdateAniTrans()
	{
		// Decrementing first means a count of N gives N-1 increments, then a snap on the Nth step.
		// Example: home x 100, start 0, count 4: x is 0 at once, then 25, 50, 75, and finally
		// exactly 100.
		AniCount--;

		if (AniCount == 0)
		{
			curPosX = orgPosX;
			curPosY = orgPosY;
		}
		else
		{
			curPosX += stepX;
			curPosY += stepY;
		}

		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);
	}

	void UpdateAniScale()
	{
		ScaleCount--;
		if (ScaleCount == 0)
		{
			curScale = 1f;
			// The last step uses the stored base size rather than the accumulated float, so
			// rounding errors do not remain.
			mSprite.width = (int)orgScaleX;
			mSprite.height = (int)orgScaleY;
		}
		else
		{
			curScale += stepScale;
			mSprite.width = (int)(orgScaleX * curScale);
			mSprite.height = (int)(orgScaleY * curScale);
		}
	}

	void UpdateAniRotation()
	{
		RotationCount--;

		// The last step restores the quaternion saved in Awake instead of trusting the summed Z
		// steps. With sRot 90 and count 3 the card turns +90 at once, then -30 twice, then snaps
		// back.
		if (RotationCount == 0)
		{
			curRot = 0;
			transform.localRotation = new Quaternion(Qx, Qy, Qz, Qw);
		}
		else
			transform.Rotate(new Vector3(0, 0, 1) * stepRot);
	}

	void UpdateAniBlend()
	{
		BlendCount--;
		if (BlendCount == 0)
		{
			Blending(tBlend);
		}
		else
		{
			curBlend += stepBlend;
			Blending(curBlend);
		}
	}

	public void SetFrame(int frame)
	{
		if (mSprite == null)		// Destory
			return;

		// Frame 0 hides the sprite and keeps cFrame. Values outside 1..53 are ignored. A valid
		// frame also resets the size, which cancels any scaling in progress.
		if(frame == 0)
		{
			mSprite.enabled = false;
			return;
		}

		if(frame < 1 || frame > 53)
			return;
		
		mSprite.spriteName = (frame-1).ToString();
		mSprite.enabled = true;

		cFrame = frame;

		mSprite.width = (int)orgScaleX;
		mSprite.height = (int)orgScaleY;
	}

	public int GetFrame()
	{
		return cFrame;
	}

	public void SetCardSprite()
	{
		// Only a sprite currently named "52" is replaced, and cFrame and visibility stay the same.
		if (mSprite.spriteName.Equals ("52")) 
		{
			mSprite.spriteName = (afterAniFrame-1).ToString ();
		}
	}

	public void SetAfterAniFrame(bool onOff, int frame)
	{
		afterAniPrc = onOff;
		afterAniFrame = frame;
	}

	public void SerFramePerDelay(float delay)
	{
		framePerCheck = delay;
	}

	public void EnableObject(bool onOff)
	{
		mSprite.enabled = onOff;
		if (onOff == false)
			EnableCollider(onOff);
	}

	public void EnableCollider(bool onOff)
	{
		GetComponent<Collider>().enabled = onOff;
		clickUpflag = false;
		// Re-enabling or disabling the collider also clears clickUpflag and returns the card home,
		// which undoes AutoMove offsets.
		transform.localPosition = new Vector3(orgPosX, orgPosY, orgPosZ);
	}

	public void SetColliderTagID(string tag_id)
	{
		tagID = tag_id;
		gameObject.tag = tag_id;
	}

	public void OnClickDown()
	{
	}

	public void OnClickUpToDisable()
	{
		// Fades alpha from 1 to 0.7 over 5 steps and enlarges the card to 1.2 times its size at
		// once.
		SetAniBlend(5, 1f, 0.7f);
		ScaleRate(1.2f, 1.2f, 1f);

		EnableCollider(false);
	}

	public void OnClickUpToEnable()
	{
		AutoMove(0, 0, 0);
		Blending(1f);
		ScaleRate(1f, 1f, 1f);

		EnableCollider(true);
	}

	public void OnClickDragDown()
	{
		// Raises only the draw depth and leaves cDepth alone, so RestoreDepth can put the card
		// back in its stored layer.
		DirectDepth(20);
		SetAniBlend(5, 1f, 0.7f);

		EnableCollider(false);

	}

	public void OnClickDragUp()
	{
		AutoMove(0, 0, 0);

		RestoreDepth();
		Blending(1f);
		EnableCollider(true);
	}
	public void OnFocusEnter()
	{
		ScaleRate(1.2f, 1.2f, 1f);
		Blending(1f);
	}

	public void OnFocusLeave()
	{
		ScaleRate(1f, 1f, 1f);
	}

	public bool IsClickUp()
	{
		return clickUpflag;
	}

	public void SetTintColor(Color col)
	{
		cR = col.r;
		cG = col.g;
		cB = col.b;
		cA = col.a;

		mSprite.color = new Color(col.r, col.g, col.b, col.a);
	}

	public void SetDepth(int depth)
	{
		if (mSprite != null)
		{
			// The sprite depth is one above the stored value, and z moves toward the camera: depth
			// 5 gives z -0.05.
			mSprite.depth = depth+1;
			cDepth = depth;
			orgPosZ = depth / 100f;
			orgPosZ = -orgPosZ;

			transform.localPosition = new Vector3(orgPosX, orgPosY, orgPosZ);
		}

	}

	public void DirectDepth(int depth)
	{
		if (mSprite != null)
		{
			mSprite.depth = depth+1;
		}
	}

	public void RestoreDepth()
	{
		if (mSprite != null)
		{
			mSprite.depth = cDepth+1;
		}
	}

	public void Blending(float per)
	{
		if (mSprite != null)
		{
			// Replaces only alpha; the RGB values come from the last SetTintColor call (white by
			// default).
			mSprite.color = new Color(cR, cG, cB, per);
		}

	}

	public void SetPosition(float x, float y, float z)
	{
		orgPosX = x;
		orgPosY = y;
		orgPosZ = z;

		transform.localPosition = new Vector3(orgPosX, orgPosY, orgPosZ);
	}

	public void AutoSRAndSetPosition(bool isSetPos, float x, float y, float z)
	{
		if (isSetPos)
		{
			// Only the first of repeated true calls saves the home position, so the first position
			// is what a later false call restores.
			if (savePosFlag == false)
			{
				saveX = orgPosX ;
				saveY = orgPosY ;
				saveZ = orgPosZ ;
			}

			orgPosX = x;
			orgPosY = y;
			orgPosZ = z;
			savePosFlag = true;
		}
		else
		{
			if (savePosFlag == true)
			{
				orgPosX = saveX;
				orgPosY = saveY;
				orgPosZ = saveZ;
			}
			savePosFlag = false;
		}

		transform.localPosition = new Vector3(orgPosX, orgPosY, orgPosZ);
	}

	public void SetScale(float x, float y, float z)
	{
		orgScaleX = x;
		orgScaleY = y;
		orgScaleZ = z;

		mSprite.width = (int)orgScaleX;
		mSprite.height = (int)orgScaleY;
	}

	public void ScaleRate(float x, float y, float z)
	{
		mSprite.width = (int)(orgScaleX * x);
		mSprite.height = (int)(orgScaleY * y);
	}

	public Vector3 GetOrgPosition()
	{
		return new Vector3(orgPosX, orgPosY, orgPosZ);
	}

	public void SetAniMoveEx(int fCount, float sx, float sy)
	{
		AniCount = fCount;

		// With zero steps the card is placed at the home position minus the start position, and
		// Update runs no move steps.
		if (fCount == 0)
		{
			stepX = orgPosX - sx;
			stepY = orgPosY - sy;
			curPosX = stepX;
			curPosY = stepY;
		}
		else
		{
			stepX = (orgPosX - sx) / fCount;
			stepY = (orgPosY - sy) / fCount;
			curPosX = sx;
			curPosY = sy;
		}

		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);

		frameTick = 0;
		AniProcessFlag = true;
	}

	public void SetAniMove(int fCount, float sx, float sy)
	{
		// Ignored entirely while CardMgr.Instance.isExit is set.
		if (CardMgr.Instance.isExit)
			return;
		
		AniCount = fCount;

		// Unlike SetAniMoveEx, zero steps places the card exactly at home.
		if (fCount == 0)
		{
			stepX = orgPosX - sx;
			stepY = orgPosY - sy;
			curPosX = orgPosX;
			curPosY = orgPosY;
		}
		else
		{
			stepX = (orgPosX - sx) / fCount;
			stepY = (orgPosY - sy) / fCount;
			curPosX = sx;
			curPosY = sy;
		}

		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);
		
		frameTick = 0;
		AniProcessFlag = true;
	}
	
	public void SetAniScale(int fCount, float sScale)
	{
		ScaleCount = fCount;
		curScale = sScale;
		// Scale goes from sScale toward 1. Example: 0.5 over 5 steps gives a step of 0.1 and
		// widths 69, 82, 96, 110, 124, then 138, with each value truncated to an int.
		stepScale = (1-sScale) / fCount;
		
		mSprite.width = (int)(orgScaleX * curScale);
		mSprite.height = (int)(orgScaleY * curScale);

		frameTick = 0;
		AniProcessFlag = true;
	}
	
	public void SetAniRotation(int fCount, float sRot)
	{
		RotationCount = fCount;
		curRot = sRot;
		stepRot = sRot / fCount;
		stepRot = -stepRot;
		
		transform.Rotate(new Vector3(0, 0, 1) * curRot);
		
		frameTick = 0;
		AniProcessFlag = true;
	}
	
	public void SetAniBlend(int fCount, float sB, float tB)
	{
		BlendCount = fCount;
		curBlend = sB;
		tBlend = tB;
		// The last step sets exactly tB, so float drift in stepBlend does not build up.
		stepBlend = (tB - sB) / fCount;
		
		Blending(curBlend);
		
		frameTick = 0;
		AniProcessFlag = true;
	}
	
	public void AutoMove(int mode, float ax, float ay)
	{
		// Moves the card at once and does not animate it. Mode 2 adds to the current position, and
		// any other mode just re-applies that position.
		if (mode == 0)				// Auto Restore
		{
			curPosX = orgPosX;
			curPosY = orgPosY;
		}
		else if (mode == 1)			// Auto Exchange
		{
			curPosX = orgPosX + ax;
			curPosY = orgPosY + ay;
		}
		else if (mode == 2)			// Auto Restore add
		{
			curPosX += ax;
			curPosY += ay;
		}

		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);
	}

	public float GetEdgeX()
	{	
		// Measures from the current position, so these follow animations but not size changes made
		// with SetScale.
		return transform.localPosition.x - 69f;
	}

	public float GetEdgeY()
	{
		return transform.localPosition.y + 96f;
	}

	public bool GetMyCard()
	{
		return bMyCard;
	}

	public void SetMyCard(bool btemp)
	{
		bMyCard = btemp;
	}
}
