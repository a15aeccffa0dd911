/*
 * Drives one seat's panel in a card-game table: avatar, ID, level, gold/silver money, status
 * stickers, result animations and a popup row of digit cells for score changes. Awake stores the
 * static Instance, builds 30 digit cells under panelScore and records the exit mark's rest pose.
 * Start lays those cells out and calls ResetContents. Public Enable* methods set or clear bits in
 * activeMode, and Update calls the matching per-frame animator for each set bit. Money and scores
 * are split by 100 into gold and silver parts before they are shown.
 */
using UnityEngine;
using GameDefine;

public class PlayerInfo2 : MonoBehaviour
{
	
	//Sprite
	public static PlayerInfo2	Instance;
	public UIPanel	panelScore;
	public GameObject 	pfNum;		//prefab
	public UISprite		mAvata;			
	public UITexture	mAvataTex;
	public UILabel		mID;
	public UILabel		mLevel;
	public UILabel		mMoney;
	public UISprite		mMyTurn;			//show sticker
	public UISprite		mSetOK;	
	public UISprite		mTEJokboAni;
	public UISprite		mTELightAni;
	public UISprite		mAllKillAni;
	public UISprite		mTie;
	public UISprite		mWin;
	public UISprite		mLose;
	public UISprite		mJokbo;
	public UISprite		mStepBox;
	public UIButton		mInvite;
	public UISprite		mWaiting;
	public UISprite		mExitMark;
	public UISprite		mAuto;
	public UISprite		mRuleOut;
	public UISprite goldMark;
	public UISprite usHOST;
	
	public UILabel		ulSilverMoney;	
	public UISprite		ussilverMark;
	public UISprite     usIN_ICON;
	public UILabel		ulBtnInvite;
    
	//static objects
	private GameObject[] Score = new GameObject[30];
	/// <summary>
	/// Cells 0-14 use font type 0 and cells 15-29 use font type 1 (see ResetScore); EnableScore
	/// only ever writes cells starting from 0.
	/// </summary>
	private GameCellNum[] cScore = new GameCellNum[30];
	
	//local value
	//active
	private const uint	aniTEJokbo = 0x00000001;
	/// <summary>
	/// Low bits are result and hand animations, high bits are looping alpha fades; each bit in
	/// activeMode gates one Update* call.
	/// </summary>
	private const uint	aniAllKill = 0x00000002;
	private const uint	aniTie = 0x00000004;
	private const uint	aniWin = 0x00000008;
	private const uint	aniLose = 0x00000010;
	private const uint	actionAvata = 0x00010000;
	private const uint	actionWaiting = 0x00020000;
	
	/// <summary>
	/// Zero makes Update return at once, so ResetContents stops every animation by clearing it.
	/// </summary>
	private uint		activeMode = 0;
	private float		frameTick = 0;
	private int			aniTEJokboFrame = 0;
	private float		frameAllKillTick = 0;
	private int			aniAllKillFrame = 0;
	/// <summary>
	/// Shared by the tie, win and lose updaters; EnableTieWinLose turns all three off before
	/// enabling one, so only one of them drives these at a time.
	/// </summary>
	private float		frameRTick = 0;
	private int			aniRFrame = 0;
	private float		frameAvataTick = 0;
	private float		curAvata = 1.0f;
	private bool		vectorAvata = false;
	/// <summary>
	/// Can go negative: UpdateWaiting sets it to -2 at full opacity, so the sticker holds for about
	/// two seconds before fading again.
	/// </summary>
	private float		frameWaitTick = 0;
	private float		blendWaitVal = 1.0f;
	private bool		vectorWait = false;
	/// <summary>
	/// Shared counter: UpdateAniEJokbo ping-pongs it over 0..15, while UpdateAniAllKill wraps it
	/// over 0..39.
	/// </summary>
	private int			eLightFrameCount = 0;
	private bool		eLightVector = false;
	
	private float scoreX 	= -445f;
	private float scoreY 	= -85f;
	/// <summary>
	/// Blocks repeated photo requests until SetAvata picks a built-in sprite and clears it.
	/// </summary>
	private bool checkUpdateAvatar = false;
	
