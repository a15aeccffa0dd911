using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TextAndSoundTests
{
	// Each text table gives the text of the current language; Reset after a change of language loads
	// the other language's table.
	[Fact]
	public void TextTablesFollowTheLanguage()
	{
		SceneHelpText help = new SceneHelpText();
		try
		{
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
			GTEXT.Reset();
			LTEXTMSG.Reset();
			LTEXTUI.Reset();
			help.Reset();
			Assert.Equal("Limit time", GTEXT.get(GTEXTIDX.T_LIMIT_TIME));
			Assert.Equal("No status message", LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG));
			Assert.Equal("Close", LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE));
			Assert.Equal("Help title", help.get(HELPTEXT.HELP_TITLE));

			gPTBuffer.curLanguage = LANGUAGE.INDONESIA;
			GTEXT.Reset();
			LTEXTMSG.Reset();
			LTEXTUI.Reset();
			help.Reset();
			Assert.Equal("Batas waktu", GTEXT.get(GTEXTIDX.T_LIMIT_TIME));
			Assert.Equal("Tidak ada status pesan", LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG));
			Assert.Equal("Tutup", LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE));
			Assert.Equal("Bantuan judul", help.get(HELPTEXT.HELP_TITLE));
		}
		finally
		{
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
			GTEXT.Reset();
			LTEXTMSG.Reset();
			LTEXTUI.Reset();
		}
	}

	// Every table holds one line per index: the last index has its text, the count itself none.
	[Fact]
	public void IndexPastTheEndGivesNull()
	{
		gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
		GTEXT.Reset();
		LTEXTMSG.Reset();
		LTEXTUI.Reset();
		SceneHelpText help = new SceneHelpText();

		Assert.Equal("Gift error", LTEXTMSG.get(LTEXTMSGIDX.GIFT_ERR));
		Assert.Null(GTEXT.get(GTEXTIDX.T_MAX));
		Assert.Null(LTEXTMSG.get(LTEXTMSGIDX.T_MAX));
		Assert.Null(LTEXTUI.get(LTEXTUIIDX.T_MAX));
		Assert.Null(help.get(HELPTEXT.T_MAX));
	}

	// A language with a table that has a line without text, and one with no table at all: the line
	// is skipped, and with no table ever loaded every lookup gives null.
	[Fact]
	public void LinesWithoutTextAndMissingTablesGiveNoText()
	{
		string dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources");
		string[] tables = { "GAME_TEXT_2", "L_TEXT_MSG_2", "L_TEXT_UI_2", "HELP_TEXT_2" };
		SceneHelpText help = new SceneHelpText();
		try
		{
			foreach (string t in tables)
				System.IO.File.WriteAllText(System.IO.Path.Combine(dir, t + ".txt"), "A,first\nB\nC,\nD,second\n");
			gPTBuffer.curLanguage = (LANGUAGE)2;
			GTEXT.Reset();
			LTEXTMSG.Reset();
			LTEXTUI.Reset();
			Assert.Equal("second", GTEXT.get((GTEXTIDX)1));
			Assert.Equal("second", LTEXTMSG.get((LTEXTMSGIDX)1));
			Assert.Equal("second", LTEXTUI.get((LTEXTUIIDX)1));
			Assert.Equal("second", help.get((HELPTEXT)1));

			gPTBuffer.curLanguage = (LANGUAGE)3;
			GTEXT.ltext = LTEXTMSG.ltext = LTEXTUI.ltext = null;
			GTEXT.bInit = LTEXTMSG.bInit = LTEXTUI.bInit = false;
			Assert.Null(GTEXT.get(GTEXTIDX.T_LIMIT_TIME));
			Assert.Null(LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG));
			Assert.Null(LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE));
		}
		finally
		{
			foreach (string t in tables)
				System.IO.File.Delete(System.IO.Path.Combine(dir, t + ".txt"));
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
			GTEXT.Reset();
			LTEXTMSG.Reset();
			LTEXTUI.Reset();
		}
	}

	static SOUND MakeSound(out AudioSource[] channels)
	{
		Engine.Reset();
		GameObject go = new GameObject("SOUND");
		SOUND sound = go.AddComponent<SOUND>();
		Engine.Frame(1f / 60f);
		channels = go.GetComponents<AudioSource>();
		// no clip loaded yet, as when the program starts
		foreach (string f in new[] { "isClipLoaded_Basic", "isClipLoaded_Game", "_clip" })
		{
			FieldInfo field = typeof(SOUND).GetField(f, BindingFlags.NonPublic | BindingFlags.Static);
			field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
		}
		return sound;
	}

	// A voice plays in the voice set that SetMWInx picks, 67 indexes on per set, also as the first
	// sound; a basic sound plays its own clip, and the NS_ names the clips SOUND loads under its own
	// names.
	[Fact]
	public void PlayPicksTheClipOfTheIndexAndVoiceSet()
	{
		AudioSource[] ch;
		SOUND sound = MakeSound(out ch);

		sound.SetMWInx(0);
		Assert.True(sound.play(0, SOUNDIDX.MW_R_W12, false));
		Assert.Equal("M_1_12", ch[0].lastOneShot.name);

		Assert.True(sound.play(0, SOUNDIDX.CLICK03, false));
		Assert.Equal("e_sort", ch[0].lastOneShot.name);
		Assert.True(sound.playGround(SOUNDIDX.NS_TIMER, false));
		Assert.Equal("e_timer", ch[1].lastOneShot.name);
		sound.playGround(SOUNDIDX.NS_PU_SHOW2, false);
		Assert.Equal("e_Popup2", ch[1].lastOneShot.name);

		sound.SetMWInx(1);
		Assert.True(sound.play(0, SOUNDIDX.MW_R_W12, false));
		Assert.Equal("W_1_12", ch[0].lastOneShot.name);
	}

	// Indexes outside the table, also once shifted by the voice set, are refused and play nothing.
	[Fact]
	public void IndexOutOfRangeIsRefused()
	{
		AudioSource[] ch;
		SOUND sound = MakeSound(out ch);
		sound.play(0, SOUNDIDX.CLICK01, false); // the basic set loads first: it makes the clip table
		ch[0].lastOneShot = null;

		Assert.False(sound.play(0, SOUNDIDX.MAX, 0, false));
		Assert.False(sound.play(0, (SOUNDIDX)(-1), 0, false));
		sound.SetMWInx(3);
		Assert.False(sound.play(0, SOUNDIDX.MW_R_W1, 0, false));
		Assert.Null(ch[0].lastOneShot);
	}

	// A voice with variants picks each of them, the last one too. SOUND's table has no clip for the
	// VS_M1 voices, so the test gives the four START slots one each.
	[Fact]
	public void EveryVariantOfAVoiceIsPicked()
	{
		AudioSource[] ch;
		SOUND sound = MakeSound(out ch);
		sound.play(0, SOUNDIDX.CLICK01, false); // the basic set loads first: it makes the clip table
		AudioClip[] table = (AudioClip[])typeof(SOUND).GetField("_clip", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		for (int n = 0; n < 4; n++)
			table[(int)SOUNDIDX.VS_M1_START1 + n] = new AudioClip { name = "start" + n };

		HashSet<string> heard = new HashSet<string>();
		for (int seed = 0; seed < 100; seed++)
		{
			Random.seed = seed;
			Assert.True(sound.play(0, SOUNDIDX.VS_M1_START1, false));
			heard.Add(ch[0].lastOneShot.name);
		}
		Assert.Equal(new HashSet<string> { "start0", "start1", "start2", "start3" }, heard);
	}

	// A delayed sound waits for its delay in Update, also when it is booked after an idle spell.
	[Fact]
	public void DelayedSoundPlaysAfterItsDelay()
	{
		AudioSource[] ch;
		SOUND sound = MakeSound(out ch);
		for (int i = 0; i < 60; i++)
			Engine.Frame(0.05f);

		Assert.True(sound.play(0, SOUNDIDX.SET, 0.5f, false));
		for (int i = 0; i < 7; i++)
		{
			Engine.Frame(0.05f);
			Assert.Null(ch[0].lastOneShot);
		}
		for (int i = 0; i < 7; i++)
			Engine.Frame(0.05f);
		Assert.Equal("e_set", ch[0].lastOneShot.name);
	}

	// Volume and mute reach every channel, and stop() still stops a loop after a volume change.
	[Fact]
	public void VolumeMuteAndStopActOnTheSameChannels()
	{
		AudioSource[] ch;
		SOUND sound = MakeSound(out ch);
		Assert.True(sound.play(SOUNDIDX.TIMER, 0f, true));
		Assert.True(ch[2].isPlaying);

		sound.volume(0.3f);
		sound.mute(true);
		AudioSource[] now = ch[0].gameObject.GetComponents<AudioSource>();
		Assert.Equal(4, now.Length);
		foreach (AudioSource a in now)
		{
			Assert.Equal(0.3f, a.volume);
			Assert.True(a.mute);
		}

		sound.stop();
		Assert.False(ch[2].isPlaying);
	}

	// MAIN_SOUND plays its three sounds under the names it reads them by.
	[Fact]
	public void MainSoundPlaysItsThreeSounds()
	{
		Engine.Reset();
		GameObject go = new GameObject("MAIN_SOUND");
		MAIN_SOUND sound = go.AddComponent<MAIN_SOUND>();
		Engine.Frame(1f / 60f);
		AudioSource ch0 = go.GetComponents<AudioSource>()[0];

		Assert.True(sound.play(MAIN_SOUNDIDX.BAT_OR_DIE, 0, false));
		Assert.Equal("rankingchange", ch0.lastOneShot.name);
		Assert.True(sound.play(MAIN_SOUNDIDX.CHARGE_GAMEMONEY, 0, false));
		Assert.Equal("receive_gold", ch0.lastOneShot.name);
		Assert.True(sound.play(MAIN_SOUNDIDX.PUT_CHIP, 0, false));
		Assert.Equal("gage", ch0.lastOneShot.name);
	}
}
