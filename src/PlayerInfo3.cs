/*
 * Drives one player's seat display: avatar, money split into gold and silver, status sprites,
 * result banners, and a popup score built from 30 pooled digit cells. Awake registers the static
 * Instance, snapshots the money label position and the exit mark transform, and creates the cells.
 * Start then positions the cells and calls ResetContents, so the cells exist before any Enable
 * call reaches them. Enable methods set or clear bits in activeMode, and Update runs only the
 * animators whose bits are set, each throttled by its own time accumulator. Tie, win and lose
 * share frameRTick and aniRFrame, and the special-hand and all-kill animators share
 * eLightFrameCount.
 */
using UnityEngine;

public class PlayerInfo3 : MonoBehaviour {
	public static PlayerInfo3 Instance;
	public UIPanel panelScore;
	public GameObject pfNum;
	public UISprite mAvata;
	public UITexture mAvataTex;
	public UILabel  mID;
	public UILabel  mLevel;
	public UILabel  mMoney;

	public UISprite mMyTurn;
	public UISprite mSetOK;
	public UISprite mTEJokboAni;
	public UISprite mTELightAni;
	public UISprite mAllKillAni;
	public UISprite mTie;
	public UISprite mWin;
	public UISprite mLose;
	public UISprite mJokbo;
	public UISprite mStepBox;
	public UIButton mInvite;	

	public UISprite mWaiting;
	public UISprite mExitMark;

	public UISprite mAuto;
	public UISprite mRuleOut;
	public UISprite goldMark;
	public UISprite usHOST;
	public UILabel ulSilverMoney;
	public UISprite ussilverMark;
	public UISprite usIN_ICON;
	/// <summary>
	/// Starting local x, y, z of the money label, captured in Awake; SetUserInfoMoney positions
	/// labels relative to it.
	/// </summary>
	float[] posGold;
	
	public UILabel ulBtnInvite;

	/// <summary>
	/// Pool of 30 digit cells; ResetScore gives indices 0 to 14 font type 0 and 15 to 29 font type
	/// 1, and EnableScore fills from index 0 and uses at most 15.
	/// </summary>
	GameObject[] Score = new GameObject[30];
	GameCellNum[] cScore = new GameCellNum[30];
	
	/// <summary>
	/// Bit set of running animations; bits 0 to 4 are the result animations and bits 16 and 17 are
	/// the avatar fade and the waiting blink. At zero, Update returns at once.
	/// </summary>
	uint activeMode;
	const uint aniTEJokbo		= (1 << 0);
	const uint aniAllKill		= (1 << 1);
	const uint aniTie			= (1 << 2);
	const uint aniWin			= (1 << 3);
	const uint aniLose			= (1 << 4);
	const uint actionAvata		= (1 << 16);
	const uint actionWaiting	= (1 << 17);
	
	/// <summary>
	/// Position of the first score cell; EnableScore steps right from here.
	/// </summary>
	float scoreX = -445;
	float scoreY = -295;

	float frameTick;
	
	int aniTEJokboFrame;
	float frameAllKillTick;
	int aniAllKillFrame;
	float frameRTick;
	int aniRFrame;
	float frameAvataTick;
	/// <summary>
	/// Avatar alpha, bounced between 0 and 1 by UpdateAvata; vectorAvata true means it is rising.
	/// </summary>
	float curAvata = 1.0f;
	bool vectorAvata;
	float frameWaitTick;
	/// <summary>
	/// Alpha of the waiting sprite; vectorWait true means it is rising.
	/// </summary>
	float blendWaitVal = 1f;
	
	bool vectorWait;
	/// <summary>
	/// Counter shared by two animators: UpdateAniEJokbo moves it between 0 and 15 and back, while
	/// UpdateAniAllKill wraps it from 39 to 0.
	/// </summary>
	int eLightFrameCount;
	bool eLightVector;

	/// <summary>
	/// Set once a photo avatar is requested, so later SetPhotoAvatar or SetDirectAvatar calls
	/// return early; only SetAvata with 20 to 23 clears it.
	/// </summary>
	bool checkUpdateAvatar;

	/// <summary>
	/// Exit mark transform at Awake, passed to AniObjectTypeB each time the mark is shown.
	/// </summary>
	Vector3 exitmarkinitpos;
	Vector3 exitmarkinitscale;
	Quaternion exitmarkinitrotation;