	/// <summary>
	/// Exit-mark rest pose, captured in Awake before any animation moves it, and handed back to
	/// AniObjectTypeB so each showing starts from the same pose.
	/// </summary>
	private Vector3	exitmarkinitpos;
	private Vector3	exitmarkinitscale;
	private Quaternion	exitmarkinitrotation;
    
    float[] posGold;
	void Awake(){
		Instance= this;
		
        // mMoney's original position, taken before SetUserInfoMoney moves it; every money layout
        // is measured from here.
        posGold = LogicHelper.ConvertToFloatArray(mMoney.transform.localPosition);
		// Must run before Start, because InitPos and ResetScore index every cScore slot.
		CreatePrefab(0, 30);
		
		//exitmark
		exitmarkinitpos = mExitMark.transform.localPosition;
		exitmarkinitscale = mExitMark.transform.localScale;
		exitmarkinitrotation = mExitMark.transform.localRotation;
	}
	
	/// <summary>
	/// Instantiates entry copies of pfNum under panelScore into slots startInx onward;
	/// startInx+entry must not exceed 30.
	/// </summary>
	void CreatePrefab(int startInx, int entry)
	{
		for(int inx = 0; inx < entry; inx++){
        	Score[startInx + inx] = NGUITools.AddChild(panelScore.gameObject, pfNum);
            // If the prefab has no GameCellNum the slot stays null, and later calls on it throw.
            cScore[startInx + inx] = (GameCellNum)Score[startInx + inx].GetComponent("GameCellNum");
		}
	}
	
