/*
 * Data holders for room, item and room-creation settings, plus the in-game slide-out menu and its
 * buttons. Panel_Menu stores itself in a static instance in Awake, and the Exit, Help, Sound and
 * Vibe buttons forward their clicks to it. The panel's Update slides the menu bar in or out in
 * 30-unit steps, driven by the mode that SetMode sets, and every menu action starts the hide slide
 * first. The Sound and Vibe buttons each keep their own on/off state and base sprite name, flip
 * them on click, and pass the new state to the panel, which saves it in Config.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Plain holder for one room's listing: room settings, four seats (fields suffixed 1 to 4) and
/// money values. It has no constructor, so its strings start null and its numbers start at zero.
/// </summary>
public class stROOODATA
{
	public bool			bDataEmpty;
	public bool			bIsPlay;
	public int			nNo;			// 룸번호
	public string		szRoomName;		// 방이름
	public string		szPwd;
	public string		szLimitMoney;
	public int			nopt;			// 방속성
	public int			nState;			// 상태
	public int			nHost;			// 호스트
	public long			nMoney;			// 일몇
	public long			nMaxMoney;		// 흐르몇
	public int			nBetMoney;		// 룸몇
	public bool			bIP_block;		// 블럭
	public int			nPrivate;		// 공개
	public int			nCurUserCnt;	// 현인원
	public int			nMaxUser;		// 입장가능인원
	public int			nCurWatcher;	// 현관전
	public int			nMaxWatcher;	// 입장가능관전

	public int			nRule1;
	public int			nRule2;
	public int			nRule3;
	public int			nRule4;
	public int			nRule5;

	public string		szId1;
	public string		szId2;
	public string		szId3;
	public string		szId4;
	public string		szName1;		// 이름
	public string		szName2;
	public string		szName3;
	public string		szName4;
	

	public int			nSex1;			// 성별
	public int			nSex2;
	public int			nSex3;
	public int			nSex4;

	public int			nAVTIDX1;		//아바타번호
	public int			nAVTIDX2;
	public int			nAVTIDX3;
	public int			nAVTIDX4;

	/// <summary>
	/// Each seat's money appears both as an int pair and as a long, and nothing in this class keeps
	/// the two in step.
	/// </summary>
	public int			nHiMoney1;		// 총머니
	public int			nLoMoney1;
	public long			n64Money1;

	public int			nHiMoney2;
	public int			nLoMoney2;
	public long			n64Money2;

	public int			nHiMoney3;
	public int			nLoMoney3;
	public long			n64Money3;

	public int			nHiMoney4;
	public int			nLoMoney4;
	public long			n64Money4;

	public int			nEHiMoney;		// 진입머니
	public int			nELoMoney;
	public long			n64EntryMoney;
	
	public long			nTableMoney;	// 테이블 머니
	public long			n64LimitMoney;
	public long			nAnteMoney;		// 참가비

	public int			nFrame;			// 프레임
	public Rect			rtRect;			// 렉트
}

public class stITEM
{
	public string		szCode;			// 아이템코드 (숫자)
	public string		szName;			// 아이템이름
	public string		szDetail;		// 아이템 설명
	public int			nID;			// 아이템 번호
	public int			nCode;			// 아이템 코드
	public int			nCount;			// 아이템 수량
	public int			nHour;
	public int			nMin;
	public bool			bUse;
	public bool			bWeb;
	public int			nPlatinum;
	public string		szLimitDate;
	
	/// <summary>
	/// Sets every string to empty rather than null, so a fresh item has no null strings.
	/// </summary>
	public stITEM()
	{
		szCode = string.Empty;
		szName = string.Empty;
		szDetail = string.Empty;
		szLimitDate = string.Empty;
		nID = 0;
		nCode = 0;
		nCount = 0;
		nHour = 0;
		nMin = 0;
		bUse = false;
		bWeb = false;
		nPlatinum = 0;
	}
}

public class stMAKEROOM
{
	public		string	szName;				// 방 이름
	public		string	szPrivateNo;		// 프라이빗 번호

	public		bool	bOpen;				// 공개여부
	public		long	nMoney;			// 입장제한 머니

	public		int		nMaxUser;			// 최대 인원수
	public		int		nMaxWatcher;		// 최대 관전자수

	public		int		nRule1;				// 방 다른룰
	public		int		nRule2;				// 방 다른룰
	public		int		nRule3;				// 방 다른룰
	public		int		nRule4;				// 방 다른룰
	public		int		nRule5;				// 방 다른룰

	public		bool	bisCreated;			// 방만들어짐.

	public		ANTE	csANTE;				// 기본정보

	public		List<stITEM>		lItemList;	// 아이템 리스트

	public		bool	bIpblock;			// ip

	public		int		nValue1;
	public		int		nValue2;
	public		int		nValue3;
	public		int		nValue4;
	public		int		nValue5;

	/// <summary>
	/// The defaults of four players and five watchers are set both here and in clear, so a change
	/// to one should be made in the other.
	/// </summary>
	public stMAKEROOM()
	{
		szName = string.Empty;
		szPrivateNo = string.Empty;
		bOpen = false;
		nMoney = 0;
		nMaxUser = 4;
		nMaxWatcher = 5;
		nRule1 = 0;
		nRule2 = 0;
		nRule3 = 0;
		nRule4 = 0;
		nRule5 = 0;
		nValue1 = 0;
		nValue2 = 0;
		nValue3 = 0;
		nValue4 = 0;
		nValue5 = 0;
		bisCreated = false;
		csANTE = new ANTE();
		lItemList = new List<stITEM>();
		bIpblock = false;
	}

	/// <summary>
	/// Empties only the item list; the ante info and room settings stay as they are.
	/// </summary>
	public void item_clear()
	{
		lItemList.Clear();	
	}

	/// <summary>
	/// Resets the room settings to the constructor defaults. With ball false the ante info and the
	/// item list are kept; with ball true both are cleared too, through csANTE.clear and
	/// item_clear.
	/// </summary>
	public void clear(bool ball)
	{
		szName = string.Empty;
		szPrivateNo = string.Empty;
		bOpen = false;
		nMoney = 0;
		nMaxUser = 4;
		nMaxWatcher = 5;
		nRule1 = 0;
		nRule2 = 0;
		nRule3 = 0;
		nRule4 = 0;
		nRule5 = 0;
		nValue1 = 0;
		nValue2 = 0;
		nValue3 = 0;
		nValue4 = 0;
		nValue5 = 0;
		bisCreated = false;
		bIpblock = false;

		if(ball)
		{
			csANTE.clear();
			item_clear();
		}
	}
}
//------------------------------------------------------------------------------
public class ExitBtn:MonoBehaviour
{
    public UISprite sprExitBtn;

    /// <summary>
    /// Needs Panel_Menu._Instance to have been set by that panel's Awake. The panel hides the menu
    /// and then starts the exit.
    /// </summary>
    void OnExitClick()
    {
        Panel_Menu._Instance.OnExit();
    }

    /// <summary>
    /// Over and Leave switch between the hover sprite and the normal sprite.
    /// </summary>
    void OnExitOver()
    {
        sprExitBtn.spriteName = "Menu_Exit_Over";
    }

    void OnExitLeave()
    {
        sprExitBtn.spriteName = "Menu_Exit";
    }
}
//------------------------------------------------------------------------------
public class HelpBtn : MonoBehaviour
{
    public UISprite sprHelpBtn;

    /// <summary>
    /// Forwards to Panel_Menu, which hides the menu before opening help.
    /// </summary>
    void OnHelpClick()
    {
        Panel_Menu._Instance.OnHelp();
    }

    void OnHelpOver()
    {
        sprHelpBtn.spriteName = "Menu_Help_Over";
    }

    void OnHelpLeave()
    {
        sprHelpBtn.spriteName = "Menu_Help";
    }
}

public class Panel_Menu : MonoBehaviour
{
    public enum STATE
    {
        STATE_NORMAL,
        STATE_OVER,
        STATE_PUSH
    }

    public static Panel_Menu _Instance;
	
    public GameObject 	_objBar;
	public UISprite 	_sprMainBtn;
    public UISprite _sprMainbar;

    public BoxCollider _boxCollider;

    /// <summary>
    /// True while the menu is in show mode. Over and Leave change the main button sprite only while
    /// this is false.
    /// </summary>
    bool _bClicked = false;
    bool _bIsAniStart = false;
    bool _bIsEnd = false;
    /// <summary>
    /// Time gathered since the last slide step; it is reset to zero after each step.
    /// </summary>
    float _fAniTick = 0.0f;
    int _nMode = 0;	// 0 : NONE, 1 : SHOW, 2 : HIDE
	
	/// <summary>
	/// Stores the instance that the button scripts call. It also turns the collider off, which
	/// matches what SetMode sets for any mode other than show.
	/// </summary>
	void Awake()
    {
        _Instance = this;

        _boxCollider.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Mode 0 means no slide is in progress, so nothing moves.
        if (_nMode == 0)
            return;

        _fAniTick += Time.deltaTime;
        // A step is taken only once at least 0.02 s has built up. The tick resets after each step,
        // so the bar moves at most one step per frame.
        if (_fAniTick < 0.02f)
            return;

        if (_nMode == 1)	// SHOW
        {
            // Showing moves the bar left 30 units a step until it reaches -130, then snaps it
            // there and stops. Starting from 300, fourteen steps reach -120 and the fifteenth
            // lands on -150, which is clamped to -130.
            _objBar.transform.localPosition = new Vector3(_objBar.transform.localPosition.x-30, _objBar.transform.localPosition.y, _objBar.transform.localPosition.z);
            if (_objBar.transform.localPosition.x <= -130)
            {
                _objBar.transform.localPosition = new Vector3(-130, _objBar.transform.localPosition.y, _objBar.transform.localPosition.z);
                _nMode = 0;
            }
        }
        else if(_nMode == 2)	//HIDE
        {
            // Hiding moves the bar right until it reaches 300. The main button gets its normal
            // sprite back only when the hide finishes.
            _objBar.transform.localPosition = new Vector3(_objBar.transform.localPosition.x+30, _objBar.transform.localPosition.y, _objBar.transform.localPosition.z);
            if (_objBar.transform.localPosition.x >= 300)
            {
                _objBar.transform.localPosition = new Vector3(300, _objBar.transform.localPosition.y, _objBar.transform.localPosition.z);
                _nMode = 0;
                SetMainMenuBtnState(STATE.STATE_NORMAL);
            }
        }

        _fAniTick = 0.0f;
    }

    /// <summary>
    /// A click while not shown pushes the button and starts the show slide; a click while shown
    /// starts the hide slide.
    /// </summary>
    void OnMainMenuClick()
    {
        if (!_bClicked)
        {
            SetMainMenuBtnState(STATE.STATE_PUSH);
            SetMode(1);
        }
        else
        {
            SetMode(2);
        }
    }

    /// <summary>
    /// Ignored while the menu is shown, so the pushed sprite stays.
    /// </summary>
    void OnMainMenuLeave()
    {
        if (!_bClicked)
        {
            SetMainMenuBtnState(STATE.STATE_NORMAL);
        }
    }

    void OnMainMenuOver()
    {
        if (!_bClicked)
        {
            SetMainMenuBtnState(STATE.STATE_OVER);
        }
    }

    //------------------------------------------------
    public void OnExit()
    {
		SetMode(2);
        SceneMain.Instance.OnClickGameExit();
    }

    public void OnHelp()
    {
        SetMode(2);

        RoomInfo.Instance.OnBtnHelp();
    }

    /// <summary>
    /// Saves 1 or 0 under CONFIGIDX.SOUND and mutes when off. When on, it restores the volume from
    /// the stored option divided by 1000, so a stored 500 gives 0.5.
    /// </summary>
    public void OnSound(bool bIsOnOff)
    {
        SetMode(2);

        Config.setInt(CONFIGIDX.SOUND, bIsOnOff ? 1 : 0);
        SOUND.Instance.mute(!bIsOnOff);
        if (bIsOnOff)
        {
            SOUND.Instance.volume(Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f);
        }
    }

    /// <summary>
    /// Saves the setting, passes it to SceneMain and, when turned on, vibrates the device once.
    /// </summary>
    public void OnVibe(bool bIsOnOff)
    {
        SetMode(2);

        Config.setInt(CONFIGIDX.OPTION_VIB, bIsOnOff ? 1 : 0);
        SceneMain.Instance.SetVibration(bIsOnOff);
        if (bIsOnOff)
            Handheld.Vibrate();
    }

    /// <summary>
    /// VibeBtn calls this instead of OnVibe on desktop and web-player platforms.
    /// </summary>
    public void OnFullScreen(bool bIsOnOff)
    {
        SetMode(2);

        Screen.fullScreen = bIsOnOff;
    }

    /// <summary>
    /// Only hides the menu.
    /// </summary>
    public void OnNull()
    {
        SetMode(2);
    }

    //------------------------------------------------

    public void SetMainMenuBtnState(STATE state)
    {
        // Only swaps the main button's sprite; _bClicked and the mode are left unchanged.
        switch (state)
        {
            case STATE.STATE_NORMAL:
                _sprMainBtn.spriteName = "Menu_Normal";
                break;

            case STATE.STATE_OVER:
                _sprMainBtn.spriteName = "Menu_Over";
                break;

            case STATE.STATE_PUSH:
                _sprMainBtn.spriteName = "Menu_Push";
                break;
        }
    }

    //------------------------------------------------
    
    public void InitAffiliatedMenu()
    {
        
    }

    /// <summary>
    /// Values outside 0 to 2 become 0. Only mode 1 sets _bClicked and turns the collider on; modes
    /// 0 and 2 clear both at once, so the button reacts to hover again during the hide slide.
    /// </summary>
    public void SetMode(int nMode)
    {
        if (nMode < 0 || nMode > 2)
            nMode = 0;
        _nMode = nMode;

        if (_nMode == 1) // show
        {
            _bClicked = true;
            _boxCollider.enabled = true;
        }
        else
        {
            _bClicked = false;
            _boxCollider.enabled = false;
        }
    }
}
//-----------------------------------------------------------------------------
public class SoundBtn: MonoBehaviour
{
    public UISprite _sprSoundBtn;
	
	bool _bIsBtnOnOff = true;	// true : ON, false : OFF
	/// <summary>
	/// Base sprite name for the current state. Hover appends "_Over", so "Menu_Sound_Off" becomes
	/// "Menu_Sound_Off_Over".
	/// </summary>
	string _strSpriteName = "";
	
	// Use this for initialization
	void Start()
    {
        // Only a stored 1 counts as on; any other value shows the off sprite.
        if (Config.getInt(CONFIGIDX.SOUND) == 1)
        {
            _strSpriteName = "Menu_Sound";
            _bIsBtnOnOff = true;
        }
        else
        {
            _strSpriteName = "Menu_Sound_Off";
            _bIsBtnOnOff = false;
        }
        _sprSoundBtn.spriteName = _strSpriteName;
	}
	
	/// <summary>
	/// The state is flipped first and the new value is then sent, so a click while on turns sound
	/// off.
	/// </summary>
	void OnSoundClick()
	{
        SetSwitchBtn();
        Panel_Menu._Instance.OnSound(_bIsBtnOnOff);
	}

    void OnSoundOver()
	{
        _sprSoundBtn.spriteName = _strSpriteName + "_Over";
	}

    void OnSoundLeave()
    {
        _sprSoundBtn.spriteName = _strSpriteName;
    }
	
	public void SetSwitchBtn()
	{
        if (_bIsBtnOnOff)
        {
            _strSpriteName = "Menu_Sound_Off";
            _bIsBtnOnOff = false;
        }
        else
        {
            _strSpriteName = "Menu_Sound";
            _bIsBtnOnOff = true;
        }

        _sprSoundBtn.spriteName = _strSpriteName;
	}
}

//-----------------------------------------------------------------------------
public class VibeBtn : MonoBehaviour
{
    public enum Type
    {
        NONE,
        PHONE,
        WEB
    }
	
	public UISprite _sprVibeBtn;
	
	bool _bIsBtnOnOff = true;	// true : ON, false : OFF
	/// <summary>
	/// Set in Start from the platform; NONE is never assigned in this class.
	/// </summary>
	Type _nBtnType = Type.PHONE;
	string _strSpriteName = "";

    // Use this for initialization
    void Start()
    {
        // On Windows and OS X standalone and web-player platforms, the button controls full screen
        // instead of vibration. Its starting state then comes from Screen.fullScreen rather than
        // Config.
        if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            _nBtnType = Type.WEB;
			if(Screen.fullScreen)
			{
				// In full screen the on state uses the "_Off" sprite, and in windowed mode the
				// plain one. SetSwitchBtn keeps the same pairing.
				_strSpriteName = "Menu_FullScreen_Off";
            	_bIsBtnOnOff = true;
			}
			else
			{
				_strSpriteName = "Menu_FullScreen";
            	_bIsBtnOnOff = false;
			}
			_sprVibeBtn.spriteName = _strSpriteName;
        }
        else
        {
            _nBtnType = Type.PHONE;
            if (Config.getInt(CONFIGIDX.OPTION_VIB) == 1)
            {
                _bIsBtnOnOff = true;
                _strSpriteName = "Menu_Vibe";
            }
            else
            {
                _bIsBtnOnOff = false;
                _strSpriteName = "Menu_Vibe_Off";
            }
            _sprVibeBtn.spriteName = _strSpriteName;
        }
		// Resizes the sprite to its pixel size after the starting sprite is chosen.
		_sprVibeBtn.MakePixelPerfect();
    }

    /// <summary>
    /// SetSwitchBtn flips the state before it is passed on, so the panel receives the new value.
    /// The button type decides whether it goes to OnVibe or to OnFullScreen.
    /// </summary>
    void OnVibeClick()
    {
        SetSwitchBtn();
        if (_nBtnType == Type.PHONE)
            Panel_Menu._Instance.OnVibe(_bIsBtnOnOff);
        else
            Panel_Menu._Instance.OnFullScreen(_bIsBtnOnOff);
    }

    void OnVibeOver()
    {
        _sprVibeBtn.spriteName = _strSpriteName + "_Over";
    }

    void OnVibeLeave()
    {
        _sprVibeBtn.spriteName = _strSpriteName;
    }

    public void SetSwitchBtn()
    {
        if (_nBtnType == Type.PHONE)
        {
            if (_bIsBtnOnOff)
            {
                _strSpriteName = "Menu_Vibe_Off";
                _bIsBtnOnOff = false;
            }
            else
            {
                _strSpriteName = "Menu_Vibe";
                _bIsBtnOnOff = true;
            }

            _sprVibeBtn.spriteName = _strSpriteName;
        }
        else
        {
			if (_bIsBtnOnOff)
            {
                _strSpriteName = "Menu_FullScreen";
                _bIsBtnOnOff = false;
            }
            else
            {
                _strSpriteName = "Menu_FullScreen_Off";
                _bIsBtnOnOff = true;
            }
			
			_sprVibeBtn.spriteName = _strSpriteName;
        }
    }
}
