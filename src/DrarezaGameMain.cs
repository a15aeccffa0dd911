/*
 * Drives the main game table's shared UI for four seats, numbered 0 to 3, and routes each per-seat
 * request to the matching PlayerInfo0 to PlayerInfo3 singleton. Awake publishes the static
 * Instance and allocates the per-seat level and money caches, and Start hides the buttons, turn
 * sprite and rule panel. A turn-level banner is started by ShowTurnLevel, which sets a bit in
 * activeMode; Update then steps its shrink and fade-in until the bit clears. ResetContents returns
 * the whole table and the caches to their starting state. The extend-mode methods move panels
 * between two fixed layouts and tell the wall screen, card and timer managers to switch as well.
 */
using UnityEngine;

public class DrarezaGameMain : MonoBehaviour
{
	// active mode : 0x01=turn level ...
	private const uint	activeTurnLevel	= 0x01;

	/// <summary>
	/// Assigned in Awake, so any component that reaches it in its own Awake may still find it unset
	/// or pointing at an earlier instance.
	/// </summary>
	public static DrarezaGameMain	Instance;

	// control button
	public UIButton				mBtnGStart;
	public UIButton				mBtnSetOK;
	public UIButton				mBtnAuto;
	public UIPanel				panSetOKBtn;
	// turn level
	public UISprite				mSprTurnLevel;
	// rule checker
	public UIPanel				mRuleCheck;
	public UISprite				m_RuleSet1;
	public UISprite				m_RuleSet2;
	public UISprite				m_RuleSet3;
	// exit reserve
	public UISprite				mExitSkin;
	public UIImageButton		mExitBtn;
	// chatting
	public UIPanel				panChat;
	// main - other
	public UIPanel				panMainPlayer;

	// private variables -------------------
	private uint				activeMode;
	/// <summary>
	/// Progress of the turn-level grow-in, from 0 to 1; it drives both the sprite's size and its
	/// alpha.
	/// </summary>
	private float				actTLScale;
	/// <summary>
	/// Seconds gathered since the last animation step; steps happen only once this reaches 0.02.
	/// </summary>
	private float				actTLTick;
	// private variables -------------------
	private bool				mainExtendMode;

	// player's level(user) ------
	private int[]				savePlayerLevel;
	/// <summary>
	/// Cached level and money for each seat, indexed 0 to 3; isLevelUp and isGoldUp compare new
	/// values against these caches.
	/// </summary>
	private long[]				savePlayerMoney;


	//----- behavioural Methods
	//
	// Use this for initialization
	private void Awake()
	{
		Instance = this;

		// Four slots, one per seat; every per-seat method that reads these arrays first rejects
		// seats outside 0 to 3.
		savePlayerLevel = new int[4];
		savePlayerMoney = new long[4];
	}

