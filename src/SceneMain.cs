using UnityEngine;

/// <summary>
/// The game scene's own script: the game start read from the server, the making of the hand after
/// the deal, its time-out and sending, the exit, the vibration setting, and the requests the panels
/// send to the server.
/// </summary>
public class SceneMain : MonoBehaviour
{
	public static SceneMain Instance;

	// the timer id of the making of the hand (the one WallScreen starts in the extended layout)
	public const int TIMER_MAKE = 2;

	public R_CARDINFO		_r_gameStart;		// the game-start reply (the dealt cards); null before one arrived
	public float			makeTime = 60.0f;	// seconds to make the hand
	public bool				extendModeMake;		// the hand is made in the extended (large cards) layout
	public bool				virtualRoom;		// the room plays for virtual gold
	public bool				vibeFlag;
	public bool				userActionInput;	// the player has touched the table since the deal
	public IvIserItem		inviteFocusUser { get; set; }	// the focused invite row (a property: no scene object)

	void Awake()
	{
		Instance = this;

		vibeFlag = Config.getInt(CONFIGIDX.OPTION_VIB) == 1;
		// phones make the hand on the large cards
		extendModeMake = Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer;
	}

	// the server's frames, each frame of the scene: 1550 (card info) is the game start, the 13 cards
	// of each seat in slot order, seat 0 the local player's; the deal starts
	void Update()
	{
		int nId;
		ByteBuffer[] bBuffer;
		while (GameSocket.ReadPacket(out nId, out bBuffer)) {
			if (nId != 1550)
				continue;
			_r_gameStart = new R_CARDINFO(bBuffer);
			for (int i = 0; i < _r_gameStart.lCARD.Count; i++)
				CardMgr.Instance.SetPlayerCards(i / 13, i % 13, _r_gameStart.lCARD[i].nCARD);
			CardMgr.Instance.EnableCardsDealay();
		}
	}

	//----- the making of the hand
	// the deal is over: the local cards can be moved and are checked, the set-OK button and the
	// timer start (in the extended layout WallScreen starts them when its fade is done)
	public void CardsDealEnd()
	{
		userActionInput = false;
		TimerMgr0.Instance.SetTotTimer(makeTime);
		CardMgr.Instance.EnableFake(true);
		if (isExtendModeMake()) {
			DrarezaGameMain.Instance.MainPlayerExtendMode(true);
		} else {
			CardMgr.Instance.EnableCardsCollider(true);
			DrarezaGameMain.Instance.EnableSetOKButton(true);
			TimerMgr0.Instance.EnableTimer(true, TIMER_MAKE);
		}
		CardMgr.Instance.UpdateRuleCheck();
	}

	public void SetUserActionInput()
	{
		userActionInput = true;
	}

	// the time is out: the hand is sent as it stands
	public void TimerEnd(int id)
	{
		if (id == TIMER_MAKE)
			SendMyCards();
	}

	void OnClickSetOK()
	{
		SendMyCards();
	}

	// the hand is set: the cards stop moving, the layout goes back, the seat shows set-OK and the
	// 13 cards go to the server in slot order
	void SendMyCards()
	{
		TimerMgr0.Instance.EnableTimer(false, 0);
		DrarezaGameMain.Instance.EnableSetOKButton(false);
		CardMgr.Instance.EnableCardsCollider(false);
		if (DrarezaGameMain.Instance.isExtendMode())
			DrarezaGameMain.Instance.MainPlayerExtendMode(false);
		DrarezaGameMain.Instance.SetPlayerSetOK(0, true);
		PlayerInfo0.Instance.CheckVibrationOfRuleOut();

		S_CARDINFO pk = new S_CARDINFO();
		pk.szUSERID = gPTBuffer.stMyInfo.szId;
		pk.nSTEP = (int)GSTEP.IS_MAKE;
		for (int i = 0; i < 13; i++) {
			stCARDINFO card = new stCARDINFO();
			card.nCARD = CardMgr.Instance.GetMyCardIndex(i);
			pk.lCARD.Add(card);
		}
		pk.send();
	}

	public bool isExtendModeMake()
	{
		return extendModeMake;
	}

	// a seat whose player is to leave the table (exit reserved)
	public bool isRemovePlayerCheckFlag(int seat)
	{
		return DrarezaGameMain.Instance.isPlayerExitReserveMark(seat);
	}

	public bool isVirtualRoom()
	{
		return virtualRoom;
	}

	//----- options
	public void SetVibration(bool onOff)
	{
		vibeFlag = onOff;
	}

	//----- exit
	// in a game the exit is reserved (or the reservation taken back); else the player leaves
	public void OnClickGameExit()
	{
		if (_r_gameStart == null) {
			WallScreen.Instance.GoLobby();
			return;
		}
		bool reserve = !DrarezaGameMain.Instance.isPlayerExitReserveMark(0);
		DrarezaGameMain.Instance.SetPlayerExitReserveMark(0, reserve);
		if (reserve)
			Panel_MsgBox.Instance.SetMsgBoxTimer(string.Empty, GTEXT.get(GTEXTIDX.T_EXIT_INFO), 2.0f);
	}

	// a timed message closed itself: a reserved exit out of a game is carried out
	public void OnMsgBoxTimerEnd()
	{
		if (_r_gameStart == null && DrarezaGameMain.Instance.isPlayerExitReserveMark(0))
			WallScreen.Instance.GoLobby();
	}

	//----- invite list: a row clicked
	void OnInviteUser(GameObject row)
	{
		row.GetComponent<IvIserItem>().SetFocusBlend(true);
	}

	//----- requests: my id, the other's id, then the request's fields
	// type 0 a message, 1 a friend request
	public void Req_SendMessage(string id, int type, string msg)
	{
		ByteBuffer bb = new ByteBuffer();
		PKMAKER.make_String(bb, gPTBuffer.stMyInfo.szId);
		PKMAKER.make_String(bb, id);
		PKMAKER.make_Byte(bb, type);
		PKMAKER.make_String(bb, msg);
		GameSocket.WritePacket((int)IK.S_INFO_SENDMESSAGE, bb.array(), bb._nAddPos);
	}

	public void Req_SendLike(string id)
	{
		ByteBuffer bb = new ByteBuffer();
		PKMAKER.make_String(bb, gPTBuffer.stMyInfo.szId);
		PKMAKER.make_String(bb, id);
		GameSocket.WritePacket((int)IK.S_INFO_SENDUSERLIKE, bb.array(), bb._nAddPos);
	}
}
