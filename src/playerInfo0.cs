/*
 * Drives one player's seat panel on a card-game table: the avatar, the name, level and money
 * labels, turn and status marks, and a 30-cell animated score readout. Public Enable and Set
 * methods, called by other game code, set sprites and positions and set or clear bits in the
 * activeMode mask. Update then runs only the per-frame animations whose bits are set, each paced
 * by its own tick accumulator. Awake must run first, because it publishes Instance, caches the
 * money label and exit-mark transforms and creates the score cells that Start positions and
 * ResetContents hides.
 */
using UnityEngine;
using System;

public class PlayerInfo0 : MonoBehaviour
{
	// Action mode
	const uint aniTEJokbo	= 0x00000001;
	const uint aniAllKill	= 0x00000002;
	
	const uint aniTie		= 0x00000004;
	const uint aniWin		= 0x00000008;
	const uint aniLose		= 0x00000010;

	const uint actionAvata 	= 0x00010000;
	const uint actionWaiting =0x00020000;
	
	/// <summary>
	/// Set in Awake, so it refers to whichever PlayerInfo0 awoke last.
	/// </summary>
	public static PlayerInfo0 Instance;
	public UIPanel panelScore;
	public GameObject        pfNum;	
	public UISprite mAvata;
	public UITexture mAvataTex;	
	public UILabel mID;
	public UILabel mLevel;
	public UILabel mMoney;
	public UISprite mMyTurn;
	public UISprite mSetOK;
	public UISprite mTEJokboAni;
	public UISprite mAllKillAni; 
	public UISprite mTie;	
	public UISprite mWin;	
	public UISprite mLose;	
	
	public UISprite mJokbo;
	public UISprite uSPJokbo;
	public UISprite mStepBox;
	
	public UISprite mWaiting;
	public UISprite mExitMark;
	public UISprite mRuleOut;

	public UISprite  goldMark;
	public UISprite  usHOST;
	public UILabel   ulSilverMoney;
	public UISprite  ussilverMark;
	public UISprite  ussLevelExp;
	public UISprite  usIN_ICON;
	
    /// <summary>
    /// Thirty score cells: EnableScore draws into cells 0-14, and ResetScore gives cells 15-29 a
    /// second font type.
    /// </summary>
    GameObject[]    Score = new GameObject[30];
    GameCellNum[]   cScore = new GameCellNum[30];
    	
	/// <summary>
	/// Zero means no animation is running, and Update returns at once.
	/// </summary>
	uint activeMode = 0x00000000;
	
	float frameTick = 0.0f;
	int   aniTEJokboFrame = 0;
	
	float    frameAllKillTick = 0.0f;
	int	     aniAllKillFrame = 0;	
	/// <summary>
	/// Shared by the tie, win and lose updates; EnableTieWinLose turns all three off before
	/// enabling at most one, so only one of them advances these at a time.
	/// </summary>
	float    frameRTick = 0.0f;
	int	     aniRFrame = 0;	
	
	float  frameAvataTick = 0.0f;
	/// <summary>
	/// Avatar alpha between 0 and 1; vectorAvata true means it is fading in.
	/// </summary>
	float  curAvata = 1.0f;
	bool   vectorAvata = false;
	
	float   frameWaitTick = 0.0f;
	/// <summary>
	/// Alpha of the waiting sprite; vectorWait true means it is rising.
	/// </summary>
	float	blendWaitVal = 1.0f;
	bool	vectorWait = false;
	/// <summary>
	/// Set by the first SetPhotoAvatar or SetDirectAvatar call, which blocks further requests until
	/// SetAvata with index 20-23 clears it.
	/// </summary>
	bool 	checkUpdateAvatar = false;

	/// <summary>
	/// Original local position of the money label as [x, y, z], the anchor every SetUserInfoMoney
	/// layout starts from.
	/// </summary>
	float []posGold;
	Vector3 	exitmarkinitpos;
	Vector3 	exitmarkinitscale;
	Quaternion  exitmarkinitrotation;


	/// <summary>
	/// Position of the right-most score character; EnableScore steps left from here.
	/// </summary>
	float    scoreX = 450.0f;
	float    scoreY = -69.0f;

	void Awake()
	{
		Instance = this;

		// Captured before any SetUserInfoMoney call moves the label, so each later layout starts
		// from the designed position rather than from the last one.
		posGold = LogicHelper.ConvertToFloatArray( mMoney.transform.localPosition );
		// Must run before Start, which positions the cells through cScore.
		CreatePrefab(0,30);
		// The exit mark's rest pose, handed to the animator each time SetAvataExitReserveMark
		// turns the mark on.
		exitmarkinitpos = mExitMark.transform.localPosition;
		exitmarkinitscale = mExitMark.transform.localScale;
		exitmarkinitrotation = mExitMark.transform.localRotation;
	}

