using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class SceneTests
{
	// A hand in slot order (slots 0-4 the first row, 5-9 the second, 10-12 the third), as card codes
	// suit*13 + number, suits D C H S, numbers A..K.
	static int[] Hand(string cards)
	{
		return cards.Split(' ').Select(c => "DCHS".IndexOf(c[1]) * 13 + "A23456789TJQK".IndexOf(c[0]) + 1).ToArray();
	}

	const string Ordered = "5D 6C 7S 8D 9C KH KS 8H 4C 2S QD JS 3H";	// straight, pair, high card
	const string Broken = "QD 6C 7S 8D 9C KH KS 8H 4C 2S 5D JS 3H";		// its 5D and QD swapped

	// The scene built and started, then a game start (a 1550 frame: the hand for seat 0, the others'
	// cards hidden) sent by a server of the test's own on 127.0.0.1, run until the deal is over and
	// the cards are back in place.
	internal static void Deal(int[] hand, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Scene.Build(platform);
		Scene.Run(0.5f);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		using (TcpClient server = listener.AcceptTcpClient())
		{
			BinaryWriter w = new BinaryWriter(server.GetStream());
			w.Write(4 + 52 * 4);
			w.Write(1550);
			w.Write(52);
			foreach (int card in hand.Concat(Enumerable.Repeat(729, 39)))
				w.Write(card);
		}
		listener.Stop();
		for (int i = 0; i < 300 && SceneMain.Instance._r_gameStart == null; i++)
		{
			Thread.Sleep(10);
			Scene.Frame();
		}
		for (int i = 0; i < 300 && !DrarezaGameMain.Instance.mBtnSetOK.gameObject.activeSelf; i++)
			Scene.Frame();
		Assert.True(DrarezaGameMain.Instance.mBtnSetOK.gameObject.activeSelf, "CardsDealEnd");
	}

	static UISprite Card(string table, int slot)
	{
		return Scene.Root.transform.FindChild("CardMgr/" + table).Cast<Transform>().ElementAt(slot).GetComponent<UISprite>();
	}

	// Cards overlap: the next card of the row covers a card's right part and the row below its lower
	// part, so a card is clicked left of and above its centre.
	static readonly Vector3 visible = new Vector3(-40f, 60f, 0f);

	static Vector3 Centre(int slot)
	{
		return Scene.ScreenPoint(Card("upCardMainTable", slot).transform.position);
	}

	static string[] Marks()
	{
		DrarezaGameMain d = DrarezaGameMain.Instance;
		Assert.True(d.mRuleCheck.gameObject.activeInHierarchy);
		return new[] { d.m_RuleSet1.spriteName, d.m_RuleSet2.spriteName, d.m_RuleSet3.spriteName };
	}

	[Fact]
	public void StartShowsTheScene()
	{
		Scene.Build();
		Scene.Run(2f);

		Assert.Equal(GTEXT.get(GTEXTIDX.T_B_START), Scene.Root.transform.FindChild("DrarezaGameMain/mBtnGStart/Label").GetComponent<UILabel>().text);
		Assert.Contains("UI Root/RoomInfo/ulBtnSetOK \"" + GTEXT.get(GTEXTIDX.T_SET_OK) + "\"", Scene.Shown());
	}

	// With no game-start reply the whole deal is done in one frame: no card is left on its way.
	[Fact]
	public void DealWithoutAGameStartPutsTheCardsInPlace()
	{
		Scene.Build();
		Scene.Run(0.5f);
		for (int i = 0; i < 52; i++)
			CardMgr.Instance.SetPlayerCards(i / 13, i % 13, i + 1);
		CardMgr.Instance.EnableCardsDeal();
		Scene.Run(0.5f);

		Vector3 other = Card("upCardTable", 10).transform.localPosition;
		Vector3 mine = Card("upCardMainTable", 0).transform.localPosition;
		Assert.Equal((-300f, 250f), (other.x, other.y));
		Assert.Equal((17f, -208f), (mine.x, mine.y));
	}

	[Fact]
	public void DealShowsTheLocalFacesAndTheOthersBacks()
	{
		Deal(Hand(Ordered));
		Scene.Run(0.5f);

		int[] hand = Hand(Ordered);
		for (int i = 0; i < 13; i++)
			Assert.Equal((hand[i] - 1).ToString(), Card("upCardMainTable", i).spriteName);
		for (int i = 13; i < 52; i++)
			Assert.Equal("52", Card("upCardTable", i - 13).spriteName);
		Assert.Equal(new[] { "OX0", "OX0", "OX0" }, Marks());
		Assert.False(PlayerInfo0.Instance.mRuleOut.enabled);
	}

	[Fact]
	public void TwoClicksSwapCardsAndABrokenOrderIsMarked()
	{
		Deal(Hand(Ordered));
		Scene.Run(0.5f);

		Scene.Click(Centre(0) + visible);
		Scene.Click(Centre(10) + visible);

		int[] hand = Hand(Ordered);
		Assert.Equal((hand[10] - 1).ToString(), Card("upCardMainTable", 0).spriteName);
		Assert.Equal((hand[0] - 1).ToString(), Card("upCardMainTable", 10).spriteName);
		Assert.Equal(hand[10], CardMgr.Instance.GetMyCardIndex(0));
		Assert.Equal(hand[0], CardMgr.Instance.GetMyCardIndex(10));
		Assert.Equal(new[] { "OX1", "OX1", "OX0" }, Marks());
		Assert.True(PlayerInfo0.Instance.mRuleOut.enabled);
	}

	[Fact]
	public void ADragSwapsCardsAndAMendedOrderIsMarked()
	{
		Deal(Hand(Broken));
		Scene.Run(0.5f);
		Assert.True(PlayerInfo0.Instance.mRuleOut.enabled);

		// CardMgr takes the card under the held card's top-left corner (69 left of and 96 above its
		// centre): the drag brings that corner onto the other card.
		Vector3 corner = Centre(0) + new Vector3(-69f, 96f, 0f);
		Scene.Drag(Centre(0) + visible, Centre(0) + visible + (Centre(10) + visible - corner));

		int[] hand = Hand(Ordered);
		Assert.Equal((hand[0] - 1).ToString(), Card("upCardMainTable", 0).spriteName);
		Assert.Equal((hand[10] - 1).ToString(), Card("upCardMainTable", 10).spriteName);
		Assert.Equal(hand[0], CardMgr.Instance.GetMyCardIndex(0));
		Assert.Equal(new[] { "OX0", "OX0", "OX0" }, Marks());
		Assert.False(PlayerInfo0.Instance.mRuleOut.enabled);
	}

	[Fact]
	public void AThirteenCardStraightLightsItsCards()
	{
		Deal(Hand("9D TC JH QS KD 4C 5H 6S 7D 8C AS 2D 3C"));

		for (int i = 0; i < 13; i++)
			Assert.Equal(new Color(0.7f, 0.8f, 1f, 1f), Card("upCardMainTable", i).color);
		Assert.True(PlayerInfo0.Instance.uSPJokbo.enabled);
		Assert.Equal(new[] { "OX0", "OX0", "OX0" }, Marks());
	}
}
