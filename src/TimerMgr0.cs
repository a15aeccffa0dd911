/*
 * Runs one countdown bar at a time. EnableTimer starts it, and Update widens the cover sprite with
 * the elapsed share of the total time and plays the timer sound as the end nears. At the end it
 * resets itself and reports the stored ID to SceneMain.TimerEnd. Time spent with the application
 * paused is added back from the real-time clock, so the count follows wall time. SetMode switches
 * between a short bar and a long one turned a quarter turn.
 */
using UnityEngine;

public class TimerMgr0 : MonoBehaviour
{
	public	static TimerMgr0 Instance;
	public 	UISprite 	mGround;
	public 	UISprite 	mCover;
    
	float 				totTime = 5.0f;
    float               barLength = 240;
    
    bool				activeMode = false;
	float				frameTick = 0;
	float				curTime = 0.0f;
	int					flashFrame = 0;
	float				noticeTime = 11.0f;			// SOUND OUT QUALIFICATION TIME FOR 10 SECOND
	float				stepCheck = 0;
	int					timerID;
	/// <summary>
	/// Rotations as set in the scene, saved so SetMode can restore them.
	/// </summary>
	Quaternion			Qgnd, Qcvr;
    bool                typeNormal = true;

    public  bool	    bApplicationPause;
    public  bool        bFirstPause;
    float   			fPauseTime;
    
	void Awake ()
	{
	    Instance = this;
		Qgnd = new Quaternion (mGround.transform.localRotation.x, mGround.transform.localRotation.y, mGround.transform.localRotation.z, mGround.transform.localRotation.w);
		Qcvr = new Quaternion (mCover.transform.localRotation.x, mCover.transform.localRotation.y, mCover.transform.localRotation.z, mCover.transform.localRotation.w);
	}
	// Use this for initialization
	void Start ()
	{
		ResetContents ();
	}
	
	public	void	ResetContents()
	{
		if (mGround != null)
			mGround.enabled = false;
        if (mCover != null)
		    mCover.enabled = false;
		activeMode = false;
		frameTick = 0.0f;
		curTime = 0.0f;
		
		noticeTime = 11.0f;
	}
	// Update is called once per frame
	void Update ()
	{
		if (activeMode == false) return;
		
		curTime += Time.deltaTime;
		frameTick += Time.deltaTime;
		
		// Work runs at most once per 10 ms of frame time, and the skipped frames still add to
		// curTime.
		if (frameTick < 0.01f)
			return;
		
		frameTick = 0;
		// The end is checked before a pause's length is added, so a count that a pause carried
		// past its end finishes on the following tick.
		if (curTime >= totTime)
		{
			ResetContents();
			SceneMain.Instance.TimerEnd(timerID);
			return;
		}
		if (bApplicationPause)
		{
			if (bFirstPause)
			{
				// the wall-clock time the pause took, added to the count
				fPauseTime = Time.realtimeSinceStartup - fPauseTime;
				curTime += fPauseTime;
				bApplicationPause = false;       
			    bFirstPause = false;
			}
			else
			{
				// A resume flag with no recorded pause start takes now as the start, so the next
				// tick adds only the gap since then.
				fPauseTime = Time.realtimeSinceStartup;
				bFirstPause = true;
			}
		}
		
		// Example: totTime 5 and curTime 2 give 0.4, which makes a cover 96 wide in normal mode
		// (240 × 0.4).
		float fTimer = curTime / totTime;
		if (fTimer > stepCheck)
		{
			stepCheck += (1.0f / 60.0f);
		}
		SetCoverRate (fTimer);
		
		float	fRemained = totTime - curTime;
		// From the start value 11, the sound plays when 11 and then 6 seconds remain. After that
		// noticeTime is -2, which the remaining time never reaches before the end check fires.
		// With a total under 6 seconds, both plays come on the first two ticks.
		if (fRemained <= noticeTime)
		{
			SOUND.Instance.playGround (SOUNDIDX.NS_TIMER, false);
			noticeTime -= 5f;
			if (noticeTime <= 5f)
				noticeTime = -2f;
		}
		
		if (flashFrame < 2)
			flashFrame++;
		else
			flashFrame = 0;
		
	}
	
    public	void	SetTotTimer (float tot)
	{
		totTime = tot;
	}
	/// <summary>
	/// Takes the remaining time. Call it after SetTotTimer and after EnableTimer, since EnableTimer
	/// sets curTime back to 0.
	/// </summary>
	public	void	SetCurTime (float nTime)
	{
		curTime = totTime - nTime;
	}
	
	public	void	SetTimerID (int tID)
	{
		timerID = tID;
	}
	/// <summary>
	/// Turning on restarts the count from zero and clears any pause flag, and the full bar shows
	/// until the first tick. Turning off only hides the bar and resets the count.
	/// </summary>
	public	void	EnableTimer (bool onOff, int timerEndID)
	{
		if (onOff == false)
		{
			ResetContents();
			return;
		}
		
		SetCoverRate (1.0f);
		curTime = 0.0f;
		frameTick = 0.0f;
		// a pause from before this count is not its own
		bApplicationPause = false;
		activeMode = true;
		stepCheck = 55.0f / 60.0f;
		
		timerID	= timerEndID;
		
		mGround.enabled = true;
		mCover.enabled = true;
	}
	void		SetCoverRate (float per)
	{
		mCover.width	= (int) (barLength * per);
		mCover.height	= 22;
	}
    public  void	SetMode(bool normalMode)
    {
        typeNormal = normalMode;
        if (normalMode == true)
        {
            barLength                   = 240;
            mGround.transform.localPosition = new Vector3 (60, 105, -1);
            mGround.width				= 250;
            mGround.height				= 34;
            mGround.transform.localRotation = new Quaternion(Qgnd.x, Qgnd.y, Qgnd.z, Qgnd.w);
            
            mCover.transform.localPosition  = new Vector3 (180, 105, -1);
            mCover.width				= 240;
            mCover.height				= 22;
            mCover.transform.localRotation   = new Quaternion(Qcvr.x, Qcvr.y, Qcvr.z, Qcvr.w);
        }
        else
        {
            barLength                   = 480;
            mGround.transform.localPosition = new Vector3 (-320, -24, -20);
            mGround.width				= 500;
            mGround.height				= 34;
            // Rotate adds to the current rotation, so it starts from the rotation saved in Awake:
            // calling this again does not turn the bar further.
            mGround.transform.localRotation = new Quaternion(Qgnd.x, Qgnd.y, Qgnd.z, Qgnd.w);
            mGround.transform.Rotate (new Vector3 (0,0,1) * 90);
            
            mCover.transform.localPosition  = new Vector3 (-320, 217, -20);
            mCover.width				= 480;
            mCover.height				= 22;
            mCover.transform.localRotation   = new Quaternion(Qcvr.x, Qcvr.y, Qcvr.z, Qcvr.w);
            mCover.transform.Rotate (new Vector3 (0,0,1) * 90);
        }
    }
    void	OnApplicationPause(bool pause)
    {
        // The pause starts now; the first Update after the resume adds its length to the count,
        // whether or not a frame ran between the two messages.
        if (pause)
        {
            fPauseTime = Time.realtimeSinceStartup;
            bFirstPause = true;
        }
        else
            bApplicationPause = true;
    }
}