	/// <summary>
	/// Instantiates entry copies of pfNum under panelScore and caches each copy's GameCellNum;
	/// startInx + entry must not exceed 30.
	/// </summary>
	void CreatePrefab(int startInx,int entry)
    {
        for(int i=0;i<entry;i++){
            Score[startInx+i] = NGUITools.AddChild( panelScore.gameObject,pfNum);
            cScore[startInx+i] = (GameCellNum)Score[startInx+i].GetComponent("GameCellNum");
        }
    }
    
    /// <summary>
    /// Places entry cells in a row starting at x, stepping by stepX, each scaled to 40 by 52.
    /// </summary>
    void InitPos(float x,float y,float stepX,int startInx,int startDepth,int entry)
    {
        for(int i=0;i<entry;i++){
            cScore[startInx+i].SetPosition( x,y,0.0f );
            cScore[startInx+i].SetScale( 40.0f,52.0f,1.0f );

            startDepth++;
            x += stepX;
        }
    }
    
    void Start()
    {
		if( mAvata != null ) mAvata.spriteName = "CT4";
		if( mID != null )    mID.text = string.Empty;
		if( mLevel != null ) mLevel.text = string.Empty;
		if( mMoney != null ) mMoney.text = string.Empty;
		goldMark.enabled = false;

        // Both groups start at the same x; EnableScore repositions each cell it draws anyway.
        InitPos( scoreX,scoreY,26.0f,0,21,15 );	// Total 15 Numbers
        InitPos( scoreX,scoreY,26.0f,15,37,15 );	// Total 15 Numbers
        
        // Runs after positioning so every cell starts hidden.
        ResetContents();
	}
	
	/// <summary>
	/// Clears every animation bit, hides the score cells and each status sprite, and reapplies the
	/// language-dependent sprite names; MakePixelPerfect resizes each sprite to its newly chosen
	/// image.
	/// </summary>
	public void ResetContents()
	{
		activeMode = 0x00000000;

		ResetScore();
		// Passing false only hides the mark; no exit animation is started.
		SetAvataExitReserveMark(false);

		if( mMyTurn != null        ) mMyTurn.enabled = false;
		if( mSetOK != null         ) {
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mSetOK.spriteName = "Tsetok";
			else
				mSetOK.spriteName = "Tsetok_en";			
			mSetOK.MakePixelPerfect();
			mSetOK.enabled = false;
		}
		if( mTEJokboAni != null    ) mTEJokboAni.enabled = false;
		if( mAllKillAni != null    ) mAllKillAni.enabled = false;

		// Tie, win and lose are hidden through SetActive on their GameObjects, matching the
		// EnableAni methods; the blink updates then toggle the sprite's enabled flag inside the
		// active object.
		if( mTie != null ) {
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mTie.spriteName = "TIE";
			else
				mTie.spriteName = "TIE";
			mTie.MakePixelPerfect();
			mTie.gameObject.SetActive(false);
		}
		if( mWin != null ) {
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mWin.spriteName = "WIN";
			else
				mWin.spriteName  = "WIN_en";	
			mWin.MakePixelPerfect();			
			mWin.gameObject.SetActive(false);
		}
		if( mLose != null ) {
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mLose.spriteName = "LOSE";
			else
				mLose.spriteName = "LOSE_en";
			mLose.MakePixelPerfect();
			mLose.gameObject.SetActive(false);
		}
		if( uSPJokbo != null       ) uSPJokbo.enabled = false;
		if( mJokbo != null         ) mJokbo.enabled = false;
		if( mStepBox != null       ) mStepBox.enabled = false;
		if( mWaiting != null       ) mWaiting.enabled = false;
		if( mExitMark != null      ) mExitMark.enabled = false;
		
		usHOST.enabled             = false;
		
		if( mRuleOut != null ) {
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mRuleOut.spriteName = "T_ruleout";
			else
				mRuleOut.spriteName = "T_ruleout_en";
			mRuleOut.MakePixelPerfect();
			mRuleOut.enabled = false;
		}
	}
	
	/// <summary>
	/// Cells 0-14 get font type 0 and cells 15-29 font type 1, and all are hidden; EnableScore
	/// calls this first so no digits from an earlier score remain.
	/// </summary>
	void ResetScore()
	{
		for( int i = 0; i < 30; i++ ) {
			if( i < 15 ) cScore[i].SetFontType(0);
			else		 cScore[i].SetFontType(1);
			cScore[i].EnableObject(false);
		}
	}
	