	#region main

	void  Awake ()  {
		Instance = this;
		posGold = LogicHelper.ConvertToFloatArray(mMoney.gameObject.transform.localPosition);
		// Cells are created here, before Start, so that InitPos and ResetScore can index them.
		CreatePrefab(0, 30);

		exitmarkinitpos = mExitMark.gameObject.transform.localPosition;
		exitmarkinitscale = mExitMark.gameObject.transform.localScale;
		exitmarkinitrotation = mExitMark.gameObject.transform.localRotation;
	}
	
	/// <summary>
	/// Adds entry copies of pfNum under panelScore from startInx on and caches each GameCellNum;
	/// startInx plus entry must not exceed 30, the array size.
	/// </summary>
	void  CreatePrefab( int startInx, int entry)  {
		for( int j = 0; j < entry; j++)  {
			Score[startInx+j] = NGUITools.AddChild( panelScore.gameObject, pfNum);
			cScore[startInx+j] = Score[startInx+j].GetComponent<GameCellNum>();		
		}
	}
	
	/// <summary>
	/// Lays entry cells in a row at a 40 by 52 scale, each stepX further right; for example, x -445
	/// with step 26 puts the fifth cell at -341.
	/// </summary>
	void  InitPos( float x, float y, float stepX, int startInx, int startDepth, int entry)  {
		for( int j = 0; j < entry; j++)  {
			cScore[startInx+j].SetPosition( x, y, 0);
			cScore[startInx+j].SetScale( 40, 52, 1);

			startDepth++;
			x += stepX;
		}
	}
	
	void  Start ()  {
		ulBtnInvite.text = GTEXT.get(GTEXTIDX.T_INVITE_OK);
		if(mAvata != null) {
			mAvata.spriteName = "CT4";
		}
		
		if(mID != null)
			mID.text = string.Empty;
		
		if(mLevel != null)
			mLevel.text = string.Empty;
		
		if(mMoney != null)
			mMoney.text = string.Empty;

		goldMark.enabled = false;
		
		if(mInvite != null) {
			 mInvite.gameObject.SetActive(false);
		}

		// Both halves of the pool start on the same row; EnableScore later moves the cells it
		// shows.
		InitPos( scoreX, scoreY, 26, 0, 20, 15);
		InitPos( scoreX, scoreY, 26, 15, 50, 15);		
		ResetContents();		
	}
	
	/// <summary>
	/// Clears activeMode, which stops every animation, hides the score and all status sprites, and
	/// reloads the language-dependent sprite names. The avatar, the money labels, the invite button
	/// and the photo flag are left as they are.
	/// </summary>
	public void  ResetContents()  {
		activeMode = 0;
		ResetScore();
		SetAvataExitReserveMark(false);

		if(mMyTurn != null) {
			mMyTurn.enabled = false;
		}
		
		if(mSetOK != null) {
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mSetOK.spriteName = "Tsetok";
			}
			else {
				mSetOK.spriteName = "Tsetok_en";
			}
			mSetOK.MakePixelPerfect();
			mSetOK.enabled = false;
		}
		
		if(mTEJokboAni != null) {
			mTEJokboAni.enabled = false;
		}

		if(mTELightAni != null) {
			mTELightAni.enabled = false;
		}
		
		if(mAllKillAni != null) {
			mAllKillAni.enabled = false;
		}
		
