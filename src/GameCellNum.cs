/*
 * Drives one sprite that shows a number glyph or an i_gold or i_silver icon, and plays simple
 * tweens on it. Awake caches the sprite and records the starting local position, rotation and
 * default size. Each SetAni* call arms one channel (move, scale, rotation or alpha) with a step
 * count and a per-step increment. Update then advances every armed channel once per framePerCheck
 * seconds. Each channel snaps to its rest value on its last step. When all four counts reach zero,
 * the animation stops and, if SetAfterAniFrame armed it, one final SetFrame runs.
 */
using UnityEngine;

public class GameCellNum : MonoBehaviour {
	
	private UISprite mSprite;
		
	string mFontType = "NG";
	int cDepth;
	int cFrame = 53;
	
	//Position
	float orgPosX;
	float orgPosY;
	float orgPosZ;
	float orgScaleX;
	float orgScaleY;
	float orgScaleZ;
	float Qx,Qy,Qz,Qw;
	float curPosX;
	float curPosY;
	float stepX;
	float stepY;
	
	//Scale
	float curScale;
	float stepScale;
	
	//Rotation
	float curRot;
	float stepRot;

	//Blend
	float curBlend;
	float tBlend;
	float stepBlend;
	
	//Frame
	int AniCount;
	int ScaleCount;
	int RotationCount;
	int BlendCount;
	bool AniProcessFlag;
	
	float frameTick;
	/// <summary>
	/// Minimum seconds between animation steps. It is 0.01 by default and can be changed by
	/// SerFramePerDelay; at most one step runs per Update call.
	/// </summary>
	float framePerCheck;
	
	bool afterAniPrc = false;
	int afterAniFrame = 0;

	
	private void Awake()
	{
		mSprite = GetComponent<UISprite>();
		AniProcessFlag = false;
		framePerCheck = 0.01f;
		
		// Default glyph size in pixels. SetFrame, ScaleRate and the scale tween compute width and
		// height from these values.
		orgScaleX = 40;
		orgScaleY = 52;
		orgScaleZ = 1;

		orgPosX = transform.localPosition.x;
		orgPosY = transform.localPosition.y;
		orgPosZ = transform.localPosition.z;
		curPosX = orgPosX;
		curPosY = orgPosY;
	
		Qx = transform.localRotation.x;
		Qy = transform.localRotation.y;
		Qz = transform.localRotation.z;
		Qw = transform.localRotation.w;
	}
	
	//---------------
	// Init.
	//--------------
	void Start()
	{
		if(mSprite != null) mSprite.enabled = false;
	}
		
	//---------------
	// Update
	//---------------	
	void Update () {
			
		if(AniProcessFlag == false) return;
				
		// Elapsed time builds up until it passes framePerCheck, then resets to zero. Any remainder
		// is dropped, so a long frame still yields only one step.
		frameTick += Time.deltaTime;
		if(frameTick < framePerCheck) return;
		frameTick = 0f;
		    
		if(AniCount > 0) // animation
        {
			UpdateAniTrans();
        }
		if(ScaleCount > 0)  // Scale
		{
			UpdateAniScale();
		}
		if(RotationCount > 0) // Rotation
		{
			UpdateAniRotation();
		}
		if(BlendCount > 0) // Blend
		{
			UpdateAniBlend();
		}

		// The animation ends only once every channel is idle. Only then does the optional
		// after-animation frame get applied.
		if(AniCount == 0 && ScaleCount == 0 && RotationCount == 0 && BlendCount == 0)
		{
			AniProcessFlag = false;
			if(afterAniPrc == true)
			{
				afterAniPrc = false;
				SetFrame(afterAniFrame);
			}
		}
	}