	/// <summary>
	/// Sets the start button label from the text table, then hides each optional control that is
	/// wired in the inspector so the table opens with no buttons, banner or rule panel.
	/// </summary>
	private void Start()
	{
		// set text
		mBtnGStart.GetComponentInChildren<UILabel>().text = GTEXT.get(GTEXTIDX.T_B_START);

		// turn level
		if (mSprTurnLevel != null) {
			mSprTurnLevel.enabled		= false;
		}
		// game start button
		if (mBtnGStart != null) {
			mBtnGStart.gameObject.SetActive(false);
		}
		// set okbutton
		if (mBtnSetOK != null) {
			mBtnSetOK.gameObject.SetActive(false);
		}
		// auto button
		if (mBtnAuto != null) {
			mBtnAuto.gameObject.SetActive(false);
		}
		// rule panel
		if (mRuleCheck != null) {
			mRuleCheck.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	private void Update()
	{
		// Returns early when no animation bit is set, so an idle table costs one comparison per
		// frame.
		if (activeMode == 0) {
			return;
		}

		// turn level activity
		if ((activeMode & activeTurnLevel) != 0) {
			UpdateAniTurnLevel();
		}
	}

	private void UpdateAniTurnLevel()
	{
		// Time is gathered across frames, so at 60 fps (about 0.0167 s a frame) a step lands
		// roughly every second frame.
		actTLTick += Time.deltaTime;
		if (actTLTick < 0.02f) {
			return;
		}

		// The tick is reset to zero instead of reduced by 0.02, so leftover time is dropped and
		// the pace follows frame timing.
		actTLTick = 0;
		actTLScale += 0.1f;
		// After about ten steps of 0.1 the progress is clamped to 1 and the bit is cleared, so
		// Update stops calling this method.
		if (actTLScale >= 1) {
			actTLScale = 1;
			activeMode &= ~activeTurnLevel;
		}

		// Scale factor shrinks from 3 to 1: progress 0 gives 3 (876 by 207), 0.5 gives 1.5 (438 by
		// 103), and from about 0.67 upward it is held at 1, the 292 by 69 base size.
		float a	= (1 - actTLScale) * 3;
		if (a < 1) {
			a = 1;
		}
		mSprTurnLevel.width		= (int)(292 * a);
		mSprTurnLevel.height	= (int)(69 * a);
		// Alpha follows progress, so the banner fades in from transparent to opaque while it
		// shrinks.
		mSprTurnLevel.color		= new Color(1, 1, 1, actTLScale);
	}


	//----- class Methods
	//
	// class방식은 button방식일때 게임도중 시작버튼등이 보이면 안되는 단점이 있다.
	//
	// game process
	// turn level
	public void ResetContents()
	{
		// Hides every table control, resets each seat panel, the timer, the cards, the per-seat
		// effects and the ceremony, and zeroes the level and money caches.
		ShowTurnLevel(false, 0);
		// game start button
		if (mBtnGStart != null) {
			mBtnGStart.gameObject.SetActive(false);
		}
		// set okbutton
		if (mBtnSetOK != null) {
			mBtnSetOK.gameObject.SetActive(false);
		}
		// auto button
		if (mBtnAuto != null) {
			mBtnAuto.gameObject.SetActive(false);
		}
		// rule panel
		if (mRuleCheck != null) {
			mRuleCheck.gameObject.SetActive(false);
		}

		// player info - all
		PlayerInfo0.Instance.ResetContents();
		PlayerInfo1.Instance.ResetContents();
		PlayerInfo2.Instance.ResetContents();
		PlayerInfo3.Instance.ResetContents();
		// timer
		TimerMgr0.Instance.ResetContents();
		// card
		CardMgr.Instance.ResetCards();
		// effect - all player
		for (int i = 0 ; i < 4 ; i++) {
			Panel_Effect.Instance.EnablePokjuk(i, false);
			Panel_Effect.Instance.EnableNStar(i, false);
			Panel_Effect.Instance.EnableEFond(i, false);
			Panel_Effect.Instance.EnableBoom(i, false);

			// With the caches at zero, the next isLevelUp call reports any positive level as a
			// rise, and isGoldUp reports any amount of at least 100 as a rise.
			savePlayerLevel[i] = 0;
			savePlayerMoney[i] = 0;
		}

		// ceremony
		PCereTest.Instance.Reset();
	}

	// turn level
	public void ShowTurnLevel(bool onOff, int level)
	{
		// Only levels 1 to 4 change the sprite; any other level keeps whatever sprite was last set
		// but still starts the grow-in.
		if (onOff) {
			// set image
			if (level >= 1 && level <= 4) {
				// Indonesian uses the plain sprite name and every other language the "_en"
				// variant; for example level 3 gives "Turn3" or "Turn3_en".
				if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
					mSprTurnLevel.spriteName	= "Turn" + level.ToString();
				} else {
					mSprTurnLevel.spriteName	= "Turn" + level.ToString() + "_en";
				}
				mSprTurnLevel.MakePixelPerfect();
			}
			// start the grow-in that Update drives
			actTLScale = 0;
			// Restarting the progress at 0 and setting the bit hands the grow-in over to Update;
			// turning off clears the bit and stops it mid-way.
			activeMode |= activeTurnLevel;
		} else {
			activeMode &= ~activeTurnLevel;
		}

		mSprTurnLevel.enabled = onOff;

		// animation
		if (onOff) {
			(mSprTurnLevel.transform.animation).enabled = true;
			// Levels below 4, including 0 and negatives, play the normal clip; level 4 and above
			// choose between two final clips.
			if (level < 4) {
				(mSprTurnLevel.transform.animation).Play("TurnSet");
			} else {
				// Range(1, 100) on integers returns 1 to 99, so values 1 to 49 (49 of 99 outcomes)
				// pick the first final clip.
				int ramdom = UnityEngine.Random.Range(1, 100);
				if (ramdom < 50) {
					(mSprTurnLevel.transform.animation).Play("TurnFinal");
				} else {
					(mSprTurnLevel.transform.animation).Play("TurnFinal2");
				}
			}
		}
	}

	// game start button
	public void EnableGameStartButton(bool onOff)
	{
		if (mBtnGStart != null) {
			mBtnGStart.gameObject.SetActive(onOff);
		}
	}

	// set ok button
	public void EnableSetOKButton(bool onOff)
	{
		if (mBtnSetOK != null) {
			mBtnSetOK.gameObject.SetActive(onOff);
		}
	}

	/// <summary>
	/// Only the z offset of the OK button panel changes between the two layouts: -42 when extended,
	/// -2 otherwise.
	/// </summary>
	public void SetOKButtonExtendMode(bool onOff)
	{
		if (onOff) {
			panSetOKBtn.transform.localPosition = new Vector3(0, 0, -42);
		} else {
			panSetOKBtn.transform.localPosition = new Vector3(0, 0, -2);
		}
	}

	// auto button
	public void EnableAutoButton(bool onOff)
	{
		if (mBtnAuto != null) {
			mBtnAuto.gameObject.SetActive(onOff);
		}
	}

	// rule checker
	public void EnableRuleChecker(bool onOff, bool set1_ox, bool set2_ox, bool set3_ox)
	{
		// A true flag shows sprite "OX0" and a false flag shows "OX1" for each of the three rule
		// rows.
		if (onOff) {
			if (set1_ox) {
				m_RuleSet1.spriteName	= "OX0";
			} else {
				m_RuleSet1.spriteName	= "OX1";
			}

			if (set2_ox) {
				m_RuleSet2.spriteName	= "OX0";
			} else {
				m_RuleSet2.spriteName	= "OX1";
			}

			if (set3_ox) {
				m_RuleSet3.spriteName	= "OX0";
			} else {
				m_RuleSet3.spriteName	= "OX1";
			}
		} else {
			// Hiding the checker also has CardMgr reset its colour-only card state; showing it
			// does not.
			CardMgr.Instance.ResetJustColorCards();
		}
		mRuleCheck.gameObject.SetActive(onOff);
	}

	public void RuleCheckerExtendMode(bool onOff)
	{
		if (onOff) {
			// Extended layout shifts the rows 160 left and spaces them 150 apart at y -200, -50
			// and 100; the normal layout spaces them 100 apart at y -200, -100 and 0.
			m_RuleSet1.transform.localPosition		= new Vector3(-160, -200, -21);
			m_RuleSet2.transform.localPosition		= new Vector3(-160, -50, -21);
			m_RuleSet3.transform.localPosition		= new Vector3(-160, 100, -21);
		} else {
			m_RuleSet1.transform.localPosition		= new Vector3(0, -200, 0);
			m_RuleSet2.transform.localPosition		= new Vector3(0, -100, 0);
			m_RuleSet3.transform.localPosition		= new Vector3(0, 0, 0);
		}

		// After a relayout the local seat's rule-out mark is refreshed from CardMgr, so it is on
		// exactly when isAllRuleFalse reports true.
		if (CardMgr.Instance.isAllRuleFalse() == true) {
			SetRuleOut(0, true);
		} else {
			SetRuleOut(0, false);
		}
	}

	// my player info
	public void MainPlayerExtendMode(bool onOff)
	{
		// Work is done only when the mode changes, so repeated calls with the same value leave all
		// components untouched.
		if (mainExtendMode != onOff) {
			mainExtendMode	= onOff;
			
			// component reset
			WallScreen.Instance.SetupPlayScreen(onOff);
			SetOKButtonExtendMode(onOff);
			CardMgr.Instance.MainPlayerExtendMode(onOff);
			// The timer gets the opposite flag: compact mode while extended, normal mode
			// otherwise.
			TimerMgr0.Instance.SetMode(!onOff);
			CardMgr.Instance.SetMyCardSprite();

			// chat position
			if (onOff == true) {
				panChat.transform.localPosition		= new Vector3(216, -280, -40);
			} else {
				panChat.transform.localPosition		= new Vector3(216, -280, -1.5f);
			}
		}
	}

	public bool isExtendMode()
	{
		return mainExtendMode;
	}

	/// <summary>
	/// Sets the flag without moving any component; a later MainPlayerExtendMode call with the same
	/// value will then do nothing.
	/// </summary>
	public void SetExtendMode(bool bOnoff)
	{
		mainExtendMode = bOnoff;
	}

	// spiecal result item - animation
	public void SetAniEJokbo(int player, bool onOff)
	{
		// When turning off, index stays 0; when turning on, it is CardMgr's special score for that
		// seat, cast to int.
		int index = 0;
		if (onOff) {
			index = (int)CardMgr.Instance.GetSPJokboScore(player);
		}
		// The local seat is handled by CardMgr's result animation and returns early, so the
		// ceremony call below runs only for other seat values, including ones outside 0 to 3.
		if (player == 0) {
			CardMgr.Instance.ResultSPResultAni((uint)index);
			return;
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableAniEJokbo(onOff, index);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableAniEJokbo(onOff, index);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableAniEJokbo(onOff, index);
		}
		
		// 마우비님 ceremony display
		PCereTest.Instance.EnableMaubinh(player, onOff);
	}
	/// <summary>
	/// The all-kill ceremony only starts when turning on; turning off clears the seat panel's
	/// animation but leaves the ceremony running.
	/// </summary>
	public void SetAniAllKill(int player, bool onOff)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableAniAllKill(onOff);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableAniAllKill(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableAniAllKill(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableAniAllKill(onOff);
		}

		// allkill ceremony display
		if (onOff)
			PCereTest.Instance.CeremonyAllKill(player);
	}

	/// <summary>
	/// Like the other per-seat forwarders, a seat outside 0 to 3 matches no branch and nothing
	/// happens.
	/// </summary>
	public void SetAniTieWinLose(int player, bool onOff, int index)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableTieWinLose(onOff, index);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableTieWinLose(onOff, index);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableTieWinLose(onOff, index);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableTieWinLose(onOff, index);
		}
	}

	public void SetAniWinLoseScore(int player, bool onOff, long score)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableScore(onOff, score);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableScore(onOff, score);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableScore(onOff, score);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableScore(onOff, score);
		}
	}

	// avata
	public void SetPlayerAvata(int player, int index)
	{
		// Both the seat (0 to 3) and the avatar index (0 to 23) are checked before any panel
		// changes, so an invalid pair does nothing.
		if (player < 0 || player > 3) {
			return;
		}
		if (index < 0 || index > 23) {
			return;
		}
		if (player == 0) {
			PlayerInfo0.Instance.SetAvata(index);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetAvata(index);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetAvata(index);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetAvata(index);
		}

		// Choosing avatar index 23 also clears that seat's exit-reserve mark.
		if (index == 23) {
			SetPlayerExitReserveMark(player, false);
		}
	}

	// photo avatar
	public void SetPhotoAvatar(int player, string fname, bool isPhoto, int man_woman)
	{
		if (player < 0 || player > 3) {
			return;
		}

		if (player == 0) {
			PlayerInfo0.Instance.SetPhotoAvatar(fname, isPhoto, man_woman);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetPhotoAvatar(fname, isPhoto, man_woman);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetPhotoAvatar(fname, isPhoto, man_woman);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetPhotoAvatar(fname, isPhoto, man_woman);
		}
	}

	// type에 따라 photo avatar
	public void SetDirectAvatar(int player, string fname, bool isPhoto, int man_woman)
	{
		if (player < 0 || player > 3) {
			return;
		}

		if (player == 0) {
			PlayerInfo0.Instance.SetDirectAvatar(fname, isPhoto, man_woman);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetDirectAvatar(fname, isPhoto, man_woman);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetDirectAvatar(fname, isPhoto, man_woman);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetDirectAvatar(fname, isPhoto, man_woman);
		}
	}

	// host
	public void SetHostMark(int player)
	{
		if (player < 0 || player > 3) {
			return;
		}
		// Every seat is updated, so exactly one seat shows the host mark after a valid call; an
		// out-of-range seat returns above and leaves all marks as they were.
		if (player == 0) {
			PlayerInfo0.Instance.SetHostMark(true);
		} else {
			PlayerInfo0.Instance.SetHostMark(false);
		}

		if (player == 1) {
			PlayerInfo1.Instance.SetHostMark(true);
		} else {
			PlayerInfo1.Instance.SetHostMark(false);
		}

		if (player == 2) {
			PlayerInfo2.Instance.SetHostMark(true);
		} else {
			PlayerInfo2.Instance.SetHostMark(false);
		}

		if (player == 3) {
			PlayerInfo3.Instance.SetHostMark(true);
		} else {
			PlayerInfo3.Instance.SetHostMark(false);
		}
	}

	// exit reserve
	public void SetPlayerExitReserveMark(int player, bool onOff)
	{
		if (player < 0 || player > 3) {
			return;
		}
		if (player == 0) {
			PlayerInfo0.Instance.SetAvataExitReserveMark(onOff);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetAvataExitReserveMark(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetAvataExitReserveMark(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetAvataExitReserveMark(onOff);
		}
	}

	public bool isPlayerExitReserveMark(int player)
	{
		if (player < 0 || player > 3) {
			return false;
		}
		// An out-of-range seat reports false, the same as a seat with no mark.
		if (player == 0) {
			return PlayerInfo0.Instance.isAvataExitReserveMark();
		} else if (player == 1) {
			return PlayerInfo1.Instance.isAvataExitReserveMark();
		} else if (player == 2) {
			return PlayerInfo2.Instance.isAvataExitReserveMark();
		} else if (player == 3) {
			return PlayerInfo3.Instance.isAvataExitReserveMark();
		}
		return false;
	}

	// player id
	public void SetPlayerID(int player, string sID, int inType)
	{
		if (player < 0 || player > 3) {
			return;
		}

		// Login type 1 or 5 shows the phone icon and 3 the Facebook icon; any other type shows no
		// icon.
		string szICON = string.Empty;
		if (inType == 1 || inType == 5) {
			szICON = "i_phone";
		} else if (inType == 3) {
			szICON = "i_facebook";
		}

		// An empty ID always hides the icon, whatever the type; sID must not be null, as Length is
		// read directly.
		if (sID.Length == 0) {
			szICON = string.Empty;
		}

		if (player == 0) {
			PlayerInfo0.Instance.mID.text = sID;
			if (szICON.Length == 0) {
				PlayerInfo0.Instance.usIN_ICON.enabled = false;
			} else {
				PlayerInfo0.Instance.usIN_ICON.spriteName = szICON;
				PlayerInfo0.Instance.usIN_ICON.enabled = true;
				PlayerInfo0.Instance.usIN_ICON.MakePixelPerfect();
			}
		} else if (player == 1) {
			PlayerInfo1.Instance.mID.text = sID;
			if (szICON.Length == 0) {
				PlayerInfo1.Instance.usIN_ICON.enabled = false;
			} else {
				PlayerInfo1.Instance.usIN_ICON.spriteName = szICON;
				PlayerInfo1.Instance.usIN_ICON.enabled = true;
				PlayerInfo1.Instance.usIN_ICON.MakePixelPerfect();
			}
		} else if (player == 2) {
			PlayerInfo2.Instance.mID.text = sID;
			if (szICON.Length == 0) {
				PlayerInfo2.Instance.usIN_ICON.enabled = false;
			} else {
				PlayerInfo2.Instance.usIN_ICON.spriteName = szICON;
				PlayerInfo2.Instance.usIN_ICON.enabled = true;
				PlayerInfo2.Instance.usIN_ICON.MakePixelPerfect();
			}
		} else if (player == 3) {
			PlayerInfo3.Instance.mID.text = sID;
			if (szICON.Length == 0) {
				PlayerInfo3.Instance.usIN_ICON.enabled = false;
			} else {
				PlayerInfo3.Instance.usIN_ICON.spriteName = szICON;
				PlayerInfo3.Instance.usIN_ICON.enabled = true;
				PlayerInfo3.Instance.usIN_ICON.MakePixelPerfect();
			}
		}
	}

	// player level
	public bool isLevelUp(int player, int newLevel)
	{
		if (player < 0 || player > 3) {
			return false;
		}
		// Compares with the cached level from the last SetPlayerLevel, so it must be called before
		// SetPlayerLevel stores the new value; for example a cache of 5 and newLevel 6 returns
		// true.
		if (savePlayerLevel[player] < newLevel) {
			return true;
		}
		return false;
	}

	public void SetPlayerLevel(int player, string szLevel, int exp)
	{
		if (player < 0 || player > 3) {
			return;
		}
		// An empty string caches level 0; any other text must parse as an integer, since int.Parse
		// throws otherwise.
		if (szLevel.Length == 0) {
			savePlayerLevel[player] = 0;
		} else {
			savePlayerLevel[player] = int.Parse(szLevel);
		}

		if (player == 0) {
			if (szLevel.Length == 0) {
				PlayerInfo0.Instance.mLevel.text = string.Empty;
				PlayerInfo0.Instance.ussLevelExp.enabled = false;
			} else {
				PlayerInfo0.Instance.mLevel.text = "Level " + szLevel;
				// Only the local seat has an experience bar; its width is 10 plus exp, so exp 50
				// gives a width of 60.
				PlayerInfo0.Instance.ussLevelExp.width = 10 + exp;
				PlayerInfo0.Instance.ussLevelExp.enabled = true;
			}
		} else if (player == 1) {
			if (szLevel.Length == 0) {
				PlayerInfo1.Instance.mLevel.text = string.Empty;
			} else {
				PlayerInfo1.Instance.mLevel.text = "Level " + szLevel;
			}
		} else if (player == 2) {
			if (szLevel.Length == 0) {
				PlayerInfo2.Instance.mLevel.text = string.Empty;
			} else {
				PlayerInfo2.Instance.mLevel.text = "Level " + szLevel;
			}
		} else if (player == 3) {
			if (szLevel.Length == 0) {
				PlayerInfo3.Instance.mLevel.text = string.Empty;
			} else {
				PlayerInfo3.Instance.mLevel.text = "Level " + szLevel;
			}
		}
	}

	// player money
	public bool isGoldUp(int player, long newMoney)
	{
		if (player < 0 || player > 3) {
			return false;
		}

		// Both values are divided by 100 before comparing, so only a change in hundreds counts:
		// 250 to 299 gives 2 and 2 (false), while 250 to 300 gives 2 and 3 (true).
		long oldData	= savePlayerMoney[player];
		long newData	= newMoney;
		oldData		= oldData / 100;
		newData		= newData / 100;
		if (oldData < newData) {
			return true;
		}
		return false;
	}

	public void SetPlayerMoney(int player, string szMoney, long money)
	{
		if (player < 0 || player > 3) {
			return;
		}
		// An empty display string caches 0 whatever money is passed; otherwise the raw amount is
		// cached for the next isGoldUp.
		if (szMoney.Length == 0) {
			savePlayerMoney[player] = 0;
		} else {
			savePlayerMoney[player] = money;
		}

		if (player == 0) {
			PlayerInfo0.Instance.SetUserInfoMoney(szMoney, money);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetUserInfoMoney(szMoney, money);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetUserInfoMoney(szMoney, money);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetUserInfoMoney(szMoney, money);
		}
	}

	// setok
	public void SetPlayerSetOK(int player, bool onOff)
	{
		if (player < 0 || player > 3) {
			return;
		}

		if (player == 0) {
			PlayerInfo0.Instance.mSetOK.enabled = onOff;
			if (onOff) {
				(PlayerInfo0.Instance.mSetOK.transform.animation).enabled = true;
				// Takes bits 16 to 23 of the local seat's last score; for example 0x00070000 gives
				// 7, which plays "P0SetOK", while anything below 7 plays "P1SetOK".
				uint eJokboScore = (CardMgr.Instance.GetLastJokboScore(0) >> (2 * 8)) & 0xff;
				if (eJokboScore < 7) {		// 스페셜족보 아닌건 왼쪽으로 움직이도록
					(PlayerInfo0.Instance.mSetOK.transform.animation).Play("P1SetOK");
				} else {
					(PlayerInfo0.Instance.mSetOK.transform.animation).Play("P0SetOK");
				}
			}
		} else if (player == 1) {
			// Other seats only toggle the OK sprite with no animation.
			PlayerInfo1.Instance.mSetOK.enabled = onOff;
		} else if (player == 2) {
			PlayerInfo2.Instance.mSetOK.enabled = onOff;
		} else if (player == 3) {
			PlayerInfo3.Instance.mSetOK.enabled = onOff;
		}
	}

	// player's jokbo info.
	public void SetPlayerJokbo(int player, bool onOff, int index)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableJokbo(onOff, index);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableJokbo(onOff, index);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableJokbo(onOff, index);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableJokbo(onOff, index);
		}
	}

	// final result 에서 step box를 돌린다.
	public void SetPlayerStepBox(int player, bool onOff, int step)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableStepBox(onOff, step);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableStepBox(onOff, step);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableStepBox(onOff, step);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableStepBox(onOff, step);
		}
	}

	// player's invite button
	public void SetPlayerInviteButton(int player, bool onOff)
	{
		// Seat 0 has no invite button, so only seats 1 to 3 are forwarded.
		if (player == 1) {
			PlayerInfo1.Instance.EnableInviteButton(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableInviteButton(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableInviteButton(onOff);
		}
	}

	// player's wating
	public void ShowWaiting(int player, bool onOff)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableWaiting(onOff);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableWaiting(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableWaiting(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableWaiting(onOff);
		}
	}

	// player's disconnect
	public void ShowDisconnect(int player, bool onOff)
	{
		if (player == 0) {
			PlayerInfo0.Instance.EnableDisconnect(onOff);
		} else if (player == 1) {
			PlayerInfo1.Instance.EnableDisconnect(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.EnableDisconnect(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.EnableDisconnect(onOff);
		}
	}

	// rule out -- 제대로 족보를 잡지 못했을때 setok 표시
	public void SetRuleOut(int player, bool onOff)
	{
		if (player == 0) {
			PlayerInfo0.Instance.SetRuleOut(onOff);
		} else if (player == 1) {
			PlayerInfo1.Instance.SetRuleOut(onOff);
		} else if (player == 2) {
			PlayerInfo2.Instance.SetRuleOut(onOff);
		} else if (player == 3) {
			PlayerInfo3.Instance.SetRuleOut(onOff);
		}
	}

	// 가끔씩 무슨 오브젝트인지 Dirty받는 사람이 있어서 clean하고 똑같은 ani를 붙이게 하는 방법
	public void AniObjectTypeA(GameObject obj, int frame, float scale, float jX, float jY, float delay1, float delay2)
	{
		// Registers the same object twice with AniTickMgr, once for a one-turn scale and once for
		// a one-turn move; each entry has its own start delay and is deleted after it runs.
		long ind	= AniTickMgr.Instance.AddAniObject(obj);
		AniTickMgr.Instance.SetAniScale(ind, frame, scale, AniTickMgr.Instance.aniEx_OneTurn);
		AniTickMgr.Instance.EnableActiveTimerMode(ind, true, AniTickMgr.Instance.aniAutoDel, delay1);		// 처음 나올때 delay
		ind			= AniTickMgr.Instance.AddAniObject(obj);
		AniTickMgr.Instance.SetAniMoveSeek(ind, frame, jX, jY, AniTickMgr.Instance.aniEx_OneTurn);
		AniTickMgr.Instance.EnableActiveTimerMode(ind, true, AniTickMgr.Instance.aniAutoDel, delay2);
	}
	public void AniObjectTypeB(GameObject obj, Vector3 initscale, Vector3 initpos, Quaternion initrot)
	{
		// Clears any entries still queued for the object, restores its transform, then queues a
		// rotation that starts at once, a move after 1 s and a scale to 1.5 after 2 s, each as a
		// separate auto-deleted entry.
		AniTickMgr.Instance.DelAniObject(obj);		// 대기중인게 있을지 모르니 제거
		obj.transform.localScale			= initscale;
		obj.transform.localPosition			= initpos;
		obj.transform.localRotation			= initrot;
		long ind	= AniTickMgr.Instance.AddAniObject(obj);
		AniTickMgr.Instance.SetAniRotation(ind, 20, 90);		// 원 회전량 90
		AniTickMgr.Instance.EnableActiveMode(ind, true, AniTickMgr.Instance.aniAutoDel);
		ind			= AniTickMgr.Instance.AddAniObject(obj);
		AniTickMgr.Instance.SetAniMoveSeek(ind, 12, 20, 0, AniTickMgr.Instance.aniEx_OneTurn);
		AniTickMgr.Instance.EnableActiveTimerMode(ind, true, AniTickMgr.Instance.aniAutoDel, 1.0f);		// 1초후에 시작
		ind			= AniTickMgr.Instance.AddAniObject(obj);
		AniTickMgr.Instance.SetAniScale(ind, 12, 1.5f, AniTickMgr.Instance.aniEx_OneTurn);
		AniTickMgr.Instance.EnableActiveTimerMode(ind, true, AniTickMgr.Instance.aniAutoDel, 2.0f);		// 2초후에 시작
	}
}