		if(mTie != null) {
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mTie.spriteName = "TIE";
			}
			else {
				mTie.spriteName = "TIE";
			}
			mTie.MakePixelPerfect();
			mTie.enabled = false;
		}

		if(mWin != null) {
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mWin.spriteName = "WIN";
			}
			else {
				mWin.spriteName = "WIN_en";
			}
			mWin.MakePixelPerfect();
			mWin.enabled = false;
		}
		
		if(mLose != null) {
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mLose.spriteName = "LOSE";
			}
			else {
				mLose.spriteName = "LOSE_en";
			}
			mLose.MakePixelPerfect();
			mLose.enabled = false;
		}
		
		if(mJokbo != null) {
			mJokbo.enabled = false;
		}
		
		if(mStepBox != null) {
			mStepBox.enabled = false;
		}
		
		if(mWaiting != null) {
			mWaiting.enabled = false;
		}

		if(mExitMark != null) {
			mExitMark.enabled = false;
		}

		if(mAuto != null) {
			mAuto.enabled = false;
		}

		// usHOST is used without a null check, as is mExitMark in SetAvataExitReserveMark, so both
		// must be assigned.
		usHOST.enabled = false;

		if(mRuleOut != null) {
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mRuleOut.spriteName = "T_ruleout";
			}
			else {
				mRuleOut.spriteName = "T_ruleout_en";
			}
			mRuleOut.MakePixelPerfect();
			mRuleOut.enabled = false;
		}
	}

	/// <summary>
	/// Hides all 30 cells and restores each one's font type: 0 for the first 15 and 1 for the rest.
	/// </summary>
	void  ResetScore()  {
		for(int i = 0;  i < 30;  i++)  {
			if( i < 15)
				cScore[i].SetFontType(0);
			else
				cScore[i].SetFontType(1);
			cScore[i].EnableObject( false);
		}
	}
	
	// Update is called once per frame
	void  Update ()  {
		
		if( activeMode == 0)
			return;
		
		// Each set bit runs its own animator, so several can advance in the same frame.
		if( (activeMode & actionAvata) != 0)  {
			UpdateAvata();
		}
		
		if( (activeMode & actionWaiting) != 0)  {
			UpdateWaiting();
		}
		
		if( (activeMode & aniTEJokbo) != 0)  {
			UpdateAniEJokbo();
		}
		
		if( (activeMode & aniAllKill) != 0)  {
			UpdateAniAllKill();
		}
		
		if( (activeMode & aniTie) != 0)  {
			UpdateAniTie();
		}
		
		if( (activeMode & aniWin) != 0)  {
			UpdateAniWin();
		}
		
		if( (activeMode & aniLose) != 0)  {
			UpdateAniLose();
		}
	}

	/// <summary>
	/// Steps the alpha by 0.04 at most once every 0.02 s, so a full fade from 1 to 0 takes 25
	/// steps, which is at least half a second.
	/// </summary>
	void  UpdateAvata()  {
		frameAvataTick += Time.deltaTime;
		if( frameAvataTick < 0.02f) {
			return;
		}
		
		// The tick is reset to zero rather than reduced, so leftover time is dropped and slow
		// frames slow the fade.
		frameAvataTick = 0;
		
		if( vectorAvata)  {
			curAvata += 0.04f;
			if( curAvata >= 1f)  {
				curAvata = 1f;
				vectorAvata = false;
			}
		}
		else  {
			curAvata -= 0.04f;
			if( curAvata <= 0)  {
				curAvata = 0f;
				vectorAvata = true;
			}
		}
		mAvata.color = new Color( 1f, 1f, 1f, curAvata);
	}

	/// <summary>
	/// Fades the waiting sprite down until alpha falls below 0.05, back up to 1, then holds it
	/// fully visible for two seconds before fading again.
	/// </summary>
	void  UpdateWaiting()  {
		frameWaitTick += Time.deltaTime;
		// A negative tick is the two-second hold set when alpha reaches 1; it counts up to zero
		// before stepping resumes.
		if( frameWaitTick < 0) {
			return ;
		}

		if( frameWaitTick < 0.02f) {
			return;
		}
		
		frameWaitTick = 0;
		
		if( vectorWait)  {
			blendWaitVal += 0.04f;
			if( blendWaitVal >= 1f)  {
				blendWaitVal = 1f;
				vectorWait = false;
				frameWaitTick = -2;
			}
		}
		else  {
			blendWaitVal -= 0.04f;
			// The low end is not clamped; from 1, about 24 steps of 0.04 leave roughly 0.04 before
			// the rise begins.
			if( blendWaitVal < 0.05f)  {
				vectorWait = true;
			}
		}
		mWaiting.color = new Color( 1f, 1f, 1f, blendWaitVal);
	}
	
	/// <summary>
	/// Every 0.1 s, advances the frame counter and sets the sprite's last character to
	/// (counter/2)%4, so the image changes every 0.2 s through 0 to 3; for example, counter 5 gives
	/// 2.
	/// </summary>
	void  UpdateAniEJokbo()  {
		frameTick += Time.deltaTime;
		if( frameTick < 0.1f) {
			return;
		}
		
		frameTick = 0;
		aniTEJokboFrame++;
	
		// Moves eLightFrameCount up to 15, flips direction, moves it down to 0, and flips again.
		if( eLightVector)  {
			if( eLightFrameCount > 0)
				eLightFrameCount--;
			else
				eLightVector = false;
		}
		else
			if( eLightFrameCount < 15)
				eLightFrameCount++;
		else
			eLightVector = true;

		int fram = (aniTEJokboFrame/2)%4;
		// Relies on the current name ending in a single frame digit, as EnableAniEJokbo sets it;
		// only that last character is replaced.
		string baseName = mTEJokboAni.spriteName.Substring(0, mTEJokboAni.spriteName.Length-1);
		mTEJokboAni.spriteName = baseName + fram.ToString();
	}
	
	/// <summary>
	/// Every 0.02 s, advances the frame; bit 4 of the counter toggles visibility, so the banner
	/// shows for 16 steps and hides for 16, about 0.32 s each at most.
	/// </summary>
	void  UpdateAniAllKill()  {
		frameAllKillTick += Time.deltaTime;
		if( frameAllKillTick < 0.02f) {
			return;
		}
		
		frameAllKillTick = 0;
		aniAllKillFrame++;
		
		// Wraps from 39 back to 0.
		if( eLightFrameCount < 39)
			eLightFrameCount++;
		else
			eLightFrameCount = 0;

		if ((aniAllKillFrame >> 4 & 1) == 0) {
			mAllKillAni.enabled = true;
		} else {
			mAllKillAni.enabled = false;
		}
	}
	
	/// <summary>
	/// Every 0.4 s, toggles the tie sprite: even counts show it and odd counts hide it.
	/// EnableAniTie resets the counter to 0, so the first step hides it.
	/// </summary>
	void  UpdateAniTie()  {
		
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.4f) {
			return;
		}
		
		frameRTick = 0;
		aniRFrame++;
		
		if( (aniRFrame & 1) == 0)  {
			mTie.enabled = true;
		}
		else  {
			mTie.enabled = false;
		}
	}
	
	/// <summary>
	/// Cycles aniRFrame through 0 to 3 every 0.2 s; mWin's visibility is set only by EnableAniWin.
	/// </summary>
	void  UpdateAniWin()  {
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.2f) {
			return;
		}
		
		frameRTick = 0;
		
		if( aniRFrame < 3)
			aniRFrame++;
		else
			aniRFrame = 0;
		
	}
	
	/// <summary>
	/// Blinks like the tie sprite, at 0.4 s per toggle, starting with a hide.
	/// </summary>
	void  UpdateAniLose()  {
		
		frameRTick += Time.deltaTime;
		if( frameRTick < 0.4f) {
			return;
		}
		
		frameRTick = 0;
		aniRFrame++;
		
		if( (aniRFrame & 1) == 0)  {
			mLose.enabled = true;
		}
		else  {
			mLose.enabled = false;
		}
	}

	#endregion main

	/// <summary>
	/// Splits money into gold = money / 100 and silver = money % 100; for example, 12345 gives 123
	/// gold and 45 silver. Below 1,000,000 both parts are laid out side by side, and gold is hidden
	/// when it is zero. Label widths enter the layout scaled by 0.6.
	/// </summary>
	public void SetUserInfoMoney(string sMoney, long money)
	{
		mMoney.text = sMoney;

		if (sMoney.Length > 0)
		{
			float x = 0;

			if (money < 1000000)
			{
				long gold = money / 100;
				long silver = money % 100;

				ulSilverMoney.enabled = true;
				ussilverMark.enabled = true;

				if (gold > 0)
				{
					mMoney.enabled = true;
					goldMark.enabled = true;
					// With gold present, the gold label moves 30 units left of its stored start,
					// and the mark and silver positions apply the same -30.
					mMoney.gameObject.transform.localPosition = new Vector3(posGold[0]-30, posGold[1], posGold[2]);
					mMoney.text = gPTBuffer.GetMoneyString(gold);
					// x sums half the scaled text width and half the mark width to place the gold
					// mark after the text.
					x = mMoney.width*0.6f/2f;
					x += goldMark.width/2f;
					goldMark.gameObject.transform.localPosition = new Vector3( x-30, 0, 0);
					x += 14f;
					
					if(silver > 0) {
						
						ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
						x += ulSilverMoney.width*0.6f + goldMark.width;
						ulSilverMoney.gameObject.transform.localPosition =
							new Vector3(mMoney.gameObject.transform.localPosition.x+x-30,
							            ulSilverMoney.gameObject.transform.localPosition.y,
							            ulSilverMoney.gameObject.transform.localPosition.z);
						
						// x restarts from the gold mark's final x to place the silver mark.
						x = goldMark.gameObject.transform.localPosition.x + ulSilverMoney.width*0.6f;
						x += ussilverMark.width+5;
						ussilverMark.gameObject.transform.localPosition = new Vector3( x-3, 0, 0);
					}
					else {		
						ulSilverMoney.enabled = false;
						ussilverMark.enabled = false;
					}
				}
				else {
					// With no gold, the silver label takes the gold label's stored start position.
					mMoney.enabled = false;
					goldMark.enabled = false;
					ulSilverMoney.gameObject.transform.localPosition = new Vector3(posGold[0], posGold[1], posGold[2]);
					ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
					x += ulSilverMoney.width*0.6f/2f;
					x += ussilverMark.width/2f;
					ussilverMark.gameObject.transform.localPosition = new Vector3( x-3, 0, 0);
				}
			}
			else {
				// From 1,000,000 up, only gold is shown; for example, 1,234,567 shows 12,345 gold,
				// and the 67 silver is not displayed.
				long gold = money / 100;

				ulSilverMoney.enabled = false;
				ussilverMark.enabled = false;

				mMoney.gameObject.transform.localPosition = new Vector3(posGold[0], posGold[1], posGold[2]);

				mMoney.enabled = true;
				goldMark.enabled = true;
				mMoney.text = gPTBuffer.GetMoneyString(gold);
				x = mMoney.width*0.6f/2f;
				x += goldMark.width/2f;
				goldMark.gameObject.transform.localPosition = new Vector3(x, 0, 0);
			}
		} else {
			// An empty string has already cleared mMoney.text above; mMoney itself stays enabled.
			goldMark.enabled = false;
			ulSilverMoney.enabled = false;
			ussilverMark.enabled = false;
		}
	}
	
	/// <summary>
	/// Accepts 0 to 23. Indices below 20 only hide the sprite avatar. Indices 20 to 23 show sprites
	/// CT1 to CT4, hide the photo texture and clear checkUpdateAvatar so that a new photo can be
	/// requested; for example, 23 gives CT4.
	/// </summary>
	public void  SetAvata( int index)  {
		if( index < 0 || index > 23)
			return;
		
		if( index < 10)  {
			int avataIndex = index+1;
			mAvata.enabled = false;
		}
		else if( index < 20)  {
			int avataIndex = index-9;
			mAvata.enabled = false;
		}
		else {
			int avataIndex = index-19;
			mAvata.spriteName = "CT"+avataIndex;
			
			mAvata.enabled = true;
			mAvataTex.enabled = false;
			checkUpdateAvatar = false;
		}
	}
	
	public void  SetHostMark( bool onOff)  {
		usHOST.enabled = onOff;
	}
	
	/// <summary>
	/// Passes the name and texture to AvtDownloader only once, until SetAvata with 20 to 23 clears
	/// the flag.
	/// </summary>
	public void SetPhotoAvatar(string fname, bool isPhoto, int m_w) {

		if (checkUpdateAvatar == true)
			return;
		
		checkUpdateAvatar = true;
		AvtDownloader.Instance.setPhotoAvt (fname, mAvataTex, isPhoto, m_w);


	}

	/// <summary>
	/// Takes the same path as SetPhotoAvatar and shares its flag, so a call to either blocks later
	/// calls to both.
	/// </summary>
	public void SetDirectAvatar(string fname, bool isPhoto, int m_w) {

		if (checkUpdateAvatar == true)
					return;
				
		checkUpdateAvatar = true;
		AvtDownloader.Instance.setPhotoAvt (fname, mAvataTex, isPhoto, m_w);
		
	}


	public bool isAvataExitReserveMark()
	{		
		return mExitMark.enabled;
	}

	/// <summary>
	/// When shown, hands the mark and its Awake transform to AniObjectTypeB.
	/// </summary>
	public void  SetAvataExitReserveMark(bool onOff)  {
		mExitMark.enabled = onOff;
		if (onOff) 
		{
			DrarezaGameMain.Instance.AniObjectTypeB(mExitMark.gameObject, exitmarkinitscale, exitmarkinitpos, exitmarkinitrotation);
		}
	}

	public void SetRuleOut(bool onOff)
	{
		mRuleOut.enabled = onOff;
	}

	#region control mark

	public void  EnableMyTurn( bool onOff)  {
		mMyTurn.enabled = onOff;
	}
	
	/// <summary>
	/// spJokbo 0 hides the special hand label. English always uses the plain animation sprite.
	/// spJokbo values other than 1, 3, 5 and 13 keep the previous sprite name.
	/// </summary>
	public void  EnableAniEJokbo( bool onOff, int spJokbo)  {
		// Restarts the light counter from 0, rising.
		if( onOff) {
			eLightVector = false;
			eLightFrameCount = 0;
		}
		mTEJokboAni.enabled = onOff;

		if(spJokbo == 0)
			EnableSPJokbo( false, spJokbo);
		else
			EnableSPJokbo( onOff, spJokbo);

		// Restarts the frame counter, so UpdateAniEJokbo begins again from digit 0.
		aniTEJokboFrame = 0;
		if( onOff)  {
			activeMode |= aniTEJokbo;
		}
		else
			activeMode &=  ~aniTEJokbo;		

		// Each name set here ends in the digit that UpdateAniEJokbo later replaces; the name is
		// set even when turning off.
		if(gPTBuffer.curLanguage == LANGUAGE.ENGLISH) {
			mTEJokboAni.spriteName = "TEJokbo0";
		}
		else if(spJokbo == 1) {
			mTEJokboAni.spriteName = "TEJokbo_0_0";
		}
		else if(spJokbo == 3) {
			mTEJokboAni.spriteName = "TEJokbo_2_0";
		}
		else if(spJokbo == 5) {
			mTEJokboAni.spriteName = "TEJokbo_4_0";
		}
		else if(spJokbo == 13) {
			mTEJokboAni.spriteName = "TEJokbo_13_0";
		}
	}
	
	/// <summary>
	/// Clears aniAllKillFrame, so the banner is visible for the first 16 steps after being enabled.
	/// </summary>
	public void  EnableAniAllKill( bool onOff)  {
		if( onOff) {
			eLightFrameCount = 0;
		}
		if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			mAllKillAni.spriteName = "All_kill2";
		}
		else {
			mAllKillAni.spriteName = "All_kill2_en";
		}
		mAllKillAni.MakePixelPerfect();
		
		mAllKillAni.enabled = onOff;
		aniAllKillFrame = 0;
		if( onOff)  {
			activeMode |= aniAllKill;
		}
		else
			activeMode &=  ~aniAllKill;
	}
	
	/// <summary>
	/// Tie, win and lose all reset the shared aniRFrame, so enabling one restarts the counter for
	/// the others.
	/// </summary>
	void  EnableAniTie(  bool onOff )  {
		mTie.enabled = onOff;
		aniRFrame = 0;
		if( onOff)  {
			activeMode |= aniTie;
		}
		else
			activeMode &=  ~aniTie;
	}
	
	void  EnableAniWin(  bool onOff )  {
		mWin.enabled = onOff;
		aniRFrame = 0;
		if( onOff)  {
			activeMode |= aniWin;

			// If the hand label is showing, a win also animates it through EnableAniJokbo.
			EnableAniJokbo();
		}
		else
			activeMode &=  ~aniWin;
	}
	
	void  EnableAniLose(  bool onOff )  {
		mLose.enabled = onOff;
		aniRFrame = 0;
		if( onOff)  {
			activeMode |= aniLose;
		}
		else
			activeMode &=  ~aniLose;
	}
	
	/// <summary>
	/// Turns all three results off first. Index 0 is tie, 1 is win and 2 is lose; any other index
	/// leaves all three off.
	/// </summary>
	public void  EnableTieWinLose( bool onOff, int index)  {
		EnableAniTie( false);
		EnableAniWin( false);
		EnableAniLose( false);
		
		if( onOff == false)
			return;
		
		if( index == 0)  {
			EnableAniTie( onOff);
		}
		else  if( index == 1)  {
			EnableAniWin( onOff);
		}
		else  if( index == 2)  {
			EnableAniLose( onOff);
		}
	}

	/// <summary>
	/// Rule-out forces the label off. Levels outside 0 to 9 keep the previous sprite name but still
	/// resize the label and show it.
	/// </summary>
	public void  EnableJokbo( bool onOff, int level)  {
		if( mRuleOut.enabled)
			onOff = false;

		if( onOff)  {
			if( level >= 0 && level <= 9)
				mJokbo.spriteName = "JB"+ level;
			mJokbo.width = 180;
			mJokbo.height = 28;
		}
		mJokbo.enabled = onOff;
	}

	public void  EnableAniJokbo()  {
		if( mJokbo.enabled)  {
			DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2f, 0, 20, 1f,2f);
		}
	}

	/// <summary>
	/// Levels 1 to 13 map to F_JSP0 to F_JSP12, so level 5 gives F_JSP4; English then replaces that
	/// with the jackpot sprite.
	/// </summary>
	public void  EnableSPJokbo( bool onOff, int level)  {
		if( mRuleOut.enabled)
			onOff = false;

		if( onOff)  {
			if( level > 0 && level <= 13)
				mJokbo.spriteName = "F_JSP"+ (level-1);
			// English overrides the level-based sprite with the jackpot sprite.
			if( gPTBuffer.curLanguage == LANGUAGE.ENGLISH) {
				mJokbo.spriteName = "F_Jackpot";
			}

			mJokbo.width = 180;
			mJokbo.height = 28;
			DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2f, 0, 20, 1f,2f);
		}
		mJokbo.enabled = onOff;
	}
	
	/// <summary>
	/// Builds a sign, then gold text with G, then silver with S, and shows up to 15 characters, one
	/// per cell; for example, -12345 gives gold 123 and silver 45, so view is "-", the gold string,
	/// "G" and "45S".
	/// </summary>
	public void  EnableScore( bool onOff, long score)  {
		ResetScore();
		if( onOff == false)
			return;
		
		long orgScore = score;
		float sx = scoreX;
		float sy = scoreY;
		int j = 0;
		
		if( score < 0)
			score = -score;

		string view;
		long gold = score / 100;
		long silver = score % 100;
		bool isGold = false;

		// From 10000 gold up, the silver part is dropped.
		if(gold >= 10000)
			silver = 0;

		if(gold > 0)
		{
			isGold = true;
			view = gPTBuffer.GetMoneyString(gold) + "G";
			if(silver > 0)
				view += silver.ToString() + "S";
		}
		else
		{
			view = silver.ToString() + "S";
		}

		if(orgScore < 0)
			view = "-" + view;
		else
			view = "+" + view;

		int max = view.Length;
		if( max > 15)
			max = 15;

		for(int i = 0; i < max; i++) {
			string frame = "NB";
			// Gold digits use the NG set; the G character flips isGold, so the silver digits that
			// follow use NB, and they also use NB when there is no gold at all.
			if(isGold)
				frame = "NG";
			if( view[i] == '0')
				cScore[j].SetFrame(frame, 0);
			else if( view[i] == '1')
				cScore[j].SetFrame(frame, 1);
			else if( view[i] == '2')
				cScore[j].SetFrame(frame, 2);
			else if( view[i] == '3')
				cScore[j].SetFrame(frame, 3);
			else if( view[i] == '4')
				cScore[j].SetFrame(frame, 4);
			else if( view[i] == '5')
				cScore[j].SetFrame(frame, 5);
			else if( view[i] == '6')
				cScore[j].SetFrame(frame, 6);
			else if( view[i] == '7')
				cScore[j].SetFrame(frame, 7);
			else if( view[i] == '8')
				cScore[j].SetFrame(frame, 8);
			else if( view[i] == '9')
				cScore[j].SetFrame(frame, 9);
			else if( view[i] == ',')
				cScore[j].SetFrame(frame, 10);
			else if( view[i] == '-')
				cScore[j].SetFrame("NB", 12);
			else if( view[i] == '+')
				cScore[j].SetFrame("NG", 11);
			else if( view[i] == 'G')  {
				cScore[j].SetFrame(13);
				isGold = !isGold;
			}
			else if( view[i] == 'S')
				cScore[j].SetFrame(14);
			
			// A comma is drawn 6 units left and advances a net 13, while every other character
			// advances 30.
			if( view[i] == ',') {
				sx -= 6;
				cScore[j].SetPosition( sx, sy, 0);  sx += 19;
			}
			else {
				cScore[j].SetPosition( sx, sy, 0);  sx += 30;
			}
			
			cScore[j].SetAniScale( 15, 4f);
			cScore[j].SetAniBlend( 15, 0.4f, 1f);
			cScore[j].EnableObject( true);
			
			// j never exceeds 14 here, so each shown cell gets a move animation and an auto-delete
			// timer, staggered 0.1 s per character from 1.2 s.
			if( j < 15)  {
				AniTickMgr.Instance.AddAniObject( cScore[j].gameObject, false);
				AniTickMgr.Instance.SetAniMoveSeek( cScore[j].gameObject, 10, 0, 20, AniTickMgr.Instance.aniEx_OneTurn);
				AniTickMgr.Instance.EnableActiveTimerMode( cScore[j].gameObject, true, AniTickMgr.Instance.aniAutoDel, 1.2f + i*0.1f);
			}
			
			j++;
		}
	}
	
	/// <summary>
	/// Accepts steps 0 to 2; y drops 44 for each step below 2, so step 0 gives y -234, and step 2
	/// uses the narrower CA3 box at x -268.
	/// </summary>
	public void  EnableStepBox( bool onOff, int step)  {
		if( step < 0 || step > 2)
			return;
		
		if( onOff)  {
			float x = -245;
			float y = -146;
			if( step == 2)
				x = -268;
			y -= (2 - step)*44;
				
			mStepBox.gameObject.transform.localPosition = new Vector3( x, y, -1);	
			
			if( step == 2)  {
				mStepBox.spriteName = "CA3";
				mStepBox.width = 130;
				mStepBox.height = 56;
			}
			else {
				mStepBox.spriteName = "CA2";
				mStepBox.width = 175;
				mStepBox.height = 56;
			}
		}
		
		mStepBox.enabled = onOff;
	}



 	public void  EnableInviteButton( bool onOff )
	{
		mInvite.gameObject.SetActive(onOff);
	}

	/// <summary>
	/// Restarts the blink from full alpha, fading down. It shares the waiting bit and sprite with
	/// EnableDisconnect, so the last caller decides the sprite and position.
	/// </summary>
	public void  EnableWaiting( bool onOff) {
		if( onOff) {
			activeMode |= actionWaiting;
			frameWaitTick = 0;
			blendWaitVal = 1f;
			vectorWait = false;

			if( gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
				mWaiting.spriteName = "waiting";
			}
			else {
				mWaiting.spriteName = "waiting_en";
			}
			mWaiting.MakePixelPerfect();
			mWaiting.gameObject.transform.localPosition = new Vector3( -246f, -214f, 0);
		}
		else
			activeMode &=  ~actionWaiting;

		mWaiting.enabled = onOff;
	}
	
	/// <summary>
	/// Reuses the waiting blink with the disconnect sprite, switches the avatar to CT4, blanks the
	/// texts and turns auto on; turning off stops the blink and auto but does not restore the
	/// avatar or texts.
	/// </summary>
	public void  EnableDisconnect( bool onOff) {
		if( onOff) {
			activeMode |= actionWaiting;
			frameWaitTick = 0;
			blendWaitVal = 1f;
			vectorWait = false;

			mWaiting.spriteName = "K_DISCONNECT";
			mWaiting.MakePixelPerfect();
			mWaiting.gameObject.transform.localPosition = new Vector3( -396f, -206f, -1f);

			SetAvata( 23);
			mID.text = string.Empty;
			mLevel.text = string.Empty;
			mMoney.text = string.Empty;
			goldMark.enabled = false;
		}
		else
			activeMode &=  ~actionWaiting;

		mWaiting.enabled = onOff;
		EnableAuto(onOff);
	}
	
	/// <summary>
	/// Plays or stops the Animation component on mAuto, then shows or hides the sprite.
	/// </summary>
	public void  EnableAuto( bool bOnOff)  {
		if( bOnOff)
			mAuto.animation.Play();
		else
			mAuto.animation.Stop();

		mAuto.enabled = bOnOff;
	}	

	#endregion control mark

}