	/// <summary>
	/// Places entry cells in a row, stepping x by stepX and giving each a 40x52 scale; e.g. x=-445,
	/// stepX=26 gives -445, -419, -393, and so on.
	/// </summary>
	void InitPos(float x, float y, float stepX, int startInx, int startDepth, int entry)
	{
		for(int inx = 0; inx < entry; inx++){
			cScore[startInx+ inx].SetPosition(x, y, 0f);
			cScore[startInx+ inx].SetScale(40, 52, 1);
			startDepth++;
			x += stepX;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		ulBtnInvite.text = GTEXT.get(GTEXTIDX.T_INVITE_OK);
		
		//avata
		if(mAvata != null) mAvata.spriteName = "CT4";
		if(mID != null) mID.text = string.Empty;
		if(mLevel != null) mLevel.text = string.Empty;
		if(mMoney != null) mMoney.text = string.Empty;
		
		goldMark.enabled = false;
		
		//invite button
		if(mInvite != null) mInvite.gameObject.SetActive(false);
		
		//cellnumber
		InitPos(scoreX, scoreY, 26, 0, 20, 15);
		// Both rows start at the same origin and overlap; EnableScore repositions each cell it
		// shows anyway.
		InitPos(scoreX, scoreY, 26, 15, 35, 15);
		ResetContents();
	}
	
	/// <summary>
	/// Stops all animations, hides every sticker and reapplies the language-dependent sprite names;
	/// MakePixelPerfect resizes each one to its newly chosen sprite.
	/// </summary>
	public void ResetContents()
	{
		activeMode = 0;
		ResetScore();
		SetAvataExitReserveMark(false);
		
		
		if(mMyTurn != null) 	mMyTurn.enabled = false;
		if(mSetOK != null) 
		{
            // Indonesian uses the base sprite; every other language uses the _en variant.
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
                mSetOK.spriteName = "Tsetok";
            else
                mSetOK.spriteName ="Tsetok_en";
            mSetOK.MakePixelPerfect();
            mSetOK.enabled = false;
		}
		
		if(mTEJokboAni != null) 	mTEJokboAni.enabled = false;
		if(mTELightAni != null) 	mTELightAni.enabled = false;
		if(mAllKillAni != null) 	mAllKillAni.enabled = false;
		if(mTie != null) 
		{

			
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
                mTie.spriteName = "TIE";
            else
                mTie.spriteName ="TIE";

			mTie.MakePixelPerfect();
			mTie.enabled = false;
		}
		
		if(mWin != null) 
		{
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
                mWin.spriteName = "WIN";
            else
                mWin.spriteName ="WIN_en";
			mWin.MakePixelPerfect();
			mWin.enabled = false;
		}
		if(mLose != null) 
		{
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
                mLose.spriteName = "LOSE";
            else                
				mLose.spriteName ="LOSE_en";
			mLose.MakePixelPerfect();
			mLose.enabled = false;
		}
				
		if(mJokbo != null) 	mJokbo.enabled = false;
		if(mStepBox != null) 	mStepBox.enabled = false;
		if(mWaiting != null)  	mWaiting.enabled = false; 
		if(mExitMark != null) 	mExitMark.enabled = false;
		if(mAuto != null) 		mAuto.enabled = false;
		usHOST.enabled = false;
		if(mRuleOut != null)  	
		{
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
                mRuleOut.spriteName = "T_ruleout";
            else
                mRuleOut.spriteName ="T_ruleout_en";
			mRuleOut.MakePixelPerfect();
			mRuleOut.enabled = false;
			}
	}
	
	private void ResetScore()
	{
		for(int inx = 0; inx < 30; inx++){
			if(inx < 15) cScore[inx].SetFontType(0);
			else		cScore[inx].SetFontType(1);

			cScore[inx].EnableObject(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(activeMode == 0)return;
		
		if((activeMode & actionAvata) != 0)UpdateAvata();
		if((activeMode & actionWaiting) != 0)UpdateWaiting();
		if((activeMode & aniTEJokbo) != 0)UpdateAniEJokbo();
		if((activeMode & aniAllKill) != 0)UpdateAniAllKill();
		if((activeMode & aniTie) != 0)UpdateAniTie();
		if((activeMode & aniWin) != 0)UpdateAniWin();
		if((activeMode & aniLose) != 0)UpdateAniLose();
	}
	
	/// <summary>
	/// Every 0.02 s alpha moves by 0.04, so each sweep between 1 and 0 takes 25 steps, about 0.5 s.
	/// </summary>
	private void UpdateAvata()
	{
		frameAvataTick += Time.deltaTime;
		if(frameAvataTick < 0.02f)return;
		frameAvataTick = 0;
		
		if(vectorAvata){//up
			curAvata += 0.04f;
			if(curAvata >= 1.0){
				curAvata = 1.0f;
				vectorAvata = false;
			}
		}
		else{
			curAvata -= 0.04f;
			if(curAvata <= 0.0f){
				curAvata = 0.0f;
				vectorAvata = true;
			}
		}
		mAvata.color = new Color(1, 1, 1, curAvata);
	}
	
	/// <summary>
	/// Fades from 1 down in 0.04 steps, then back up to 1, then pauses via a negative tick.
	/// </summary>
	private void UpdateWaiting()
	{
		frameWaitTick += Time.deltaTime;
		if(frameWaitTick < 0.0f)return;
		if(frameWaitTick < 0.02f)return;
		frameWaitTick = 0;
		
		if(vectorWait){//up
			blendWaitVal += 0.04f;
			if(blendWaitVal >= 1.0){
				blendWaitVal = 1.0f;
				vectorWait = false;
				frameWaitTick = -2.0f;
			}
		}
		else{
			blendWaitVal -= 0.04f;
			// Not clamped, so alpha can dip to about 0.04 before it turns upward.
			if(blendWaitVal < 0.05f){
				vectorWait = true;
			}
		}
		mWaiting.color = new Color(1, 1, 1, blendWaitVal);	
		
		
	}
	
	/// <summary>
	/// Every 0.1 s the frame advances; the sprite name's last character becomes (frame/2)%4, so
	/// each suffix shows for 0.2 s, e.g. "TEJokbo_2_0" then "TEJokbo_2_1".
	/// </summary>
	private void UpdateAniEJokbo()
	{
		frameTick += Time.deltaTime;
		if(frameTick < 0.1f)return;
		frameTick = 0;
		
		aniTEJokboFrame++;
		
		if(eLightVector){
			if(eLightFrameCount > 0)eLightFrameCount--;
			else					eLightVector = false;
		}
		else{
			if(eLightFrameCount < 15)eLightFrameCount++;
			else					eLightVector = true;
		}
		
		int aniFrame = (aniTEJokboFrame/2) % 4;
		// Drops only one character, which works because the suffix written below is always a
		// single digit, 0-3.
		string header = mTEJokboAni.spriteName.Substring(0, mTEJokboAni.spriteName.Length -1);
		mTEJokboAni.spriteName = header + aniFrame.ToString();
	}
	
	/// <summary>
	/// The frame advances every 0.02 s; visibility flips every 16 frames, so frames 1-15 show,
	/// 16-31 hide, about 0.32 s each.
	/// </summary>
	private void  UpdateAniAllKill()
	{
		frameAllKillTick+= Time.deltaTime;
		if(frameAllKillTick < 0.02f)return;
		frameAllKillTick = 0;
		aniAllKillFrame++;
		if(eLightFrameCount < 39)eLightFrameCount++;
		else					eLightFrameCount = 0;
		
		if((aniAllKillFrame/16 & 0x01) == 0x00){
			mAllKillAni.enabled = true;
		}else{
			mAllKillAni.enabled = false;
		}
	}
	
	/// <summary>
	/// Toggles every 0.4 s: odd frames hide, even frames show.
	/// </summary>
	private void UpdateAniTie()
	{
		frameRTick += Time.deltaTime;
		if(frameRTick < 0.4f)return;
		frameRTick = 0;
		
		aniRFrame++;
		if((aniRFrame&0x01) == 0x00){
			mTie.enabled = true;
		}
		else{
			mTie.enabled = false;
		}
	}
	
	/// <summary>
	/// Only cycles aniRFrame 0..3 every 0.2 s; mWin's visibility stays as EnableAniWin set it.
	/// </summary>
	private void UpdateAniWin()
	{
		frameRTick += Time.deltaTime;
		if(frameRTick < 0.2f)return;
		frameRTick = 0;
		
		if(aniRFrame < 3)aniRFrame++;
		else			aniRFrame = 0;
	}
	
	private void UpdateAniLose()
	{
		frameRTick += Time.deltaTime;
		if(frameRTick < 0.4f)return;
		frameRTick = 0;
		
		aniRFrame++;
		if((aniRFrame&0x01) == 0x00){
			mLose.enabled = true;
		}
		else{
			mLose.enabled = false;
		}
	}
	

	/// <summary>
	/// money is in silver units: gold = money/100, silver = money%100, e.g. 12345 shows 123 gold
	/// and 45 silver. Below 1,000,000 both parts can show; at or above it only gold is shown. An
	/// empty sMoney hides the marks and leaves the label empty.
	/// </summary>
	public void SetUserInfoMoney(string sMoney, long money)
	{

        mMoney.text = sMoney;
		
		if(sMoney.Length > 0)
		{
            float blank = 0;
            if(money < 1000000)
            {
                long gold = money / 100;
                long silver = money % 100;

                ulSilverMoney.enabled = true;
                ussilverMark.enabled = true;

                if( gold > 0)
                {
                    mMoney.enabled = true;
                    goldMark.enabled = true;

                    // With gold shown, labels shift 30 left of the base so the silver part fits
                    // after them.
                    mMoney.transform.localPosition = new Vector3(posGold[0]-30,posGold[1],posGold[2]);
                    
                    mMoney.text = gPTBuffer.GetMoneyString(gold);
                    // Layout treats label widths as 0.6 of their reported width when centring the
                    // marks.
                    blank = mMoney.width * 0.6f / 2f;
                    blank += goldMark.width / 2f;
                    goldMark.transform.localPosition = new Vector3(blank-30,0, 0);
                    blank += 14;

                    if(silver > 0)
                    {
                        ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
                        blank += ulSilverMoney.width * 0.6f + goldMark.width;
                        ulSilverMoney.transform.localPosition = new Vector3( mMoney.transform.localPosition.x + blank-30,
                            ulSilverMoney.transform.localPosition.y, ulSilverMoney.transform.localPosition.z);

                        blank = goldMark.transform.localPosition.x + ulSilverMoney.width * 0.6f;
                        blank += ussilverMark.width + 5;
                        ussilverMark.transform.localPosition = new Vector3( blank-3,0, 0);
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

                    // With no gold, the silver label takes the gold label's base position.
                    ulSilverMoney.transform.localPosition = new Vector3(posGold[0],posGold[1],posGold[2]);
                    ulSilverMoney.text = gPTBuffer.GetMoneyString(silver);
                    blank = ulSilverMoney.width * 0.6f / 2f;
                    blank += ussilverMark.width / 2f;
                    ussilverMark.transform.localPosition = new Vector3(blank-3,0, 0);
                }
            }
            else
            {
                // E.g. 1,234,567 shows 12,345 gold; the 67 silver remainder is dropped.
                long gold = money / 100;
                ulSilverMoney.enabled = false;
                ussilverMark.enabled = false;

                mMoney.transform.localPosition = new Vector3(posGold[0],posGold[1],posGold[2]);
                mMoney.enabled = true;
                goldMark.enabled = true;

                mMoney.text = gPTBuffer.GetMoneyString(gold);
                blank = mMoney.width * 0.6f / 2f;
                blank += goldMark.width / 2f;
                goldMark.transform.localPosition = new Vector3(blank,0, 0);

            }
		}
		else
		{
			goldMark.enabled = false;
			ulSilverMoney.enabled = false;
			ussilverMark.enabled = false;
		}
	}
	
	/// <summary>
	/// Values 0-19 hide the sprite; values 20-23 map to CT1-CT4 (23 is CT4), hide the photo texture
	/// and re-allow photo requests. Values outside 0-23 are ignored.
	/// </summary>
	public void SetAvata(int index)
	{
		if(index < 0 || index > 23)return;
		if(index < 10){
			mAvata.enabled = false;
		}else if(index < 20){
			mAvata.enabled = false;
		}else{
			int aniIndex = index -19;
			mAvata.spriteName = "CT" + aniIndex.ToString();
			mAvata.enabled = true;
			mAvataTex.enabled = false;
			checkUpdateAvatar = false;
		}
	}
	
	
	public void SetHostMark(bool onOff)
	{
		//host mark
		usHOST.enabled = onOff;
		
	}

	
	/// <summary>
	/// Only the first call after SetAvata clears checkUpdateAvatar reaches AvtDownloader; later
	/// calls return at once.
	/// </summary>
	public void SetPhotoAvatar(string fname, bool isPhoto, int m_w)
	{
		if(checkUpdateAvatar)return;
		checkUpdateAvatar = true;
		
		AvtDownloader.Instance.setPhotoAvt(fname, mAvataTex, isPhoto, m_w);
	}
	
	public void SetDirectAvatar(string fname, bool isPhoto, int m_w)
	{
		
		if(checkUpdateAvatar)return;
		checkUpdateAvatar = true;
		
		AvtDownloader.Instance.setPhotoAvt(fname, mAvataTex, isPhoto, m_w);
	}
	
	
	public bool isAvataExitReserveMark() { return mExitMark.enabled; }
	
	public void SetAvataExitReserveMark(bool onOff)
	{
		mExitMark.enabled = onOff;
		if(onOff){
			// Replays the mark's animation from the pose captured in Awake each time it is shown.
			DrarezaGameMain.Instance.AniObjectTypeB(mExitMark.gameObject, exitmarkinitscale, exitmarkinitpos, exitmarkinitrotation);
		}
	}
	
	public void SetRuleOut(bool onOff)
	{
		mRuleOut.enabled = onOff;
	}
	
	public void EnableMyTurn(bool onOff)
	{
		mMyTurn.enabled = onOff;
	}
	
	/// <summary>
	/// A spJokbo of 0 hides the special label. Any other value follows onOff. English uses one plain
	/// sprite; otherwise a sprite is set only for 1, 3, 5 and 13. Other values keep the current
	/// name, which UpdateAniEJokbo then re-suffixes.
	/// </summary>
	public void EnableAniEJokbo(bool onOff, int spJokbo)
	{
		// Restarts the light counter so the ping-pong begins at 0 going up.
		if(onOff) {
			eLightVector = false;
			eLightFrameCount = 0;
		}
		mTEJokboAni.enabled = onOff;		
		if(spJokbo == 0) EnableSPJokbo(false, spJokbo);
		else EnableSPJokbo(onOff, spJokbo);
		// Resets the frame so the suffix cycle starts from 0.
		aniTEJokboFrame = 0;
		if(onOff){
			activeMode = activeMode|aniTEJokbo;
		}else{
			activeMode = activeMode&(~aniTEJokbo);
		}
        // Set after EnableSPJokbo; Update then rewrites this name's last character.
        if(gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
		  mTEJokboAni.spriteName = "TEJokbo0";		//active low
		else if(spJokbo == 1) mTEJokboAni.spriteName = "TEJokbo_0_0";		//active low
		else if(spJokbo == 3) mTEJokboAni.spriteName = "TEJokbo_2_0";		//active low
		else if(spJokbo == 5) mTEJokboAni.spriteName = "TEJokbo_4_0";		//active low
		else if(spJokbo == 13) mTEJokboAni.spriteName = "TEJokbo_13_0";		//active low
 	}
	
	public void EnableAniAllKill(bool onOff)
	{
		if(onOff){
			eLightFrameCount = 0;
		}
        // The sprite is chosen even when turning off, so the next showing keeps the current
        // language.
        if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
    		mAllKillAni.spriteName = "All_kill2";
        else
    		mAllKillAni.spriteName = "All_kill2_en";
		mAllKillAni.MakePixelPerfect();
		mAllKillAni.enabled = onOff;
		aniAllKillFrame = 0;
		if(onOff){
			activeMode = activeMode|aniAllKill;
		}else{
			activeMode = activeMode&(~aniAllKill);
		}
	}
	private void EnableAniTie(bool onOff)
	{
		mTie.enabled = onOff;
		// Each result animator starts its own toggle sequence from frame 0.
		aniRFrame = 0;
		if(onOff){
			activeMode = activeMode|aniTie;
		}else{
			activeMode = activeMode&(~aniTie);
		}
	}
	private void EnableAniWin(bool onOff)
	{
		mWin.enabled = onOff;
		aniRFrame = 0;
		if(onOff){
			activeMode = activeMode | aniWin;
			// A win also bounces the hand label, but only if it is currently visible.
			EnableAniJokbo();
		}else{
			activeMode = activeMode&(~aniWin);
		}
	}
	private void EnableAniLose(bool onOff)
	{
		mLose.enabled = onOff;
		aniRFrame = 0;
		if(onOff){
			activeMode = activeMode | aniLose;
		}else{
			activeMode = activeMode&(~aniLose);
		}
	}
	
	/// <summary>
	/// index 0 is tie, 1 is win, 2 is lose; any other index, or onOff false, leaves all three
	/// hidden.
	/// </summary>
	public void EnableTieWinLose(bool onOff, int index)
	{
		EnableAniTie(false);
		EnableAniWin(false);
		EnableAniLose(false);
		if(onOff == false)return;
		
		if(index==0) EnableAniTie(onOff);
		else if(index == 1) EnableAniWin(onOff);
		else if(index == 2) EnableAniLose(onOff);
	}
	
	public void EnableJokbo(bool onOff, int level)
	{
		// A visible rule-out sticker always forces the hand label off.
		if (mRuleOut.enabled) onOff = false;
		if(onOff)
		{
			// Levels outside 0-9 keep the previous sprite name; the fixed 180x28 size is applied
			// either way.
			if(level >=0 && level <= 9) mJokbo.spriteName = "JB" + level.ToString();
			mJokbo.width = 180;
			mJokbo.height = 28;
		}
		mJokbo.enabled = onOff;
		
	}
	public void EnableAniJokbo()
	{
		if (mJokbo.enabled == true)
		{
			DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2, 0f, 20f, 1, 2);
		}
	}
	public void EnableSPJokbo(bool onOff, int level)
	{
		if (mRuleOut.enabled) onOff = false;
		if(onOff)
		{
			// Level 1-13 maps to F_JSP0..F_JSP12; English then overrides with a single sprite.
			if(level >0 && level <= 13) mJokbo.spriteName = "F_JSP" + (level-1).ToString();
			if(gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
				mJokbo.spriteName = "F_Jackpot";
			mJokbo.width = 180;
			mJokbo.height = 28;
			DrarezaGameMain.Instance.AniObjectTypeA(mJokbo.gameObject, 12, 2, 0f, 20f, 1, 2);
		}
		
		mJokbo.enabled = onOff;
		
	}
	/// <summary>
	/// Shows the signed score as digit sprites. E.g. -12345 becomes 123 gold and 45 silver,
	/// "-123G45S": digits before G use NG frames, digits after it use NB, and a silver-only score
	/// uses NB throughout.
	/// </summary>
	public void EnableScore(bool onOff, long score)
	{
		ResetScore();
		if(onOff == false)return;
		
		long orgScore = score;
		float posX = scoreX;
		float posY = scoreY;
		int startSprite = 0;
		
		if(score < 0)score = -score;
		
		string sScore;
		
		long gold100 = score / 100;
		long silver100 = score % 100;
		bool isGold = false;
		// From 10,000 gold upward the silver part is omitted to keep the string short.
		if(gold100 >= 10000) silver100 = 0;
		if(gold100 > 0)
		{
			
			isGold = true;
			sScore = gPTBuffer.GetMoneyString(gold100) + "G";
			if(silver100 > 0)sScore += silver100.ToString() + "S";
		}
		else
		{
			sScore = silver100.ToString() + "S";
		}
		
		if(orgScore < 0)sScore = "-" + sScore;
		else		sScore = "+" + sScore;
		int len = sScore.Length;
		// Only the first 15 characters get cells, so longer strings are cut off.
		if(len > 15)len = 15;
    
		for(int inx = 0; inx < len; inx++){
			string frame = "NB";
			if(isGold) frame = "NG";
			if(sScore[inx] == '0')		cScore[startSprite].SetFrame(frame, 0);
			else if(sScore[inx] == '1')	cScore[startSprite].SetFrame(frame, 1);
			else if(sScore[inx] == '2')	cScore[startSprite].SetFrame(frame, 2);
			else if(sScore[inx] == '3')	cScore[startSprite].SetFrame(frame, 3);
			else if(sScore[inx] == '4')	cScore[startSprite].SetFrame(frame, 4);
			else if(sScore[inx] == '5')	cScore[startSprite].SetFrame(frame, 5);
			else if(sScore[inx] == '6')	cScore[startSprite].SetFrame(frame, 6);
			else if(sScore[inx] == '7')	cScore[startSprite].SetFrame(frame, 7);
			else if(sScore[inx] == '8')	cScore[startSprite].SetFrame(frame, 8);
			else if(sScore[inx] == '9')	cScore[startSprite].SetFrame(frame, 9);
			else if(sScore[inx] == ',')	cScore[startSprite].SetFrame(frame, 10);
			else if(sScore[inx] == '-')	cScore[startSprite].SetFrame("NB", 12);
			else if(sScore[inx] == '+')	cScore[startSprite].SetFrame("NG", 11);
			else if(sScore[inx] == 'G')	{cScore[startSprite].SetFrame(13); isGold =!isGold;}	
			else if(sScore[inx] == 'S')	cScore[startSprite].SetFrame(14); 
			
			// Commas are pulled 6 left and advance only 19, a net 13 instead of 30.
			if(sScore[inx] == ',')
			{
				posX -= 6f;
				cScore[startSprite].SetPosition(posX, posY, 0);
				posX += 19;
			}
			else
			{
				cScore[startSprite].SetPosition(posX, posY, 0);
				posX += 30;
			}
			

			

			cScore[startSprite].SetAniScale(15, 4.0f);
			cScore[startSprite].SetAniBlend(15, 0.4f, 1.0f);
			cScore[startSprite].EnableObject(true);
			if(startSprite < 15) {
				AniTickMgr.Instance.AddAniObject(cScore[startSprite].gameObject, false);
				// Each cell gets a move, then a timer that fires aniAutoDel after 1.2 s plus 0.1 s
				// per position, e.g. 1.6 s for the fifth character.
				AniTickMgr.Instance.SetAniMoveSeek(cScore[startSprite].gameObject, 10, 0f, 20, AniTickMgr.Instance.aniEx_OneTurn);
				AniTickMgr.Instance.EnableActiveTimerMode(cScore[startSprite].gameObject, true, AniTickMgr.Instance.aniAutoDel, 1.2f + inx*0.1f);
			}
			startSprite++;
		}
	}
	
	/// <summary>
	/// Steps 0-2 only. y = 64 - (2-step)*44 gives -24, 20 and 64; step 2 uses x -268 and the
	/// narrower CA3 sprite.
	/// </summary>
	public void EnableStepBox(bool onOff, int step)
	{
		if(step < 0 || step > 2)return;
		
		if(onOff){
			float yvalue = 64;
			float xvalue = -245f;
			if(step == 2) xvalue = -268f;
			yvalue -= (2-step) * 44;
			mStepBox.transform.localPosition = new Vector3(xvalue, yvalue, -1f);		//non active
			if(step == 2){
				mStepBox.spriteName = "CA3";	//non active
				mStepBox.width = 130;
				mStepBox.height = 56;
			}
			else {
				mStepBox.spriteName = "CA2";	//non active
				mStepBox.width = 175;
				mStepBox.height = 56;
			}
		}
		mStepBox.enabled = onOff;
	}
	
	public void EnableInviteButton(bool onOff)
	{
		mInvite.gameObject.SetActive(onOff);
	}
	
	public void EnableWaiting(bool onOff)
	{
		// Restarts the fade fully opaque, heading down.
		if(onOff){
			activeMode = activeMode|actionWaiting;
			frameWaitTick = 0;
			blendWaitVal = 1.0f;
			vectorWait = false;
            if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
    			mWaiting.spriteName = "waiting";
            else
                mWaiting.spriteName = "waiting_en";
			mWaiting.MakePixelPerfect();
			mWaiting.transform.localPosition = new Vector3(-246, -4, 0);		//low active
		}
		else {
			activeMode = activeMode&(~actionWaiting);
			
		}
		mWaiting.enabled = onOff;		//low active
	}
	
	/// <summary>
	/// Shares the actionWaiting bit and mWaiting sprite with EnableWaiting, so turning either off
	/// stops both. Also resets the avatar to CT4, blanks the texts and toggles the auto sticker.
	/// </summary>
	public void EnableDisconnect(bool onOff)
	{
		if(onOff){
			activeMode = activeMode|actionWaiting;
			frameWaitTick = 0;
			blendWaitVal = 1.0f;
			vectorWait = false;
			
			mWaiting.spriteName = "K_DISCONNECT";
			mWaiting.MakePixelPerfect();
			mWaiting.transform.localPosition = new Vector3(-396, -4, 0);		//low active
			
			SetAvata(23);
			mID.text = string.Empty;
			mLevel.text = string.Empty;
			mMoney.text = string.Empty;
			
			goldMark.enabled = false;
		}
		else {
			activeMode = activeMode&(~actionWaiting);
			
		}
		mWaiting.enabled = onOff;		//low active
		
		EnableAuto(onOff);
	}
	
	public void EnableAuto(bool bOnOff) 
	{
		if(bOnOff)
		{
			// Plays or stops the legacy Animation component on the auto sticker.
			mAuto.animation.Play();
		}
		else
			mAuto.animation.Stop();
			
		mAuto.enabled = bOnOff;		
	}
}
