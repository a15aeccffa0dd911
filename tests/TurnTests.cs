using UnityEngine;
using Xunit;

public class TurnTests
{
	// The scene built on the platform and a hand dealt to seat 0, run until the deal is over and the
	// set-OK button is up (after the wall screen's fade in the extended layout).
	static void Deal(RuntimePlatform platform)
	{
		SceneTests.Deal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }, platform);
	}

	static Vector3 At(Component c)
	{
		return c.transform.localPosition;
	}

	static bool SetOK()
	{
		return PlayerInfo0.Instance.mSetOK.enabled && !DrarezaGameMain.Instance.mBtnSetOK.gameObject.activeSelf;
	}

	// The timer's warning sounds on SOUND's ground channel.
	static AudioSource Ground()
	{
		return SOUND.Instance.gameObject.GetComponents<AudioSource>()[1];
	}

	// On a phone the hand is made in the extended layout and set-OK brings the layout back; then the
	// turn level grows in, the start button shows and a reset clears the table.
	[Fact]
	public void TurnLevelButtonsAndTheExtendedLayout()
	{
		Deal(RuntimePlatform.Android);
		DrarezaGameMain d = DrarezaGameMain.Instance;
		TimerMgr0 timer = TimerMgr0.Instance;

		Assert.Equal(-42f, At(d.panSetOKBtn).z);
		Assert.Equal(-30f, At(CardMgr.Instance.upCardMainTable).z);
		Assert.Equal(new Vector3(-160, -200, -21), At(d.m_RuleSet1));
		Assert.Equal(-40f, At(d.panChat).z);
		Assert.Equal(500, timer.mGround.width);
		Assert.True(timer.mCover.enabled);
		Assert.True(d.mRuleCheck.gameObject.activeSelf);
		Assert.True(d.mBtnAuto.gameObject.activeSelf);

		Scene.Click(d.mBtnSetOK.gameObject);
		Scene.Run(0.5f);
		Assert.True(SetOK());
		Assert.Equal(-2f, At(d.panSetOKBtn).z);
		Assert.Equal(0f, At(CardMgr.Instance.upCardMainTable).z);
		Assert.Equal(new Vector3(0, -200, 0), At(d.m_RuleSet1));
		Assert.Equal(-1.5f, At(d.panChat).z);
		Assert.Equal(250, timer.mGround.width);
		Assert.False(timer.mCover.enabled);

		d.ShowTurnLevel(true, 2);
		Scene.Run(0.05f);
		Assert.Equal("Turn2_en", d.mSprTurnLevel.spriteName);
		Assert.Equal("TurnSet", d.mSprTurnLevel.animation.playedClip);
		Assert.True(d.mSprTurnLevel.width > 292 * 2 && d.mSprTurnLevel.color.a < 0.5f);
		Scene.Run(0.5f);
		Assert.Equal(new[] { 292, 69 }, new[] { d.mSprTurnLevel.width, d.mSprTurnLevel.height });
		Assert.Equal(1f, d.mSprTurnLevel.color.a);
		d.ShowTurnLevel(true, 4);
		Assert.StartsWith("TurnFinal", d.mSprTurnLevel.animation.playedClip);

		d.EnableGameStartButton(true);
		Assert.Contains("UI Root/DrarezaGameMain/mBtnGStart/Label \"" + GTEXT.get(GTEXTIDX.T_B_START) + "\"", Scene.Shown());
		d.ResetContents();
		Scene.Frame();
		Assert.False(d.mSprTurnLevel.enabled);
		Assert.False(d.mBtnGStart.gameObject.activeSelf);
		Assert.False(d.mRuleCheck.gameObject.activeSelf);
		Assert.False(PlayerInfo0.Instance.mSetOK.enabled);
		Assert.DoesNotContain(Scene.Shown(), s => s.Contains("upCardMainTable"));
	}

	// The make timer (60 s) set to its last seconds: the bar, the warnings at 11 and 6 s left, then a
	// pause of a minute (so across a minute mark) that counts, and the time-out sends the hand.
	[Fact]
	public void TimerRunsDownWarnsAndEndsAfterAPause()
	{
		Deal(RuntimePlatform.WindowsPlayer);
		TimerMgr0 timer = TimerMgr0.Instance;
		Assert.Equal(0, timer.mCover.width);

		timer.SetCurTime(11.2f);
		Ground().lastOneShot = null;
		Scene.Run(0.1f);
		Assert.Null(Ground().lastOneShot);
		Assert.InRange(timer.mCover.width, 194, 196);
		Scene.Run(0.2f);
		Assert.Equal("e_timer", Ground().lastOneShot.name);
		Ground().lastOneShot = null;
		timer.SetCurTime(6.2f);
		Scene.Run(0.1f);
		Assert.Null(Ground().lastOneShot);
		Scene.Run(0.2f);
		Assert.Equal("e_timer", Ground().lastOneShot.name);

		// a frame after the pause message, a minute without frames, then the first frame back
		Engine.ApplicationPause(true);
		Scene.Frame();
		Engine.ApplicationPause(false);
		Engine.Frame(60f);
		Assert.False(SetOK());
		Scene.Frame();
		Assert.True(SetOK());
		Assert.False(timer.mCover.enabled);
	}
}
