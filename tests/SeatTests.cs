/*
 * These tests drive the four seats of DrarezaGameMain through its setters and read back what each
 * seat's widgets show, first in English and then in Indonesian. The constructor starts a loopback
 * HTTP host that answers every request with a small PNG, so photo avatars can load. Dispose closes
 * that host and resets the static host address and language, because later tests read them. On
 * reads a widget's text or sprite name, giving null when it is hidden. Start sets the language
 * before building the scene, so the scene is built in that language.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class SeatTests : IDisposable
{
	HttpListener photoHost = new HttpListener();
	/// <summary>
	/// A 3 x 5 texture encoded once; the size check on each seat's avatar texture shows that the
	/// photo came from this host.
	/// </summary>
	static readonly byte[] photo = new Texture2D(3, 5, TextureFormat.RGB24, false).EncodeToPNG();

	// A file host of the test's own on 127.0.0.1 that serves the photo for any name.
	public SeatTests()
	{
		// Binding to port 0 lets the system pick a free port; the listener is stopped so that
		// HttpListener can take that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		photoHost.Prefixes.Add("http://127.0.0.1:" + port + "/");
		photoHost.Start();
		// The downloader builds its photo URLs on this base, so the names set by SetPhotoAvatar
		// are fetched from the local host.
		AvtDownloader.photoHost = "http://127.0.0.1:" + port + "/";
		new Thread(() =>
		{
			// GetContext blocks; once Close runs it throws, the catch swallows that, and
			// IsListening turning false ends the loop.
			while (photoHost.IsListening)
			{
				try
				{
					HttpListenerContext c = photoHost.GetContext();
					// Every path gets the same bytes with the default status, so any photo name
					// loads.
					c.Response.OutputStream.Write(photo, 0, photo.Length);
					c.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		// Closing the host ends the serving thread; the static URL and language are put back for
		// other tests.
		photoHost.Close();
		AvtDownloader.photoHost = string.Empty;
		gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
	}

	static DrarezaGameMain Main
	{
		get { return DrarezaGameMain.Instance; }
	}

	static T Part<T>(int seat, string field) where T : Component
	{
		// The seat's widget is found by the path PlayerInfo plus the seat number, then the field
		// name, under the scene root.
		return Scene.Root.transform.FindChild("PlayerInfo" + seat + "/" + field).GetComponent<T>();
	}

	// What a seat's widget shows: its text or sprite name; null when it is hidden.
	static string On(int seat, string field)
	{
		UIWidget w = Part<UIWidget>(seat, field);
		// Either a disabled widget or an inactive object counts as hidden.
		if (!w.enabled || !w.gameObject.activeInHierarchy)
			return null;
		// A shown widget that is neither a label nor a sprite gives "", so comparing with ""
		// checks only that it is visible.
		return w is UILabel ? ((UILabel)w).text : w is UISprite ? ((UISprite)w).spriteName : "";
	}

	// The gold amount, its mark, the silver amount, its mark.
	static string[] Money(int seat)
	{
		return new[] { On(seat, "mMoney"), On(seat, "goldMark"), On(seat, "ulSilverMoney"), On(seat, "ussilverMark") };
	}

	static void Start(LANGUAGE language)
	{
		gPTBuffer.curLanguage = language;
		Scene.Build();
		Scene.Frame();
	}

	[Fact]
	public void SeatsShowThePlayersAndTheirMarks()
	{
		// The whole setup runs once per language, and Start rebuilds the scene each time.
		foreach (LANGUAGE language in new[] { LANGUAGE.ENGLISH, LANGUAGE.INDONESIA })
		{
			Start(language);
			// The English sprite names carry an "_en" suffix and the Indonesian ones have none.
			string en = language == LANGUAGE.ENGLISH ? "_en" : "";
			for (int seat = 0; seat < 4; seat++)
			{
				Main.SetPlayerID(seat, "player" + seat, 3);
				Main.SetPlayerLevel(seat, "12", 5);
				Main.SetPlayerMoney(seat, "123.45", 12345);
				Main.SetPlayerAvata(seat, 21);
				Main.SetPhotoAvatar(seat, "p" + seat + ".png", true, 0);
				Main.SetPlayerExitReserveMark(seat, true);
				Main.SetPlayerSetOK(seat, true);
				Main.SetPlayerJokbo(seat, true, 4);
				Main.SetPlayerJokbo(seat, true, 10);		// no such hand: the sprite stays
				Main.SetPlayerStepBox(seat, true, 2);
				Main.SetPlayerInviteButton(seat, true);
				Main.ShowWaiting(seat, true);
				Main.SetRuleOut(seat, true);
			}
			// Frames run for up to three seconds of real time until all four avatar textures have
			// arrived from the host thread.
			Stopwatch wait = Stopwatch.StartNew();
			while (wait.ElapsedMilliseconds < 3000 && Enumerable.Range(0, 4).Any(s => Part<UITexture>(s, "mAvataTex").mainTexture == null))
				Scene.Frame();

			for (int seat = 0; seat < 4; seat++)
			{
				Assert.Equal("player" + seat, On(seat, "mID"));
				Assert.Equal("i_facebook", On(seat, "usIN_ICON"));
				Assert.Equal("Level 12", On(seat, "mLevel"));
				// "123.45" splits at the point: "123" goes to gold and "45" to silver, and both
				// marks show.
				Assert.Equal(new[] { "123", "", "45", "" }, Money(seat));
				Assert.Equal("CT2", On(seat, "mAvata"));
				Assert.Equal((3, 5), (Part<UITexture>(seat, "mAvataTex").mainTexture.width, Part<UITexture>(seat, "mAvataTex").mainTexture.height));
				Assert.Equal("", On(seat, "mExitMark"));
				Assert.Equal("Tsetok" + en, On(seat, "mSetOK"));
				Assert.Equal("JB4", On(seat, "mJokbo"));
				// The same step 2 shows CA1 on seat 0 and CA3 on the other seats.
				Assert.Equal(seat == 0 ? "CA1" : "CA3", On(seat, "mStepBox"));
				Transform invite = Scene.Root.transform.FindChild("PlayerInfo" + seat + "/mInvite");
				// Only seats 1 to 3 get an active invite button, although seat 0 was asked for one
				// too.
				Assert.Equal(seat > 0, invite != null && invite.gameObject.activeSelf);
				Assert.Equal("waiting" + en, On(seat, "mWaiting"));
				Assert.Equal("T_ruleout" + en, On(seat, "mRuleOut"));
				// With level 12 stored, 13 counts as a level-up and 12 does not; with 12345
				// stored, the gold boundary lies between 12399 and 12400.
				Assert.True(Main.isLevelUp(seat, 13) && !Main.isLevelUp(seat, 12));
				Assert.True(Main.isGoldUp(seat, 12400) && !Main.isGoldUp(seat, 12399));
			}
		}
		// These checks run on the last scene built, the Indonesian one.
		Assert.Equal(15, Part<UISprite>(0, "ussLevelExp").width);
		Assert.Equal("P1SetOK", Part<Animation>(0, "mSetOK").playedClip);

		for (int seat = 0; seat < 4; seat++)
		{
			Main.SetHostMark(seat);
			// The host mark is exclusive, so only the seat just set shows usHOST.
			Assert.Equal(new[] { seat }, Enumerable.Range(0, 4).Where(s => On(s, "usHOST") != null));
			Main.SetPlayerAvata(seat, 23);
			// Setting avatar 23 hides the exit mark that was set earlier.
			Assert.Null(On(seat, "mExitMark"));
			Main.ShowDisconnect(seat, true);
			Assert.Equal(new[] { "K_DISCONNECT", "CT4", "", "", "" }, new[] { On(seat, "mWaiting"), On(seat, "mAvata"), On(seat, "mID"), On(seat, "mLevel"), On(seat, "mMoney") });
			Assert.Null(On(seat, "goldMark"));
			if (seat > 0)
				Assert.True(On(seat, "mAuto") != null && Part<Animation>(seat, "mAuto").isPlaying);
			// An empty photo name falls back to the built-in texture avatar_w.
			Main.SetDirectAvatar(seat, "", false, 1);
			Assert.Equal("avatar_w", Part<UITexture>(seat, "mAvataTex").mainTexture.name);
			Main.ShowDisconnect(seat, false);
			Assert.Null(On(seat, "mWaiting"));
			if (seat > 0)
				Assert.True(On(seat, "mAuto") == null && !Part<Animation>(seat, "mAuto").isPlaying);
		}

		// A seat outside 0..3 changes nothing.
		var before = Scene.Shown();
		// Each setter is also called with a seat just below and just above 0..3.
		foreach (int seat in new[] { -1, 4 })
		{
			Main.SetPlayerID(seat, "x", 3);
			Main.SetPlayerLevel(seat, "99", 5);
			Main.SetPlayerMoney(seat, "1", 100);
			Main.SetPlayerAvata(seat, 20);
			Main.SetPhotoAvatar(seat, "x.png", true, 0);
			Main.SetDirectAvatar(seat, "x.png", true, 0);
			Main.SetHostMark(seat);
			Main.SetPlayerExitReserveMark(seat, true);
			Main.SetPlayerSetOK(seat, true);
			Main.SetPlayerJokbo(seat, true, 1);
			Main.SetPlayerStepBox(seat, true, 1);
			Main.SetPlayerInviteButton(seat, true);
			Main.ShowWaiting(seat, true);
			Main.ShowDisconnect(seat, true);
			Main.SetRuleOut(seat, true);
			Assert.False(Main.isLevelUp(seat, 100) || Main.isGoldUp(seat, 1000));
		}
		// A frame runs so that any deferred change would show up before the comparison.
		Scene.Frame();
		Assert.Equal(before, Scene.Shown());
		// The host stays on seat 3, the last one set by the loop above, so the out-of-range calls
		// did not clear it.
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 4).Where(s => On(s, "usHOST") != null));
	}

	[Fact]
	public void MoneyBelowAMillionSplitsIntoGoldAndSilver()
	{
		Start(LANGUAGE.ENGLISH);
		for (int seat = 0; seat < 4; seat++)
		{
			Main.SetPlayerMoney(seat, "1.00", 100);
			// Money of 1.00 has no cents, so silver and its mark are hidden; at 0.45 gold and its
			// mark are hidden instead.
			Assert.Equal(new[] { "1", "", null, null }, Money(seat));
			Main.SetPlayerMoney(seat, "0.45", 45);
			Assert.Equal(new[] { null, null, "45", "" }, Money(seat));
			Main.SetPlayerMoney(seat, "12,345.67", 1234567);
			// The comma in the gold part is kept as given.
			Assert.Equal(new[] { "12,345", "", null, null }, Money(seat));
			Main.SetPlayerMoney(seat, "", 500);
			Assert.Equal(new string[] { null, null, null }, Money(seat).Skip(1));		// the marks hidden
			Assert.True(Main.isGoldUp(seat, 100));
		}
	}
}
