using System;
using System.Linq;
using Xunit;

public class CardGradingTests
{
	// Card codes 1..52: code = suit*13 + number, number 1 (ace) .. 13 (king),
	// suit 0..3 as CHECK_JOKBO.CARD_TYPE: D(iamond), C(lover), H(eart), S(pade).
	static uint[] Cards(string hand)
	{
		return hand.Split(' ').Select(c => (uint)("DCHS".IndexOf(c[1]) * 13 + "A23456789TJQK".IndexOf(c[0]) + 1)).ToArray();
	}

	// TraceJokbo score without the suit bits: rank in the high byte, top score(s) in the low one.
	static uint Trace(string hand)
	{
		uint[] cards = Cards(hand);
		return new TraceJokbo().GetJokboScore(cards, cards.Length) >> 8;
	}

	[Fact]
	public void RowsAreGradedAsUpdateRuleCheckDoes()
	{
		CHECK_JOKBO checker = new CHECK_JOKBO();
		TraceJokbo trace = new TraceJokbo();
		uint[] head = Cards("AH 9H 7H 4H 3H");
		uint[] mid = Cards("5D 6C 7S 8D 9C");
		uint[] tail = Cards("QD QS 2C");

		Assert.Equal((uint)GRADE_POINT._FLUSH, checker.Get_SusunJokboGrade(head));
		Assert.Equal((uint)GRADE_POINT._STRAIGHT, checker.Get_SusunJokboGrade(mid));
		Assert.Equal((uint)GRADE_POINT._ONEPAIR, checker.Get_SusunJokboGrade(tail));
		Assert.Equal(0x050Eu, trace.GetJokboScore(head, 5) >> 8);
		Assert.Equal(0x0409u, trace.GetJokboScore(mid, 5) >> 8);
		Assert.Equal(0x010Cu, trace.GetJokboScore(tail, 3) >> 8);
		// The pair is what CardMgr.UpdateHitCards lights up.
		Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(trace.isHitCard).ToArray());