	void UpdateAniTrans()
	{
		// On the last step the position snaps exactly to orgPos instead of adding stepX or stepY
		// again, so float rounding cannot leave it short of the target.
		AniCount--;
		if(AniCount == 0)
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
		if(ScaleCount == 0)
		{
			curScale = 1f;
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
		if(RotationCount == 0)
		{
			curRot = 0f;
			transform.localRotation = new Quaternion(Qx,Qy,Qz,Qw);
		}
		else
		{
			// Rotation builds up on the transform itself. The last step restores the quaternion
			// saved in Awake.
			transform.Rotate(new Vector3(0,0,1) * stepRot);
		}
	}
	
	void UpdateAniBlend()
	{
		BlendCount--;
		if(BlendCount == 0)
		{
			// The last step sets the alpha to tBlend exactly, not to the accumulated curBlend.
			Blending(tBlend);
		}
		else
		{
			curBlend += stepBlend;
			Blending(curBlend);
		}
	}



	//---------------
	// Font
	//---------------
	public void SetFontType(int typeInx)
	{
		mFontType = "NG";
		if(typeInx == 1) mFontType = "NB";
	}
		
	public void SetFrame(int numInx)
	{
		cFrame = numInx;
		// Indices 13 and 14 pick the icon sprites at 32×32. Any other index joins the font prefix
		// with the number, so prefix NB and 7 give NB7, at 40×52.
		if(numInx == 13 || numInx == 14) 
		{
			if(numInx == 13) mSprite.spriteName = "i_gold";
			else if(numInx == 14) mSprite.spriteName = "i_silver";
			
			orgScaleX = 32;
			orgScaleY = 32;
			orgScaleZ = 1;
			mSprite.width = (int)orgScaleX;
			mSprite.height = (int)orgScaleY;
		}
		else
		{
			mSprite.spriteName = mFontType + numInx.ToString();
		
			orgScaleX = 40;
			orgScaleY = 52;
			orgScaleZ = 1;
			mSprite.width = (int)orgScaleX;
			mSprite.height = (int)orgScaleY;
		}
	}	
	
	/// <summary>
	/// This overload does not update cFrame, so GetFrame keeps returning the last index passed to
	/// SetFrame(int).
	/// </summary>
	public void SetFrame(string fontName, int numInx)
	{
		mSprite.spriteName = fontName + numInx.ToString();
	
		orgScaleX = 40;
		orgScaleY = 52;
		orgScaleZ = 1;
		mSprite.width = (int)orgScaleX;
		mSprite.height = (int)orgScaleY;
	}	
	
	public int GetFrame()
	{
		return cFrame;
	}
	
	public void SetAfterAniFrame(bool onOff, int frame)
	{
		afterAniPrc = onOff;
		afterAniFrame = frame;
	}
			
	//---------------
	// Set
	//---------------
	public void SerFramePerDelay(float delay)
	{
		framePerCheck = delay;
	}

	public void EnableObject(bool onOff)
	{
		mSprite.enabled = onOff;
	}

	public void SetDepth(int depth)
	{
		if(mSprite != null)
		{
			mSprite.depth = depth;
			cDepth = depth;
		}
	}
	
	/// <summary>
	/// This changes the depth without recording it, so RestoreDepth can return to the value stored
	/// by SetDepth.
	/// </summary>
	public void DirectDepth(int depth)
	{
		if(mSprite != null)
		{
			mSprite.depth = depth;
		}
	}
	
	public void RestoreDepth()
	{
		if(mSprite != null)
		{
			mSprite.depth = cDepth;
		}
	}
		
	public void Blending(float per)
	{
		if(mSprite != null)
		{
			mSprite.color = new Color(1,1,1,per);
		}
	}
	
	public void SetPosition(float x, float y, float z)
	{
		orgPosX = x;
		orgPosY = y;
		orgPosZ = z;
		curPosX = x;
		curPosY = y;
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
	
	//---------------
	// Ani
	//---------------
	//Position
	public void SetAniMove(int fCount, float sx, float sy)
	{
		AniCount = fCount;
		// The move starts at (sx, sy) and steps back to orgPos. For example, orgPosX 100, sx 40
		// and fCount 6 give stepX 10: five steps reach 90, and the sixth snaps to 100.
		stepX = ((orgPosX - sx) / fCount);
		stepY = ((orgPosY - sy) / fCount);
		
		curPosX = sx;
		curPosY = sy;
		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);
		
		frameTick = 0;
		AniProcessFlag = true;
	}
	
	//Scale
	public void SetAniScale(int fCount, float sScale)
	{
		ScaleCount = fCount;
		curScale = sScale;
		// The scale runs from sScale toward 1. With sScale 0.5 and fCount 5, each step adds 0.1.
		stepScale = (1 - sScale) / fCount;
		
		mSprite.width = (int)(orgScaleX * curScale);
		mSprite.height = (int)(orgScaleY * curScale);
		
		frameTick = 0;
		AniProcessFlag = true;
	}
	
	//Rotation
	public void SetAniRotation(int fCount, float sRot)
	{
		RotationCount = fCount;
		curRot = sRot;
		// The rotation applies sRot degrees about Z at once, then each step turns back by
		// sRot/fCount.
		stepRot = sRot / fCount;
		stepRot = -stepRot;

		transform.Rotate(new Vector3(0,0,1) * curRot);

		frameTick = 0;
		AniProcessFlag = true;
	}
	
	//Blend
	public void SetAniBlend(int fCount, float sB, float tB)
	{
		BlendCount = fCount;
		curBlend = sB;
		tBlend = tB;
		stepBlend = (tB - sB) / fCount;
		
		Blending(curBlend);
		
		frameTick = 0;
		AniProcessFlag = true;
	}	
	
	//---------------
	// Move
	//---------------
	public void AutoMove(int mode, float ax, float ay )
	{
		// Mode 0 returns to the original position, mode 1 offsets from it, and mode 2 offsets from
		// the current position. Any other mode just reapplies the current position.
		if(mode == 0)
		{
			curPosX = orgPosX;
			curPosY = orgPosY;
		}
		else if(mode == 1)
		{
			curPosX = orgPosX + ax;
			curPosY = orgPosY + ay;
		}
		else if(mode == 2)
		{
			curPosX += ax;
			curPosY += ay;
		}
		transform.localPosition = new Vector3(curPosX, curPosY, orgPosZ);
	}
}