	/// <summary>
	/// Each bit is tested independently, so any mix of the animations advances in the same frame.
	/// </summary>
	void Update()
	{
		if( activeMode == 0x00000000 ) return;
		
		//---------//---------//---------//---------/
		//  Avata Animation
		//---------//---------//---------//---------/
		if( (activeMode & actionAvata) != 0 )
		{
			UpdateAvata();
		}
		
		//---------//---------//---------//---------/
		//  Waiting Animation
		//---------//---------//---------//---------/
		if( (activeMode & actionWaiting) != 0 )
		{
			UpdateWaiting();
		}
		
		//---------//---------//---------//---------/
		//  Jokbo Animation
		//---------//---------//---------//---------/
		if( (activeMode & aniTEJokbo) != 0 )
		{
			UpdateAniEJokbo();
		}
		
		//---------//---------//---------//---------/
		//  All Kill Animation
		//---------//---------//---------//---------/
		if( (activeMode & aniAllKill) != 0 )
		{
			UpdateAniAllKill();
		}
		
		//---------//---------//---------//---------/
		//  Tie Animation
		//---------//---------//---------//---------/
		if( (activeMode & aniTie) != 0 )
		{
			UpdateAniTie();
		}

		//---------//---------//---------//---------/
		//  Win Animation
		//---------//---------//---------//---------/
		if( (activeMode & aniWin) != 0 )
		{
			UpdateAniWin();
		}
		
		//---------//---------//---------//---------/
		//  Lose Animation
		//---------//---------//---------//---------/
		if( (activeMode & aniLose) != 0 )
		{
			UpdateAniLose();
		}
	}

	//---------//---------//---------//---------/
	//  Update
	//---------//---------//---------//---------/
	void UpdateAvata()
	{
		// One 0.04 alpha step per 0.02 s at most, so a full fade from 1 to 0 takes 25 steps, about
		// 0.5 s, before it reverses. Resetting the tick to zero discards any overshoot, so at low
		// frame rates it steps once per frame.
		frameAvataTick += Time.deltaTime;
		if( frameAvataTick < 0.02f ) return;
		
		frameAvataTick = 0.0f;
		
		if( vectorAvata == true ) {
			curAvata += 0.04f;
			if( curAvata >= 1.0f ) {
				curAvata = 1.0f;
				vectorAvata = false;
			}
		} else {
			curAvata -= 0.04f;
			if( curAvata <= 0.0f ) {
				curAvata = 0.0f;
				vectorAvata = true;
			}
		}
		mAvata.color = new Color(1.0f,1.0f,1.0f,curAvata);
	}
	
	void UpdateWaiting()
	{
		frameWaitTick += Time.deltaTime;
		// A negative tick is the hold set when the fade reaches full alpha: starting from -2 the
		// sprite stays opaque for about 2 seconds before the next step.
		if( frameWaitTick < 0.0f ) return;  // delay in Waiting
		if( frameWaitTick < 0.02f ) return;
		
		frameWaitTick = 0.0f;
		
		if( vectorWait == true ) {
			blendWaitVal += 0.04f;
			if( blendWaitVal >= 1.0f ) {
				blendWaitVal = 1.0f;
				vectorWait = false;
				frameWaitTick = -2.0f;		// delay in Waiting
			}
		} else {
			blendWaitVal -= 0.04f;
			// There is no clamp on the way down: from 1.0 it takes 24 steps to reach about 0.04,
			// which is below 0.05, so the direction flips there.
			if( blendWaitVal < 0.05f ) 
				vectorWait = true;
		}
		mWaiting.color = new Color(1.0f,1.0f,1.0f,blendWaitVal);
	}
		
	void UpdateAniEJokbo()
	{
		frameTick += Time.deltaTime;
		if( frameTick < 0.1f ) return;
		
		frameTick = 0.0f;
		
		// Every 0.1 s the last character of the current sprite name is replaced by a frame index
		// from 0 to 4, e.g. "TEJokbo_2_0", "TEJokbo_2_1" through "TEJokbo_2_4", then back to "_0";
		// sprite names must end in a single frame digit.
		aniTEJokboFrame++;
		int newFrame = (aniTEJokboFrame % 5);
		string baseName = mTEJokboAni.spriteName.Substring( 0,mTEJokboAni.spriteName.Length - 1 );
		mTEJokboAni.spriteName = baseName + newFrame.ToString();
	}

	//---------//---------//---------//---------/
	//  All Kill
	//---------//---------//---------//---------/
	void UpdateAniAllKill()
	{
		frameAllKillTick += Time.deltaTime;
		if( frameAllKillTick < 0.02f ) return;
		
		frameAllKillTick = 0.0f;
		
		aniAllKillFrame++;
		// Bit 4 of the counter gives 16 ticks shown, then 16 hidden: counts 1-15 visible and 16-31
		// hidden, so each phase lasts about 0.32 s at 0.02 s per tick.
		if( ((aniAllKillFrame>>4) & 0x01) == 0 )
			mAllKillAni.enabled = true;
		else
			mAllKillAni.enabled = false;
	}