		// Rows of one grade are ordered by isBigAforNumAndType.
		uint[] pairHead = Cards("KD KC 9S 4D 3C");
		uint[] pairMid = Cards("KH KS 8D 5C 2S");
		Assert.Equal(checker.Get_SusunJokboGrade(pairHead), checker.Get_SusunJokboGrade(pairMid));
		Assert.True(checker.isBigAforNumAndType(pairHead, pairMid));
		Assert.False(checker.isBigAforNumAndType(pairMid, pairHead));
		Assert.True(checker.isBigAforNumAndType(pairMid, Cards("QD QS 2C")));
	}

	[Fact]
	public void EachHandHasItsGrade()
	{
		var cases = new (string hand, GRADE_POINT grade, uint trace)[] {
			("AD 9C 7H 4S 3D", GRADE_POINT._TOP, 0x000E),
			("5D 5C 7H 4S 3D", GRADE_POINT._ONEPAIR, 0x0105),
			("5D 5C 7H 7S 3D", GRADE_POINT._TWOPAIR, 0x0275),
			("5D 5C 5H 4S 3D", GRADE_POINT._TRIPLE, 0x0305),
			("5D 6C 7H 8S 9D", GRADE_POINT._STRAIGHT, 0x0409),
			("AD KC QH JS TD", GRADE_POINT._STRAIGHT_MT, 0x040E),
			("AD 2C 3H 4S 5D", GRADE_POINT._STRAIGHT, 0x0405),
			("AH 9H 7H 4H 3H", GRADE_POINT._FLUSH, 0x050E),
			("5D 5C 5H 4S 4D", GRADE_POINT._FULLHOUSE, 0x0654),
			("5D 5C 5H 5S 4D", GRADE_POINT._POKER, 0x0705),
			("5S 6S 7S 8S 9S", GRADE_POINT._NORMAL_SF, 0x0809),
			("AS 2S 3S 4S 5S", GRADE_POINT._NORMAL_SF, 0x0805),
			("AC KC QC JC TC", GRADE_POINT._ROYAL_SF, 0x090E),
			// Three-card rows: only high card, pair and triple count.
			("9D 8C 7H", GRADE_POINT._TOP, 0x0009),
			("9D 8D 2D", GRADE_POINT._TOP, 0x0009),
			("9D 9C 7H", GRADE_POINT._ONEPAIR, 0x0109),
			("9D 9C 9H", GRADE_POINT._TRIPLE, 0x0309),
		};
		foreach (var c in cases)
		{
			Assert.True((uint)c.grade == new CHECK_JOKBO().Get_SusunJokboGrade(Cards(c.hand)), c.hand);
			Assert.True(c.trace == Trace(c.hand), c.hand);
		}
	}

	[Fact]
	public void SameGradeBreaksTiesByNumberThenSuit()
	{
		var cases = new (string a, string b, bool aWins)[] {
			("AD 9C 7H 4S 3D", "KH QS JC 9D 8H", true),		// the ace is high
			("KD KC 2D 3C 4H", "QH QS AD 9C 8H", true),		// the pair first
			("KD KC 5D 3C 2H", "KH KS 6C 3D 2S", false),	// then the kickers
			("KH KS 5D 3C 2H", "KD KC 5C 3D 2S", true),		// then the suits
			("KD KC 5C 3D 2S", "KH KS 5D 3C 2H", false),
			("KD KC 5C 3D 2S", "KD KC 5C 3D 2S", false),	// a full tie is not bigger
			("5D 5C 5H 2S 2D", "4D 4C 4H AS AD", true),		// the triple of a full house first
			("AH 9H 7H 4H 3H", "KS QS JS 9S 7S", true),		// an ace tops a flush
			("6D 2C 3H 4S 5D", "AS 2D 3C 4H 5S", true),		// 5-4-3-2-A is the lowest straight
			("AD 2C 3H 4S 5D", "6S 2D 3C 4H 5S", false),
			("AD KC 9H 4S 3D", "AH QC 7S", true),			// a five-card row against a three-card row
			("AH QC 7S", "AD KC 9H 4S 3D", false),
		};
		foreach (var c in cases)
		{
			Assert.True(c.aWins == new CHECK_JOKBO().isBigAforNumAndType(Cards(c.a), Cards(c.b)), c.a + " / " + c.b);
		}
	}

	[Fact]
	public void ThirteenCardHands()
	{
		CHECK_JOKBO checker = new CHECK_JOKBO();
		TraceJokbo trace = new TraceJokbo();
		uint[] dragon = Cards("AD 2C 3H 4S 5D 6C 7H 8S 9D TC JH QS KD");
		uint[] dragonFlush = Cards("AH 2H 3H 4H 5H 6H 7H 8H 9H TH JH QH KH");
		uint[] twoTriples = Cards("5D 5C 5H 9D 9C 9H 2D 3C JD QC KH 7S AS");

		Assert.Equal((uint)GRADE_POINT._SPECIAL_ST13, checker.Get_SusunJokboGrade(dragon));
		Assert.Equal((uint)GRADE_POINT._SPECIAL_ST_FL13, checker.Get_SusunJokboGrade(dragonFlush));
		// No pair besides the triples: the second triple gives the pair.
		Assert.Equal((uint)GRADE_POINT._FULLHOUSE, checker.Get_SusunJokboGrade(twoTriples));

		Assert.Equal(1u, trace.GetSPJokboScore(dragon, 13));
		Assert.Equal(13u, trace.GetSPJokboScore(dragonFlush, 13));
		Assert.Equal(0u, trace.GetSPJokboScore(twoTriples, 13));

		Assert.Equal(14, trace.GetTopCardScore(twoTriples, 13));
		Assert.Equal(9, trace.GetTopCardScore(twoTriples, 5));
		Assert.Equal(Cards("AS KH QC JD 9D 9C 9H 7S 5D 5C 5H 3C 2D"), trace.SortCardsDragon(twoTriples, 13));
	}

	// A hand of more than five cards takes its best cards: a straight flush only of one suit, the
	// highest triple and pairs, a full house from a triple and a second triple or pair.
	[Fact]
	public void LargerHandsAreGradedByTheirBestCards()
	{
		var cases = new (string hand, uint trace)[] {
			("2H 5H 7H 9H JH 3D 4C 6S", 0x050B),	// a flush and a straight of other cards
			("AH KH QH JH 3H TD", 0x050E),
			("KD KC 9H 9S 4D 4C 2S", 0x02D9),		// three pairs: the two highest
			("5D 5C 5H 9D 9C 9H 2S", 0x0695),		// two triples: the higher one, then the pair
			("5D 5C 5H 9D 9C 3H 3S", 0x0659),		// a triple and two pairs: the higher pair
		};
		foreach (var c in cases)
		{
			Assert.True(c.trace == Trace(c.hand), c.hand + " " + Trace(c.hand).ToString("X4"));
		}
	}
}
