/*
 * Drives the message box, profile, reply and invite panels after Scene.Build and half a second of
 * frames, then checks both their labels and the frames they send. Each test sets the local id to
 * "me", which outgoing packets carry as the sender, and connects GameSocket to a loopback
 * listener. Sent reads the next frame and compares it byte for byte with fields encoded as the
 * wire carries them. Dispose ends the static socket and clears the id so later tests start from
 * empty state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

// The message box, profile, message-reply and invite panels, driven in the built scene; what they send
// goes to a server of the test's own on 127.0.0.1.
public class PanelTests : IDisposable
{
	TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	TcpClient server;

	public PanelTests()
	{
		Scene.Build();
		Scene.Run(0.5f);
		gPTBuffer.stMyInfo.szId = "me";
		listener.Start();
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		server = listener.AcceptTcpClient();
		// With a 2 s timeout, Sent fails with an IOException when a panel sends nothing, instead
		// of blocking forever.
		server.ReceiveTimeout = 2000;
	}

	public void Dispose()
	{
		GameSocket.End();
		gPTBuffer.stMyInfo.szId = string.Empty;
		server.Dispose();
		listener.Stop();
	}

	// The next frame the server reads: its id, and its payload as the wire carries the fields (a
	// string as an int16 byte count and UTF-8, an int as one byte).
	void Sent(IK id, params object[] fields)
	{
		BinaryReader r = new BinaryReader(server.GetStream());
		int len = r.ReadInt32();
		// The length must be read before the id, because the payload comparison below reads
		// exactly that many bytes.
		Assert.Equal((int)id, r.ReadInt32());
		MemoryStream m = new MemoryStream();
		BinaryWriter w = new BinaryWriter(m);
		foreach (object f in fields)
		{
			if (f is string s)
			{
				w.Write((short)Encoding.UTF8.GetByteCount(s));
				w.Write(Encoding.UTF8.GetBytes(s));
			}
			else
				w.Write((byte)(int)f);
		}
		Assert.Equal(m.ToArray(), r.ReadBytes(len));
	}

	static GameObject Find(string path)
	{
		// When nothing sits at the path, FindChild yields null and the test fails on a null
		// reference.
		return Scene.Root.transform.FindChild(path).gameObject;
	}

	static stINFO_USERINFO User(string id, string nick)
	{
		// Only the id and nick are set; every other profile field stays at its default.
		stINFO_USERINFO u = new stINFO_USERINFO();
		u.stPROFILE.szID = id;
		u.stPROFILE.szNICK = nick;
		return u;
	}

	[Fact]
	public void MsgBoxShowsTimesOutAndLoginOkClosesTheSocket()
	{
		Panel_MsgBox box = Panel_MsgBox.Instance;
		box.SetMsgBox(string.Empty, "hello");
		// Each Shown line is the object's path followed by its text in quotes; the empty title
		// passed in is shown as the notice text.
		Assert.Contains("UI Root/Panel_MsgBox/mTitle \"" + GTEXT.get(GTEXTIDX.T_NOTICE) + "\"", Scene.Shown());
		Assert.Contains("UI Root/Panel_MsgBox/mMsg \"hello\"", Scene.Shown());

		// a reserved exit out of a game is carried out when the timed box ends
		DrarezaGameMain.Instance.SetPlayerExitReserveMark(0, true);
		box.SetMsgBoxTimer("Exit", "bye", 1f);
		Assert.Equal("Exit", box.mTitle.text);
		// The timed box lasts 1 s, so it is still open after 0.5 s and closed after 1.1 s. With
		// seat 0's exit reserved, its closing requests the lobby.
		Scene.Run(0.5f);
		Assert.True(box.gameObject.activeSelf);
		Assert.Null(Application.requestedLevel);
		Scene.Run(0.6f);
		Assert.False(box.gameObject.activeSelf);
		Assert.Equal("SCGameLobby", Application.requestedLevel);

		box.Set_NetMsg(MSG_TYPE.LOGIN);
		box.SetMsgBox("Login", "again");
		Scene.Click(box.mOK.gameObject);
		Assert.False(box.gameObject.activeSelf);
		Assert.Equal("SCGameLogin", Application.requestedLevel);
		// A read of 0 bytes means the client side closed, so OK after a LOGIN message ended the
		// connection.
		Assert.Equal(0, server.GetStream().Read(new byte[1], 0, 1));		// closed
	}

	[Fact]
	public void MsgBoxOkQuitsOrClosesTheWebPage()
	{
		Panel_MsgBox box = Panel_MsgBox.Instance;
		box.Set_NetMsg(MSG_TYPE.QUIT);
		box.SetMsgBox("Quit", "bye");
		Scene.Click(box.mOK.gameObject);
		Assert.True(Application.isQuitRequested);

		// On the web player the same OK evaluates the page-closing script and loads no level.
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		box.Set_NetMsg(MSG_TYPE.LOGIN);
		box.SetMsgBox("Login", "again");
		Scene.Click(box.mOK.gameObject);
		Assert.Equal("webPlayerClose();", Application.lastExternalEval);
		Assert.Null(Application.requestedLevel);
	}

	[Fact]
	public void ProfileShowsTheUserAndSendsLikeFriendAndMessage()
	{
		Panel_Game_UserProfile p = Panel_Game_UserProfile.Instance;
		stINFO_USERINFO u = User("u7", "Nick7");
		u.stPROFILE.szSTATUSMSG = "no shit";
		u.stPROFILE.nSEX = 1;
		u.stPROFILE.nLGOLD = 12345;
		u.stPROFILE.nLIKECNT = 4;
		u.stRECORD.nWIN = 1200;
		u.stRECORD.nLOSE = 3;
		u.stCONNECTINFO.nISCONNECTED = 1;
		u.stCONNECTINFO.szCURGAMECODE = "13";
		u.stCONNECTINFO.szCURCHANNEL = "Free";
		u.stCONNECTINFO.nCURROOMNO = 7;
		p.EnableWindow(true);
		p.UpdateUserInfo(u);
		Scene.Frame();

		Assert.Equal(("Nick7", "no ****", "1,200[FFD000]W [FFFFFF]3[FFD000]L"), (p.ulID.text, p.ulTitle.text, p.ulWin.text));
		// The 12345 is split into its last two digits as silver (45) and the rest as gold (123).
		Assert.Equal(("123", "45", "4"), (p.ulGold.text, p.ulSilver.text, p.ulLikeCount.text));
		Assert.Equal(LTEXTUI.get(LTEXTUIIDX.GAME_NAME13) + ", Free, 7", p.ulOnline.text);
		// nSEX 1 shows the "avatar_w" photo, while the reply test's unset sex shows "avatar_m".
		Assert.Equal("avatar_w", p.utPhoto.mainTexture.name);

		Scene.Click(p.ubLike.gameObject);
		Sent(IK.S_INFO_SENDUSERLIKE, "me", "u7");
		Assert.False(p.ubLike.isEnabled);
		p.LikeCountInc();
		Assert.Equal("5", p.ulLikeCount.text);

		Scene.Click(p.ubAddFriend.gameObject);
		// Adding a friend goes out as a message with type byte 1 and empty text; a plain reply
		// uses 0.
		Sent(IK.S_INFO_SENDMESSAGE, "me", "u7", 1, "");

		Scene.Click(p.ubMessage.gameObject);
		Assert.True(Panel_Game_MsgReply.Instance.isEnable());
		Assert.Equal("Nick7", Panel_Game_MsgReply.Instance.ulIDNick.text);
	}

	[Fact]
	public void ProfileHidesAddFriendForSelfAndFriends()
	{
		Panel_Game_UserProfile p = Panel_Game_UserProfile.Instance;
		p.EnableWindow(true);
		// The user's own id hides both buttons, and the default connection state reads OFFLINE.
		p.UpdateUserInfo(User("me", "My nick"));
		Assert.False(p.ubAddFriend.gameObject.activeSelf);
		Assert.False(p.ubMessage.gameObject.activeSelf);
		Assert.Equal("OFFLINE", p.ulOnline.text);

		// This nick equals the local id but the id does not, so the hidden add-friend button comes
		// from nISFRIEND and not from the nick.
		stINFO_USERINFO friend = User("u8", "me");
		friend.nISFRIEND = 1;
		p.UpdateUserInfo(friend);
		Assert.False(p.ubAddFriend.gameObject.activeSelf);
		Assert.True(p.ubMessage.gameObject.activeSelf);
		// With add-friend hidden, the message button is moved to x = 0.
		Assert.Equal(0f, p.ubMessage.transform.localPosition.x);
	}

	[Fact]
	public void ReplyShowsTheSenderAndSendsTheText()
	{
		Panel_Game_MsgReply r = Panel_Game_MsgReply.Instance;
		stINFO_MESSAGE m = new stINFO_MESSAGE();
		m.stFROMPROFILE.szID = "u9";
		m.stFROMPROFILE.szNICK = "Nick9";
		m.szMSG = "hi there";
		r.EnableWindow(true);
		r.SetEnviroment(m);
		Scene.Frame();
		Assert.Contains("UI Root/Panel_Game_MsgReply/ulIDNick \"Nick9\"", Scene.Shown());
		Assert.Equal("avatar_m", r.utPhoto.mainTexture.name);

		// an empty message is not sent: Send is off until there is text
		Assert.False(r.ubSend.isEnabled);
		Scene.Click(r.ubSend.gameObject);
		r.uiMessage.value = "see you";
		Assert.True(r.ubSend.isEnabled);
		Scene.Click(r.ubSend.gameObject);
		Sent(IK.S_INFO_SENDMESSAGE, "me", "u9", 0, "see you");

		Scene.Click(Find("Panel_Game_MsgReply/ubCancel"));
		Assert.False(r.gameObject.activeSelf);
		Assert.False(r.isEnable());
	}

	[Fact]
	public void InviteListsFocusesAndResetsRows()
	{
		Panel_Invite inv = Panel_Invite.Instance;
		SceneMain.Instance.virtualRoom = true;
		inv.EnablePanel(true);
		inv.CreateListUser("a", 1234567);		// 12,345 gold: no silver
		inv.CreateListUser("b", 250);			// 2 gold 50 silver
		inv.CreateListUser("c", 45);			// silver only
		inv.DeleteListUser("b");
		inv.Reposition();
		Scene.Frame();

		IvIserItem[] rows = inv.objGrid.transform.Cast<Transform>().Select(t => t.GetComponent<IvIserItem>()).ToArray();
		// Rows keep insertion order after "b" is deleted.
		Assert.Equal(new[] { "a", "c" }, rows.Select(r => r.GetID()));
		Assert.Equal((true, "12,345", false), (rows[0].ulGold.enabled, rows[0].ulGold.text, rows[0].ulSilver.enabled));
		Assert.Equal((false, true, "45"), (rows[1].ulGold.enabled, rows[1].ulSilver.enabled, rows[1].ulSilver.text));
		Assert.Equal("VGold", rows[0].usGMark.spriteName);
		Assert.NotEqual(rows[0].transform.localPosition, rows[1].transform.localPosition);

		Scene.Click(rows[0].gameObject);
		Assert.Same(rows[0], SceneMain.Instance.inviteFocusUser);
		Scene.Click(rows[1].gameObject);
		Assert.Same(rows[1], SceneMain.Instance.inviteFocusUser);
		// Focus moves to the clicked row: its line bar gets alpha 0.5 and the others 0.01.
		Assert.Equal(0.01f, rows[0].ussLineBar.color.a);
		Assert.Equal(0.5f, rows[1].ussLineBar.color.a);

		inv.ResetContents();
		// ResetContents removes every row and also clears the focused user.
		Assert.Empty(inv.objGrid.transform);
		Assert.Null(SceneMain.Instance.inviteFocusUser);
	}
}
