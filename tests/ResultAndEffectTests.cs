using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultAndEffectTests
{
	// A thirteen-card straight in slot order: 9D TC JH QS KD 4C 5H 6S 7D 8C AS 2D 3C.
	static readonly int[] Straight = { 9, 23, 37, 51, 13, 17, 31, 45, 7, 21, 40, 2, 16 };

	// The scene built, seat 0 dealt the straight (the others' cards hidden) as a game start deals
	// it, and run until the deal is over and the cards are in place.
	static void Deal()
	{
		SceneTests.Deal(Straight);
		Scene.Run(2f);
	}

	static Transform Find(string path)
	{
		return Scene.Root.transform.FindChild(path);
	}

	// The sprites shown under an object, in child order.
	static string[] Sprites(string path)
	{
		string prefix = "UI Root/" + path + "/";
		return Scene.Shown().Where(l => l.StartsWith(prefix) && l.EndsWith("]"))
			.Select(l => l.Substring(l.LastIndexOf('[') + 1).TrimEnd(']')).ToArray();
	}

	// The cards of seats 1..3, thirteen each in slot order.
	static cCard[] OthersCards()
	{
		return Find("CardMgr/upCardTable").Cast<Transform>().Select(t => t.GetComponent<cCard>()).ToArray();
	}

	[Fact]
	public void ResultsGreyLostRowsAndShowScoresAndBanners()
	{
		Deal();
		CardMgr cm = CardMgr.Instance;
		DrarezaGameMain main = DrarezaGameMain.Instance;

		// seat 1 lost its first and last rows; a row once won stays won
		cm.SaveMarkWinLosePart(1, 0, true);
		cm.SaveMarkWinLosePart(1, 1, false);
		cm.SaveMarkWinLosePart(1, 1, true);
		cm.SaveMarkWinLosePart(1, 2, true);
		for (int row = 0; row < 3; row++)
			cm.MarkWinLosePart(1, row);
		Color grey = new Color(0.6f, 0.6f, 0.6f, 1f);
		cCard[] seat1 = OthersCards();
		for (int slot = 0; slot < 13; slot++)
			Assert.Equal(slot >= 5 && slot < 10 ? Color.white : grey, seat1[slot].GetComponent<UISprite>().color);

		// a won score right-aligned in gold and silver digits, a lost one from 10,000 gold on
		// without its silver
		main.SetAniWinLoseScore(0, true, 12345);
		main.SetAniWinLoseScore(1, true, -1234567);
		Scene.Frame();
		Assert.Equal(new[] { "NG11", "NG1", "NG2", "NG3", "i_gold", "NB4", "NB5", "i_silver" }, Sprites("PlayerInfo0/panelScore"));
		Assert.Equal(new[] { "NB12", "NG1", "NG2", "NG10", "NG3", "NG4", "NG5", "i_gold" }, Sprites("PlayerInfo1/panelScore"));

		// seat 0 wins: its hand mark grows and bounces (AniObjectTypeA); seat 1 loses, seat 2 ties
		PlayerInfo0.Instance.EnableJokbo(true, 3);
		main.SetAniTieWinLose(0, true, 1);
		main.SetAniTieWinLose(1, true, 2);
		main.SetAniTieWinLose(2, true, 0);
		Transform jokbo = PlayerInfo0.Instance.mJokbo.transform;
		Vector3 home = jokbo.localPosition;
		Assert.True(PlayerInfo0.Instance.mWin.gameObject.activeSelf);
		Assert.True(PlayerInfo1.Instance.mLose.gameObject.activeSelf);
		Assert.True(PlayerInfo2.Instance.mTie.gameObject.activeSelf);
		Scene.Run(1.1f);
		Assert.True(jokbo.localScale.x > 1.5f, "scale");
		Scene.Run(1f);
		Assert.True(jokbo.localPosition.y > home.y + 10f, "move");
		Assert.Equal(Vector3.one, jokbo.localScale);
		Scene.Run(0.3f);
		Assert.Equal(home, jokbo.localPosition);

		// special hands: seat 0's cards light and blink before its banner and Maubinh ceremony come;
		// seat 2's, shown, has them at once
		for (int i = 0; i < 13; i++)
			cm.SetPlayerCards(2, i, Straight[i]);
		main.SetAniEJokbo(0, true);
		main.SetAniEJokbo(2, true);
		Assert.True(PlayerInfo2.Instance.mTEJokboAni.enabled);
		Assert.True(PlayerInfo2.Instance.mJokbo.enabled);
		Assert.Equal("F_Jackpot", PlayerInfo2.Instance.mJokbo.spriteName);
		Assert.Single(Find("PCereTest/upPlayers2").Cast<Transform>());
		Assert.Empty(Find("PCereTest/upPlayers0").Cast<Transform>());
		Scene.Run(3.5f);
		Assert.Single(Find("PCereTest/upPlayers0").Cast<Transform>());
		Assert.True(PlayerInfo0.Instance.mTEJokboAni.enabled);
		Assert.Matches("^TEJokbo[0-4]$", PlayerInfo0.Instance.mTEJokboAni.spriteName);
		Assert.True(PlayerInfo0.Instance.mJokbo.enabled);
		Assert.Equal("F_Jackpot", PlayerInfo0.Instance.mJokbo.spriteName);

		// seat 3 kills all: its mark blinks and three bursts play, half a second apart
		main.SetAniAllKill(3, true);
		HashSet<bool> shown = new HashSet<bool>();
		int bursts = 0;
		for (int i = 0; i < 120; i++)
		{
			Scene.Frame();
			shown.Add(PlayerInfo3.Instance.mAllKillAni.enabled);
			bursts += Find("PCereTest/upPlayers3").Cast<Transform>().Count();
		}
		Assert.Equal(2, shown.Count);
		Assert.Equal(3, bursts);
	}

	[Fact]
	public void EffectsAndCeremoniesPlayOverTheFrames()
	{
		Scene.Build();
		Scene.Run(0.5f);
		Panel_Effect fx = Panel_Effect.Instance;
		PCereTest cere = PCereTest.Instance;

		// forty stars show after their delays; switched off, each ends with its life
		fx.EnableStars(true);
		Scene.Run(1.6f);
		string[] stars = Sprites("Panel_Effect/uPanelLow");
		Assert.Equal(40, stars.Length);
		Assert.All(stars, s => Assert.Matches("^cSTAR([0-9]|1[0-5])$", s));
		fx.EnableStars(false);
		Scene.Run(1.2f);
		Assert.Empty(Sprites("Panel_Effect/uPanelLow"));

		// one-shot effects sit at their seat and go when their particles are done
		fx.EnableLevelUp(1);
		fx.EnableGoldUp(2);
		fx.EnableGoldUp(4);
		cere.CeremonyStart();
		cere.CeremonyHitLine(0, 2);
		cere.CeremonyHitLine(2, 0);
		cere.CeremonyHitLine(2, 3);
		Assert.Single(Find("Panel_Effect/upPlayerPos1").Cast<Transform>());
		Assert.Single(Find("Panel_Effect/upPlayerPos2").Cast<Transform>());
		Assert.Equal(new Vector3(0f, 0f, -5f), Find("PCereTest/upStart").Cast<Transform>().Single().localPosition);
		Assert.Equal(new Vector3(-180f, 50f, 0f), Find("PCereTest/upPlayer0/pfMainHit3(Clone)").localPosition);
		Assert.Equal(new Vector3(145f, -25f, 0f), Find("PCereTest/upPlayers2/pfOtherHit5(Clone)").localPosition);
		Assert.Single(Find("PCereTest/upPlayers2").Cast<Transform>());
		Scene.Frame();
		foreach (string p in new[] { "Panel_Effect/upPlayerPos1", "Panel_Effect/upPlayerPos2", "PCereTest/upStart", "PCereTest/upPlayer0", "PCereTest/upPlayers2" })
			Assert.Empty(Find(p).Cast<Transform>());

		// the winner's particles burst for a second every three seconds
		cere.CeremonyWinnner(2);
		Transform win = Find("PCereTest/upPlayers2").Cast<Transform>().Single();
		Assert.Equal(Vector3.one * 0.5f, win.localScale);
		ParticleEmitter emitter = win.GetComponent<ParticleEmitter>();
		Scene.Run(2.9f);
		Assert.False(emitter.emit);
		Scene.Run(0.2f);
		Assert.True(emitter.emit);
		Scene.Run(1f);
		Assert.False(emitter.emit);

		// one Maubinh per seat, laid flat and replayed; switched off or reset it goes
		cere.EnableMaubinh(1, true);
		cere.EnableMaubinh(1, true);
		cere.EnableMaubinh(3, true);
		Transform mau = Find("PCereTest/upPlayers1").Cast<Transform>().Single();
		Assert.Equal(1f, (mau.localRotation * new Vector3(0f, 1f, 0f)).z, 3);
		Scene.Run(1.1f);
		Assert.True(mau.GetComponent<Animation>().isPlaying);
		cere.EnableMaubinh(1, false);
		cere.Reset();
		Scene.Frame();
		Assert.Empty(Find("PCereTest/upPlayers1").Cast<Transform>());
		Assert.Empty(Find("PCereTest/upPlayers3").Cast<Transform>());
	}

	// The jackpot's coins fall over the table and a seat's combo bursts; the jackpot ends after 4 s,
	// and the combo's 3 s count only once it has ended.
	[Fact]
	public void JackpotEndsAfterFourSecondsThenTheCombo()
	{
		Scene.Build();
		Scene.Run(0.5f);
		Panel_Effect fx = Panel_Effect.Instance;
		fx.EnableJackpot(true);
		fx.EnableBoom(2, true);
		Scene.Run(1.5f);
		Assert.True(fx.uJackpot.enabled);
		Assert.Contains(Sprites("Panel_Effect/uPanelHigh"), s => s.StartsWith("eCoin"));
		Assert.Contains(Sprites("Panel_Effect/uPanelHigh"), s => s.StartsWith("boom"));

		Scene.Run(2.6f);
		Assert.False(fx.uJackpot.enabled);
		Scene.Run(2f);
		Assert.All(Sprites("Panel_Effect/uPanelHigh"), s => Assert.StartsWith("boom", s));
		Assert.NotEmpty(Sprites("Panel_Effect/uPanelHigh"));
		Scene.Run(3f);
		Assert.Empty(Sprites("Panel_Effect/uPanelHigh"));
	}

	// The seats whose cards stand away from their places at some frame of that many seconds.
	static HashSet<int> Shuffled(float seconds)
	{
		cCard[] cards = OthersCards();
		HashSet<int> moved = new HashSet<int>();
		for (int i = 0; i < (int)(seconds * 60); i++)
		{
			Scene.Frame();
			for (int k = 0; k < 39; k++)
			{
				if (!cards[k].transform.localPosition.Equals(cards[k].GetOrgPosition()))
					moved.Add(1 + k / 13);
			}
		}
		return moved;
	}

	[Fact]
	public void TheFakeShuffleMovesOnlyReadySeatsStillAtTheTable()
	{
		Deal();
		// with no seat ready the shuffle stops by itself
		Assert.Empty(Shuffled(3.5f));
		CardMgr.Instance.SetPlayerState(1, 1);
		CardMgr.Instance.SetPlayerState(2, 1);
		Assert.Empty(Shuffled(3.5f));

		// seat 2 is leaving (its exit mark turns in and back), seat 3 is not ready
		PlayerInfo2.Instance.SetAvataExitReserveMark(true);
		Transform mark = PlayerInfo2.Instance.mExitMark.transform;
		Assert.Equal(1f, (mark.localRotation * new Vector3(1f, 0f, 0f)).y, 3);
		CardMgr.Instance.EnableFake(true);
		Assert.Equal(new[] { 1 }, Shuffled(8f));
		Assert.Equal(1f, (mark.localRotation * new Vector3(1f, 0f, 0f)).x, 3);
		Assert.Equal(1f, mark.localScale.x, 3);
	}
}