	//---------//---------//---------//---------/
	//  Tie
	//---------//---------//---------//---------/
	void UpdateAniTie()
	{
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.4f ) return;
			
		frameRTick = 0.0f;
		
		aniRFrame++;
		// Toggles every 0.4 s; the first tick brings aniRFrame to 1, so the sprite hides first.
		if( (aniRFrame & 0x01) == 0 )
			mTie.enabled = true;
		else
			mTie.enabled = false;
	}
	
	//---------//---------//---------//---------/
	//  Win
	//---------//---------//---------//---------/
	void UpdateAniWin()
	{
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.2f ) return;
			
		frameRTick = 0.0f;
		
		// Cycles aniRFrame through 0, 1, 2 and 3 every 0.2 s; the win sprite's visibility stays as
		// EnableAniWin set it.
		if( aniRFrame < 3 )  aniRFrame++;
		else				aniRFrame = 0;
	}
	
	//---------//---------//---------//---------/
	//  Lose
	//---------//---------//---------//---------/
	void UpdateAniLose()
	{
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.4f ) return;
			
		frameRTick = 0.0f;
		
		aniRFrame++;
		if( (aniRFrame & 0x01) == 0 )
			mLose.enabled = true;
		else
			mLose.enabled = false;
	}


	//---------//---------//---------//---------/
	//  Functions
	//---------//---------//---------//---------/
	public void SetUserInfoMoney( string sMoney, long money )
	{
		// money is counted in hundredths: money / 100 is the gold part and money % 100 the silver
		// part, so 123456 gives gold 1234 and silver 56. Below 1,000,000 both parts can show; from
		// 1,000,000 up only gold is shown. An empty sMoney hides the gold and silver marks and the
		// silver label, leaving mMoney as it was.
		if( sMoney.Length > 0 )
		{	
			float   setposx = 0.0f;

			if( money < 1000000 ) 
			{
				long   lcMoney = money / 100;
				long   rcMoney = money % 100;
		
				ulSilverMoney.enabled = true;
				ussilverMark.enabled = true;
				
				if( lcMoney > 0 )
				{
					mMoney.text = gPTBuffer.GetMoneyString(lcMoney);
					mMoney.enabled = true;
					goldMark.enabled = true;
					// In the mixed layout the gold label sits 30 left of the anchor to make room
					// for silver; the same -30 is applied to the gold mark and the silver label so
					// they line up with it.
					mMoney.transform.localPosition = new Vector3(posGold[0]-30,posGold[1],posGold[2]);

					mMoney.text = gPTBuffer.GetMoneyString(lcMoney);
					// Label widths are scaled by 0.6 before use as offsets. For example, a label
					// width of 100 and a mark width of 20 give setposx = 30 + 10 = 40, placing the
					// gold mark at x 10.
					setposx = (mMoney.width*0.6f)/2;
					setposx += goldMark.width / 2.0f;
					goldMark.transform.localPosition = new Vector3( setposx - 30,0,0 );
					setposx += 14.0f;

					if( rcMoney > 0 )
					{
						ulSilverMoney.text = gPTBuffer.GetMoneyString(rcMoney);
						setposx += ulSilverMoney.width * 0.6f;
						setposx += goldMark.width;
						
						ulSilverMoney.transform.localPosition = new Vector3(mMoney.transform.localPosition.x+setposx-30,
												ulSilverMoney.transform.localPosition.y,ulSilverMoney.transform.localPosition.z);

						// The silver mark's x is recomputed from the gold mark's x rather than
						// from the running setposx.
						setposx = goldMark.transform.localPosition.x + ulSilverMoney.width * 0.6f;
						setposx += ussilverMark.width+5.0f;
						ussilverMark.transform.localPosition = new Vector3( setposx-3,0,0 );
					}
					else
					{
						ulSilverMoney.enabled = false;
						ussilverMark.enabled = false;
					}
				}
				else
				{
					mMoney.enabled = false;
					goldMark.enabled = false;
	
					// Without a gold part, the silver label takes the anchor position and its mark
					// sits just right of the label's scaled half-width.
					ulSilverMoney.transform.localPosition = new Vector3(posGold[0],posGold[1],posGold[2]);

					ulSilverMoney.text = gPTBuffer.GetMoneyString(rcMoney);
					setposx += (ulSilverMoney.width*0.6f)/2;
					setposx += ussilverMark.width/2.0f;
					ussilverMark.transform.localPosition = new Vector3( setposx-3,0,0 );
				}
			} 
			else
			{
				// The silver remainder is dropped from the display here; 123456789 shows 1234567
				// gold, placed at the anchor with no -30 shift.
				long   lcMoney = money / 100;

				ulSilverMoney.enabled = false;
				ussilverMark.enabled = false;
	
				mMoney.transform.localPosition = new Vector3(posGold[0],posGold[1],posGold[2]);
				mMoney.enabled = true;
				goldMark.enabled = true;
				
				mMoney.text = gPTBuffer.GetMoneyString(lcMoney);
				setposx = (mMoney.width*0.6f)/2;
				setposx += goldMark.width / 2.0f;
				goldMark.transform.localPosition = new Vector3( setposx,0,0 );
			}
		} else {
			goldMark.enabled = false;
			ulSilverMoney.enabled = false;
			ussilverMark.enabled = false;
		}
	}
	
	/// <summary>
	/// Only indices 20-23 show a sprite: they select "CT1" to "CT4", hide the photo texture and
	/// clear checkUpdateAvatar so the next photo request goes through. Indices 0-19 only hide the
	/// sprite, and out-of-range indices change nothing.
	/// </summary>
	public void SetAvata( int index )
	{
		// index : 0-9 -> idx+1, 10-19 -> idx-9, 20-23 -> idx-19
		if( index < 0 || index > 23 ) 	return;
		
		if( index < 10 ) {
			int lcIndex = index + 1;

			// Avata is here.
			mAvata.enabled = false;
		} else if( index < 20 ) {
			int mcIndex = index - 9;
			
			// Avata is here.
			mAvata.enabled = false;
		} else {
			int fcIndex = index - 19;

			// disconnected view.
			mAvata.spriteName = "CT" + fcIndex.ToString();
			mAvata.enabled = true;	// show disconnect avata.
		 	mAvataTex.enabled = false;

		 	checkUpdateAvatar = false;
		}
	}

	/// <summary>
	/// Sends at most one request until SetAvata resets the flag; AvtDownloader loads the image into
	/// mAvataTex.
	/// </summary>
	public void SetPhotoAvatar( string fname, bool isPhoto, int man_woman )
	{
		if( checkUpdateAvatar ) return;

		checkUpdateAvatar = true;
		
		AvtDownloader.Instance.setPhotoAvt( fname, mAvataTex, isPhoto, man_woman );
	}

	public void SetDirectAvatar( string fname, bool isPhoto, int man_woman )
	{
		if( checkUpdateAvatar ) return;

		checkUpdateAvatar = true;
		AvtDownloader.Instance.setPhotoAvt( fname, mAvataTex, isPhoto, man_woman );
	}

	public bool isAvataExitReserveMark()	{	return mExitMark.enabled;	}
	/// <summary>
	/// Turning the mark on restarts its animation from the rest pose cached in Awake.
	/// </summary>
	public void SetAvataExitReserveMark( bool onOff )
	{
		mExitMark.enabled = onOff;
		if( onOff ) DrarezaGameMain.Instance.AniObjectTypeB( mExitMark.gameObject ,exitmarkinitscale,exitmarkinitpos,exitmarkinitrotation);
	}
		                                    
	/// <summary>
	/// The position depends on extend mode and is only set when turning on. While the rule-out mark
	/// is visible, EnableJokbo and EnableSPJokbo force mJokbo hidden.
	/// </summary>
	public void SetRuleOut( bool onOff )
	{
		if( onOff == true ) {
			if( DrarezaGameMain.Instance.isExtendMode() )
				mRuleOut.transform.localPosition = new Vector3(-60.0f,260.0f,0);
			else
				mRuleOut.transform.localPosition = new Vector3(28.0f,145.0f,0);
		}			
		mRuleOut.enabled = onOff;
	}
	
	public void CheckVibrationOfRuleOut()
	{
		// Vibrates only when the rule-out mark is visible and vibration is enabled in SceneMain.
		if( mRuleOut.enabled && SceneMain.Instance.vibeFlag )
			Handheld.Vibrate();
	}

	public void SetHostMark( bool onOff )
	{
		usHOST.enabled = onOff;
	}
	
	public void EnableMyTurn( bool onOff )
	{
		mMyTurn.enabled = onOff;
	}

	/// <summary>
	/// Shows the first frame without setting the aniTEJokbo bit, so frames do not cycle until
	/// EnableAniEJokbo runs. Outside English only spJokbo 1, 3, 5 and 13 pick a sprite; other
	/// values keep the previous name.
	/// </summary>
	public void ReadyAniEJokbo( int spJokbo )
	{
		if( gPTBuffer.curLanguage == LANGUAGE.ENGLISH ) 
			mTEJokboAni.spriteName = "TEJokbo0";	// init to North Jokbo
		else
		{
			if( spJokbo == 1 )			mTEJokboAni.spriteName = "TEJokbo_0_0";
			else if( spJokbo == 3 )		mTEJokboAni.spriteName = "TEJokbo_2_0";
			else if( spJokbo == 5 )		mTEJokboAni.spriteName = "TEJokbo_4_0";
			else if( spJokbo == 13 )	mTEJokboAni.spriteName = "TEJokbo_13_0";
		}
		mTEJokboAni.enabled = true;

		EnableSPJokboOnMaking( true, spJokbo );
	}
	
	public void ActionAniEJokbo( int spJokbo )
	{
		EnableAniEJokbo( true, spJokbo );
	}
	
	/// <summary>
	/// Resets the frame counter and sprite name to frame 0 so the cycle restarts; spJokbo 0 always
	/// hides mJokbo. The bit is set before the name reset, which is fine because Update runs later
	/// in the frame.
	/// </summary>
	public void EnableAniEJokbo( bool onOff, int spJokbo )
	{
		if( onOff == true ) {
			mTEJokboAni.transform.localPosition = new Vector3(4.0f, 127.0f,0);
		}

		mTEJokboAni.enabled = onOff;
		if( spJokbo == 0 )
			EnableSPJokbo( false, spJokbo );
		else
			EnableSPJokbo( onOff, spJokbo );
		aniTEJokboFrame = 0;
		if( onOff == true ) activeMode |=  aniTEJokbo;
		else				activeMode &= ~aniTEJokbo;

		if( gPTBuffer.curLanguage == LANGUAGE.ENGLISH ) 
			mTEJokboAni.spriteName = "TEJokbo0";	// init to North Jokbo
		else
		{
			if( spJokbo == 1 )			mTEJokboAni.spriteName = "TEJokbo_0_0";
			else if( spJokbo == 3 )		mTEJokboAni.spriteName = "TEJokbo_2_0";
			else if( spJokbo == 5 )		mTEJokboAni.spriteName = "TEJokbo_4_0";
			else if( spJokbo == 13 )	mTEJokboAni.spriteName = "TEJokbo_13_0";
		}
	}
	
	/// <summary>
	/// Restarts the blink from count 0 with a visible sprite.
	/// </summary>
	public void EnableAniAllKill( bool onOff )
	{
		if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
			mAllKillAni.spriteName = "All_kill1";
		else
			mAllKillAni.spriteName = "All_kill1_en";
		mAllKillAni.MakePixelPerfect();
		mAllKillAni.enabled = onOff;
		
		aniAllKillFrame = 0;
		if( onOff == true ) activeMode |=  aniAllKill;
		else				activeMode &= ~aniAllKill;
	}
	
	/// <summary>
	/// Reached only through EnableTieWinLose, which keeps tie, win and lose mutually exclusive.
	/// </summary>
	void EnableAniTie( bool onOff )
	{
		mTie.gameObject.SetActive(onOff);
		aniRFrame = 0;
		if( onOff == true ) activeMode |=  aniTie;
		else				activeMode &= ~aniTie;
	}
	
	void EnableAniWin( bool onOff )
	{
		mWin.gameObject.SetActive(onOff);
		aniRFrame = 0;
		if( onOff == true ) {
			activeMode |=  aniWin;
			// Winning also animates the mJokbo sprite, but only if it is currently visible.
			EnableAniJokbo();
		} else {
			activeMode &= ~aniWin;
		}
	}
	
	void EnableAniLose( bool onOff )
	{
		mLose.gameObject.SetActive(onOff);
		aniRFrame = 0;
		if( onOff == true ) activeMode |=  aniLose;
		else				activeMode &= ~aniLose;
	}
	
	public void EnableTieWinLose( bool onOff, int index )
	{
		// All three are cleared first so at most one shows; an index other than 0, 1 or 2 leaves
		// them all off.
		EnableAniTie(false);
		EnableAniWin(false);
		EnableAniLose(false);

		if( onOff == false ) return;
		
		if( index == 0 ) {		//Tie
			EnableAniTie( onOff );
		} else if( index == 1 ) {	//Win
			EnableAniWin( onOff );
		} else if( index == 2 ) {	//Lose
			EnableAniLose( onOff );
		}
	}
	
	/// <summary>
	/// A level outside 0-9 keeps the previous sprite name but still shows it when onOff is true; a
	/// visible rule-out mark overrides onOff.
	/// </summary>
	public void EnableJokbo( bool onOff, int level )
	{
		if( mRuleOut.enabled == true )
			onOff = false;
			
		if( onOff == true && level >= 0 && level <= 9 ) 
			mJokbo.spriteName = "JB" + level.ToString();
		mJokbo.enabled = onOff;
	}
	
	public void EnableAniJokbo()
	{
		if( mJokbo.enabled == true ) {
			DrarezaGameMain.Instance.AniObjectTypeA( mJokbo.gameObject,(int)AniTickMgr.aniDirectMode.aniD_Right,2.0f,0.0f,20.0f,1.0f,2.0f );
		}	
	}
	
	/// <summary>
	/// Levels 1-13 map to F_JSP0-F_JSP12 and English overrides any of them; other levels outside
	/// English keep the previous name. The size is fixed at 180 by 28 before the slide animation
	/// starts.
	/// </summary>
	public void EnableSPJokbo( bool onOff, int level )
	{
		if( mRuleOut.enabled == true )
			onOff = false;

		if( onOff == true ) {
			if( level > 0 && level <= 13 )
				mJokbo.spriteName = "F_JSP" + (level-1).ToString();
			if( gPTBuffer.curLanguage == LANGUAGE.ENGLISH )
				mJokbo.spriteName = "F_Jackpot";
			mJokbo.width = 180;
			mJokbo.height = 28;
			DrarezaGameMain.Instance.AniObjectTypeA( mJokbo.gameObject,(int)AniTickMgr.aniDirectMode.aniD_Right,2.0f,0.0f,20.0f,1.0f,2.0f );
		}
		mJokbo.enabled = onOff;
	}
	
	public void EnableSPJokboOnMaking( bool onOff, int level )
	{
		if( onOff == true ) {
			// Levels 1-13 map to F_JSP0-F_JSP12; English then overrides any of them with the
			// jackpot sprite.
			if( level > 0 && level <= 13 ) 
				uSPJokbo.spriteName = "F_JSP" + (level-1).ToString();
			if( gPTBuffer.curLanguage == LANGUAGE.ENGLISH ) 
				uSPJokbo.spriteName = "F_Jackpot";
		}
		uSPJokbo.enabled = onOff;
		// Placement depends on SceneMain's extend mode; the sprite then animates upward.
		if( onOff == true ) {
			if( SceneMain.Instance.isExtendModeMake() )
				uSPJokbo.transform.localPosition = new Vector3(30.0f,-20.0f,-34);
			else
				uSPJokbo.transform.localPosition = new Vector3(140.0f,-80.0f,-34);
			DrarezaGameMain.Instance.AniObjectTypeA( uSPJokbo.gameObject,(int)AniTickMgr.aniDirectMode.aniD_Up,2.0f,0.0f,20.0f,0.1f,0.9f );
		}
	}
	
	/// <summary>
	/// score is in hundredths and its sign is kept only as a prefix; from 10000 whole units up the
	/// silver part is dropped. Example: score -45 gives lScore 0 and sScore 45, so valStr is
	/// "-45S". Read from the right, 'S' goes to cell 14 at x 450, '5' to cell 13 at 420, '4' to
	/// cell 12 at 390 and '-' to cell 11 at 360.
	/// </summary>
	public void EnableScore( bool onOff, long score )
	{
		ResetScore();
		if( onOff == false )   return;
		
        long  oldScore = score;
        
        float  curx = scoreX;
        float  cury = scoreY;
        int     index = 0;
 
        if( score < 0 ) score = -score;
        
        string valStr;
        long lScore = score / 100;
        long sScore = score % 100;
        bool  isGold = false;

		if( lScore >= 10000 ) {
			sScore = 0;
		}

        if( lScore > 0 ) {
            isGold = true;
            valStr = gPTBuffer.GetMoneyString(lScore) + "G";
            if( sScore > 0 )
	            valStr = valStr + sScore.ToString() + "S";
		} else {
	        valStr = sScore.ToString() + "S";
		}
 
		if( oldScore < 0 ) {
			valStr = "-" + valStr;
		} else {
			valStr = "+" + valStr;
		}


		int baseIndex = index;
		// The walk starts at cell 14 and moves one cell left per character; capping the length at
		// 15 keeps the index at 0 or above.
		index += 14;

        int length = valStr.Length;
		if( length > 15 ) length = 15;
		isGold = false;
        for( int i = 0; i < length; i++ ) {
        
    		int  buffIndex = (length - 1) - i;
    		                      
			string FontName = "NB";
			// isGold is reset to false before the walk, so digits after the G (the S part, read
			// first) use NB and the flip at 'G' makes the whole-unit digits use NG.
			if( isGold ) FontName = "NG";
    		if( valStr[buffIndex] == '0' )	{	cScore[index].SetFrame(FontName,0);		}			            
    		
    		else if( valStr[buffIndex] == '1' )	{	cScore[index].SetFrame(FontName,1);		}			                       
    
    		else if( valStr[buffIndex] == '2' )	{	cScore[index].SetFrame(FontName,2);		}
    											
    		else if( valStr[buffIndex] == '3' )	{	cScore[index].SetFrame(FontName,3);		}
						            							
    		else if( valStr[buffIndex] == '4' )	{	cScore[index].SetFrame(FontName,4);		}
    											
    		else if( valStr[buffIndex] == '5' )	{	cScore[index].SetFrame(FontName,5);		}

    		else if( valStr[buffIndex] == '6' )	{	cScore[index].SetFrame(FontName,6);		}
    
    		else if( valStr[buffIndex] == '7' )	{	cScore[index].SetFrame(FontName,7);		}
    											
    		else if( valStr[buffIndex] == '8' )	{	cScore[index].SetFrame(FontName,8);		}
    											
    		else if( valStr[buffIndex] == '9' )	{	cScore[index].SetFrame(FontName,9);		}
    		
    		else if( valStr[buffIndex] == ',' )	{	cScore[index].SetFrame(FontName,10); 	}

    		else if( valStr[buffIndex] == '-' )	{	cScore[index].SetFrame("NB",12); 		}

    		else if( valStr[buffIndex] == '+' )	{	cScore[index].SetFrame("NG",11); 		}

    		else if( valStr[buffIndex] == 'G' )	{	cScore[index].SetFrame(13);			isGold = !isGold;		}
    
    		else if( valStr[buffIndex] == 'S' )	{	cScore[index].SetFrame(14);		}

			// A comma is drawn 6 right of its normal slot, and the cursor then moves only 13 left
			// in total, so commas take less room than the 30-unit step of other characters.
			if( valStr[buffIndex] == ',' )	{

				curx += 6;
	            cScore[index].SetPosition(curx,cury,0.0f);
				curx -= 19;
				
			}else{

	            cScore[index].SetPosition(curx,cury,0.0f);
				curx -= 30;

			}
			
            cScore[index].SetAniScale(15,4.0f);
            cScore[index].SetAniBlend(15,0.4f,1.0f);
	            
	            
            cScore[index].EnableObject(true);
	        // Each drawn cell is registered with AniTickMgr for a move and a timed auto-delete
	        // after 1.2 + (length - i) * 0.1 s, so the right-most character stays longest: with
	        // length 4 it is deleted at 1.6 s and the left-most at 1.3 s.
	        if( index < (baseIndex+15) )	{
                AniTickMgr.Instance.AddAniObject(cScore[index].gameObject,false);
                AniTickMgr.Instance.SetAniMoveSeek(cScore[index].gameObject, 10, 0.0f,20.0f,AniTickMgr.Instance.aniEx_OneTurn );
                AniTickMgr.Instance.EnableActiveTimerMode(cScore[index].gameObject,true,AniTickMgr.Instance.aniAutoDel,1.2f+(length-i)*0.1f );
            }
			index--;
        }
	}
	
	/// <summary>
	/// Valid steps are 0 to 2; y = 17 - (2 - step) * 88 gives -159, -71 and 17. Step 2 uses the
	/// narrower CA1 box at x 80, and an invalid step returns without changing visibility.
	/// </summary>
	public void EnableStepBox( bool onOff, int step )
	{
		if( step < 0 || step > 2 ) return;
	
		if( onOff == true ) {
			float basex = 140.0f;
			float basey = 17.0f;
			if( step == 2 ) basex = 80.0f;
			basey -= (2-step) * 88;
			mStepBox.transform.localPosition = new Vector3(basex,basey,-1.0f);
			if( step == 2 ) {
				mStepBox.spriteName = "CA1";
				mStepBox.width=274;
				mStepBox.height=100;
			} else {
				mStepBox.spriteName = "CA0";
				mStepBox.width=392;
				mStepBox.height=100;
			}
		}
		mStepBox.enabled = onOff;
	}
	
	/// <summary>
	/// Turning on restarts the fade from fully opaque with no initial hold and picks the sprite for
	/// the current language.
	/// </summary>
	public void EnableWaiting( bool onOff )
	{
		if( onOff == true ) {
			activeMode |=  actionWaiting;
			frameWaitTick = 0.0f;
			blendWaitVal = 1.0f;
			vectorWait = false;
			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA )
				mWaiting.spriteName = "waiting";	
			else
				mWaiting.spriteName = "waiting_en";
			mWaiting.MakePixelPerfect();
		} else {
			activeMode &= ~actionWaiting;
		}
		mWaiting.enabled = onOff;
	}

	/// <summary>
	/// Reuses the waiting sprite and its fade with a disconnect image, switches to avatar 23
	/// (sprite "CT4") and clears the labels. Turning it off only stops the fade and hides the
	/// sprite; the labels and avatar are not restored.
	/// </summary>
	public void EnableDisconnect( bool onOff ) {

		if( onOff == true ) {
 
			activeMode |=  actionWaiting;
			frameWaitTick = 0.0f;

			blendWaitVal = 1.0f;
			vectorWait = false;
			mWaiting.spriteName = "K_DISCONNECT";	
			mWaiting.MakePixelPerfect();

			SetAvata( 23 );

			// Avata Setting.
			mID.text = string.Empty;
			mLevel.text = string.Empty;
			mMoney.text = string.Empty;
			goldMark.enabled = false;
		} else {
			activeMode &= ~actionWaiting;
		}
		mWaiting.enabled = onOff;
	}
}
