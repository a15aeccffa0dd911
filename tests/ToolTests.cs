/*
 * These tests cover the room info panel, chat emoticons sent over a real socket to a loopback
 * TcpListener, file transfers by wwBasic against a loopback HTTP host, touch zoom, the wall
 * screen, and a few small components. Find looks up a path under the scene root, and Own creates
 * an object named after a component type that carries that component. FileHost serves GET
 * /photo.png, keeps each POST to /up and answers anything else with 404. FramesUntil sleeps and
 * runs frames so that the host's thread can answer in the meantime. Dispose ends the game socket,
 * clears the player id and closes both socket ends.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class ToolTests : IDisposable
{
	static Transform Find(string path)
	{
		return Scene.Root.transform.FindChild(path);
	}

	static T Own<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	[Fact]
	public void RoomInfoShowsTheRoomAndOpensHelpAndSound()
	{
		Scene.Build();
		// Half a second of frames lets the scene's start-up run before the checks.
		Scene.Run(0.5f);
		RoomInfo r = RoomInfo.Instance;

		r.SetRoomTitile("Room 7");
		// An ante of 1234567 shows only its gold part, comma-grouped as "12,345"; an ante of 50
		// below shows the silver sprite and "50".
		r.SetRoomAnte(1234567);
		// Option 2 clears mOp[2], and option 4 lies past the four toggles, so it changes none of
		// them.
		r.EnableOption(2, false);
		r.EnableOption(4, false);
		r.SetMissionTitle("Win 3");
		r.SetPrivateRoom(true);
		r.SetSignalLevel(9);
		foreach (string shown in new[] { "mTitle \"Room 7\"", "mMoney \"12,345\"", "goldMark [i_gold]", "uMission \"Win 3\"", "usSignalLevel [i_signal3]" })
			Assert.Contains("UI Root/RoomInfo/" + shown, Scene.Shown());
		Assert.Equal(new[] { true, true, false, true }, Array.ConvertAll(r.mOp, s => s.enabled));
		Assert.True(r.privateMark.enabled);
		Assert.False(r.isGameTimeOver());

		r.SetRoomAnte(50);
		Assert.Equal(("i_silver", "50"), (r.goldMark.spriteName, r.mMoney.text));

		Assert.True(Panel_Help.Instance.isEnable());		// shown at the start
		// Each click on the help button toggles the help panel.
		Scene.Click(Find("RoomInfo/ubHelp").gameObject);
		Assert.False(Panel_Help.Instance.isEnable());
		Scene.Click(Find("RoomInfo/ubHelp").gameObject);
		Assert.True(Panel_Help.Instance.isEnable());
		Scene.Click(Find("RoomInfo/ubSound").gameObject);
		Assert.Equal(-100f, Panel_SoundOption.Instance.transform.localPosition.z);
	}

	//----- emoticons and chat, against a server of the test's own

	TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	/// <summary>
	/// This is the accepted end of the connection; it stays null in tests that never connect, hence
	/// the null-conditional Dispose.
	/// </summary>
	TcpClient server;

	public void Dispose()
	{
		GameSocket.End();
		gPTBuffer.stMyInfo.szId = string.Empty;
		server?.Dispose();
		listener.Stop();
	}

	[Fact]
	public void AnEmoticonButtonSendsItAndShowsItsBalloon()
	{
		listener.Start();
		// Connect completes the handshake into the listener's backlog, so the accept that follows
		// returns at once.
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		server = listener.AcceptTcpClient();
		// The id is set before the click, so the echoed message carries "me".
		gPTBuffer.stMyInfo.szId = "me";
		Scene.Build();
		Scene.Run(0.5f);
		Panel_Chat chat = Panel_Chat.Instance;
		chat.btEmo[4].SetID(21);		// ignored: it keeps emoticon 5

		Scene.Click(chat.btEmo[4].gameObject);

		// BinaryReader reads each int as four little-endian bytes: first the length, then the
		// message id, then the sequence number.
		BinaryReader read = new BinaryReader(server.GetStream());
		int length = read.ReadInt32();
		Assert.Equal(1551, read.ReadInt32());
		read.ReadInt32();		// the sequence number
		// The remaining length minus four bytes form the body, which is parsed with the receive
		// type.
		R_EMOTICONSEND echo = new R_EMOTICONSEND(new[] { new ByteBuffer(read.ReadBytes(length - 4)) });
		Assert.Equal(("me", 5), (echo.szID, echo.nEINDEX));
		Assert.Equal("emoticon5", chat.btEmo[4].emoSprite.spriteName);
		Assert.Contains("UI Root/Panel_Chat/panEmo0/EmoFace [emoticon5]", Scene.Shown());
		Assert.Contains("UI Root/Panel_Chat/panEmo0/EmoGnd [Balloon2]", Scene.Shown());

		// another seat's emoticon, with an id out of range
		chat.panEmo[2].SetOptionGround(1);
		// Seat 2's balloon, with ground option 1 and the out-of-range id 33, shows emoticon1 on
		// Balloon3.
		chat.panEmo[2].EnableMessage(true, 33);
		Assert.Contains("UI Root/Panel_Chat/panEmo2/EmoFace [emoticon1]", Scene.Shown());
		Assert.Contains("UI Root/Panel_Chat/panEmo2/EmoGnd [Balloon3]", Scene.Shown());
		// After 3.1 s every emoticon balloon is hidden again.
		Scene.Run(3.1f);
		Assert.DoesNotContain(Scene.Shown(), s => s.Contains("/panEmo"));

		IvChatMsg msg = Own<IvChatMsg>();
		msg.mMSG = msg.gameObject.AddComponent<UILabel>();
		msg.SetMsg("hello");
		Assert.Equal("hello", msg.mMSG.text);
	}

	//----- tools

	// A file host on 127.0.0.1: GET /photo.png gives a file, a POST is kept, anything else is 404.
	static (HttpListener, string) FileHost(Action<string> posted)
	{
		// Port 0 makes the system choose a free port, and the URL is built from it before the port
		// is released for HttpListener.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		HttpListener http = new HttpListener();
		http.Prefixes.Add(url);
		http.Start();
		new Thread(() =>
		{
			while (http.IsListening)
			{
				HttpListenerContext c;
				// GetContext throws once the listener is disposed, which ends the thread.
				try { c = http.GetContext(); } catch (Exception) { return; }		// closed
				// Latin1 maps each byte to one char, so binary PNG bytes in the form can be
				// searched as a string.
				if (c.Request.HttpMethod == "POST" && c.Request.Url.AbsolutePath == "/up")
					posted(new StreamReader(c.Request.InputStream, Encoding.Latin1).ReadToEnd());
				else if (c.Request.Url.AbsolutePath != "/photo.png")
					c.Response.StatusCode = 404;
				// Every reply carries the same four bytes, including a 404, so tests tell success
				// from failure by status alone.
				byte[] body = Encoding.ASCII.GetBytes("file");
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return (http, url);
	}

	// Frames until it is done, the file host answering meanwhile (at most a few seconds).
	static void FramesUntil(Func<bool> done)
	{
		// At most 3000 rounds of a 1 ms sleep followed by a frame.
		for (int i = 0; i < 3000 && !done(); i++)
		{
			Thread.Sleep(1);
			Scene.Frame();
		}
	}

	[Fact]
	public void WwBasicDownloadsAndUploadsToTheFileHost()
	{
		Engine.Reset();		// the screen 960 x 640
		string upload = null;
		var (http, url) = FileHost(body => upload = body);
		using (http)
		{
			wwBasic w = Own<wwBasic>();
			w.urlDown = url + "photo.png";
			w.urlUp = url + "up";
			Scene.Frame();

			// An empty URL falls back to urlDown; the download finishes only over later frames, so
			// it is not done right after the call.
			w.ASyncDownload("");
			Assert.False(w.isAsyncDownloadDone());
			FramesUntil(w.isAsyncDownloadDone);
			Assert.True(w.isAsyncDownloadDone());
			Assert.False(w.isDownloadError());
			Assert.Equal(1f, w.GetDownloadProgress());

			// Before any screenshot has been taken, the upload posts an empty form to urlUp.
			w.ASyncUpload("");		// before any screenshot: an empty form
			Assert.False(w.isAsyncUploadDone());
			FramesUntil(w.isAsyncUploadDone);
			Assert.False(w.isUploadError());

			Assert.True(w.SyncDownload(""));
			// A 404 makes the synchronous call return false and sets the error flag.
			Assert.False(w.SyncDownload(url + "missing"));
			Assert.True(w.isDownloadError());
			Assert.True(w.SyncUpload(""));
			Assert.False(w.SyncUpload(url + "none"));
			Assert.True(w.isUploadError());

			// the screenshot: a PNG of the screen's size, posted with the frame number
			upload = null;
			// The screenshot coroutine is private, so it is fetched by reflection and started on
			// w.
			w.StartCoroutine((IEnumerator)typeof(wwBasic).GetMethod("SyncTakeScreenUpload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { url + "up" }));
			FramesUntil(() => upload != null);
			Assert.Contains("name=frameCount", upload);
			Assert.Contains("filename=screenShot.png", upload);
			// A PNG's IHDR chunk stores the width and then the height as four-byte big-endian
			// integers, so this match checks the posted size.
			Assert.Contains("IHDR\0\0\u0003\u00c0\0\0\u0002\u0080", upload);		// 960 x 640
			FramesUntil(() => w.GetUploadProgress() == 1f);
			Assert.False(w.isUploadError());
		}
	}

	static Touch At(float x, float y, TouchPhase phase = TouchPhase.Moved)
	{
		return new Touch { position = new Vector2(x, y), phase = phase };
	}

	[Fact]
	public void HDTouchZoomReadsPinchesAndDrags()
	{
		Scene.Build();
		Scene.Frame();
		HDTouchZoom z = HDTouchZoom.Instance;
		// Two touches 100 apart, then 60 apart, read as magnify (1) and then reducing (2) once
		// zoom is on.
		Input.SetTouches(At(0, 0), At(100, 0));
		Scene.Frame();
		Assert.Equal(0u, z.GetTouchStatus());		// nothing until a mode is on

		z.EnableTouchZoom(true);
		z.EnableTouchRotate(true);
		Scene.Frame();
		Assert.Equal(1u, z.GetTouchStatus());		// magnify
		Input.SetTouches(At(0, 0), At(60, 0));
		Scene.Frame();
		Assert.Equal(2u, z.GetTouchStatus());		// reducing
		// A single touch reads 0x10 as it begins and 0x20 once it moves.
		Input.SetTouches(At(0, 0, TouchPhase.Began));
		Scene.Frame();
		Assert.Equal(0x10u, z.GetTouchStatus());
		Input.SetTouches(At(5, 0));
		Scene.Frame();
		Assert.Equal(0x20u, z.GetTouchStatus());
		// Turning rotation off clears the status at once, without a frame.
		z.EnableTouchRotate(false);
		Assert.Equal(0u, z.GetTouchStatus());
	}

	[Fact]
	public void WallScreenFadesAndLeavesForTheLobby()
	{
		Scene.Build();
		WallScreen ws = WallScreen.Instance;
		Assert.True(ws.wScreen.enabled);
		Scene.Run(0.5f);
		// The wall screen covers the scene when it is built and is gone, collider included, after
		// half a second.
		Assert.False(ws.wScreen.enabled);
		Assert.False(ws.collider.enabled);

		DrarezaGameMain.Instance.MainPlayerExtendMode(true);		// the play screen: half covered
		Scene.Run(0.6f);
		Assert.Equal(0.5f, ws.wScreen.color.a);
		Assert.True(DrarezaGameMain.Instance.mBtnSetOK.gameObject.activeSelf);

		// Game exit with no game running requests the lobby level and puts the wall screen back,
		// fully opaque.
		SceneMain.Instance.OnClickGameExit();		// no game: off to the lobby
		Scene.Run(0.5f);
		Assert.Equal("SCGameLobby", Application.requestedLevel);
		Assert.Equal((true, true, 1f), (ws.wScreen.enabled, ws.collider.enabled, ws.wScreen.color.a));
	}

	[Fact]
	public void AutoInputAndEquipItemsDoTheirPart()
	{
		Engine.Reset();		// no scene needed
		Animation anim = new GameObject("auto").AddComponent<Animation>();
		anim.gameObject.AddComponent<Auto>();
		// Auto starts the animation between 0.9 s and 1.1 s, and it starts it again within a
		// second after a stop.
		Scene.Run(0.9f);
		Assert.False(anim.isPlaying);
		Scene.Run(0.2f);
		Assert.True(anim.isPlaying);
		anim.Stop();
		Scene.Run(1f);
		Assert.True(anim.isPlaying);

		UIInputSaved input = Own<UIInputSaved>();
		input.label = input.gameObject.AddComponent<UILabel>();
		input.value = "saved";
		// The saved value survives the object being turned off and on, and the label mirrors it.
		input.gameObject.SetActive(false);
		input.gameObject.SetActive(true);
		Scene.Frame();
		Assert.Equal(("saved", "saved"), (input.value, input.label.text));

		InvDatabase db = Own<InvDatabase>();
		db.items.Add(new InvBaseItem { id16 = 3, slot = 1, minItemLevel = 5, maxItemLevel = 5 });
		db.items.Add(new InvBaseItem { id16 = 7, slot = 2 });
		EquipItems equip = Own<EquipItems>();
		// Id 99 is not in the database, so only items 3 and 7 are equipped; item 3 gets level 5
		// because its minimum and maximum are both 5.
		equip.itemIDs = new[] { 3, 7, 99 };
		Scene.Frame();
		InvEquipment eq = equip.gameObject.GetComponent<InvEquipment>();
		Assert.Equal(new[] { 3, 7 }, eq.equippedItems.ConvertAll(i => i.itemID));
		Assert.Equal(5, eq.equippedItems[0].itemLevel);
		// After its frame EquipItems is gone from the object, leaving only the equipment
		// component.
		Assert.Null(equip.gameObject.GetComponent<EquipItems>());
	}
}
