/*
 * Shows an emoticon balloon that pops in and fades out. EnableMessage(true, id) sets the face,
 * resets the timers and starts the scale animation. Update then grows the face to double size and
 * back, waits until two seconds have passed, fades both sprites over one more second, and hides
 * them.
 */
using UnityEngine;

public class PanCEmo:MonoBehaviour{
	private			UISprite				mGnd;
    private         UISprite                mFace;
	private			bool					activeMode;
	private			float					checkTick;
	private			float					frameTick;
	
	private			float					curScale;
	private			int						aniStep;
    public          int                     mode;

    void Awake(){
        mGnd        = transform.FindChild("EmoGnd").GetComponent<UISprite>();
        mFace       = transform.FindChild("EmoFace").GetComponent<UISprite>();
        
    }
	void Start () {
        EnableMessage(false,1);
        SetGround();
	}
	void Update () {
		if(!activeMode)return;
		
		checkTick 					+= Time.deltaTime;		// for hide
		
		if(aniStep>0){
			frameTick 				+= Time.deltaTime;		// for scale

			// Scale steps happen at most every 0.02 seconds, and this return also skips the fade
			// check until the pop animation ends.
			if(frameTick<0.02f)return;

			frameTick				= 0;
			if(aniStep==1){
				if(curScale<2.0f)	curScale+=1.0f/10;
				else aniStep		=  2;
			} else {
				if(curScale>1.0f)	curScale-=1.0f/10;
				else aniStep		= 0;
			}			
			SetScaleRate(curScale);
		}
		
		if(checkTick<2.0f)return;
		
		// Clamping to 3 keeps alpha from going negative: at 2.5 seconds alpha is 0.5, and at 3 it
		// is 0 and the balloon hides.
		if(checkTick>3.0f)checkTick	 = 3.0f;
		
		SetBlend(3.0f-checkTick);
		
		if(checkTick>=3.0f){
			EnableMessage(false,1);
		}
	}
	void SetBlend(float per){
        mGnd.color               = new Color(1,1,1,per);
        mFace.color              = new Color(1,1,1,per);
	}
	void SetScaleRate(float per){
        
        // The face size is 90 times the scale, so 1.0 gives 90 and 2.0 gives 180.
        mFace.width              = (int)(90*per);
        mFace.height              = (int)(90*per);
    }
    void SetGround(){
        // The balloon sprite number is mode plus 2, so mode 0 uses Balloon2.
        int nID                 = 2+mode;
        mGnd.spriteName         = "Balloon"+nID.ToString();
    }
    public void EnableMessage(bool onOff,int nID){
        if(onOff){
            // Out-of-range ids fall back to emoticon 1 rather than being ignored.
            if(nID<1 || nID>20)nID      = 1;
            mFace.spriteName            = "emoticon"+nID.ToString();
			
			checkTick					= 0;
			SetBlend(1);
			
			frameTick					= 0;
			curScale					= 1.0f;
			aniStep						= 1;
			
			SetScaleRate(curScale);
        } else
			aniStep						= 0;
		
		activeMode						= onOff;

		mGnd.enabled     			    = onOff;
        mFace.enabled                   = onOff;
    }

    public void SetOptionGround(int nMode){
        mode                    = nMode;
        SetGround();
    }
}
