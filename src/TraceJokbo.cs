/*
 * Scores poker hands given as card indexes 1..52, where 0 means no card. For index minus one,
 * division by 13 gives the suit and the remainder gives the rank number, with 0 for the ace and 12
 * for the king. GetJokboScore copies a hand into saveCards and counts it per suit and per rank.
 * CalcJokboScore then tries hand types from royal flush down to high card, and the checks share
 * the counters, the selCards picks and a read cursor. AutoSetHitCards then flags the cards that
 * make the hand, and isHitCard and GetHitCardsInfo read those flags back.
 */
using UnityEngine;

public class TraceJokbo
{
	
	/// <summary>
	/// Top scores run 2..14 with the ace as 14. These fields, together with the flush suit, are
	/// stored by the checks and read later by the hit-marking methods.
	/// </summary>
	uint checkStarightTopScore;
	uint checkFlushTopScore;
	uint checkFlushPattern;
	uint checkTripleTopScore;
	uint checkTwoPairATopScore, checkTwoPairBTopScore;
	uint checkOnePairTopScore;

	
	int cardsEntry;
	/// <summary>
	/// Read cursor shared by GetCardFromNum and GetCardFromPat. After a match at position i it
	/// holds i+1, so the next call without a reset resumes there.
	/// </summary>
	int checkPoint;
	/// <summary>
	/// The hand under evaluation, up to 13 cards; cardsEntry says how many are valid.
	/// </summary>
	uint[] saveCards = new uint[13];

	
	/// <summary>
	/// Cards picked by the rank checks; AutoSetHitCards reads their rank back.
	/// </summary>
	uint[] selCards = new uint[13];
	/// <summary>
	/// A 1 at a position marks that saveCards card as part of the scored hand.
	/// </summary>
	uint[] hitCards = new uint[13];
	uint[] sortedJokbo = new uint[13];
	
	uint[] countPat = new uint[4];
	uint[] countNum = new uint[13];
	
	void ResetSaveCards()
	{
		for(int i=0;i<13;i++)
		{
			saveCards[i] = 0;
			hitCards[i] = 0;
		}
	}
	void ResetCounter()
	{
		ClearCountPat();
		ClearCountNum();
	}
	void ClearCountPat()
	{
		for(int i=0;i<4;i++)
		{
			countPat[i] = 0;
		}
	}
	void ClearCountNum()
	{
		for(int i=0;i<13;i++)
		{
			countNum[i] = 0;
		}
	}
	/// <summary>
	/// Gives a straight flush score only when the straight tops out at the ace (score 14).
	/// </summary>
	uint CheckRoyalSFlush()
	{
		uint score = CheckStraightFlush();
		if ((score & 0xff00) != 14<<8) score = 0;
		return score;
	}
	uint CheckStraightFlush()
	{
		uint score = CheckFlush();
		if (score == 0) return score;
		// The straight is looked for among the flush suit's cards alone.
		ClearCountNum();
		for (int i=0;i<cardsEntry;i++)
		{
			if (GetPattern(saveCards[i]) == checkFlushPattern) countNum[GetCardNum(saveCards[i])]++;
		}
		score = CheckStraight();
		// Counts go back to the whole hand, since the later checks in CalcJokboScore read them.
		MappingToCounter();
		return score;
	}
	int GetEntryOfFourCards()
	{
		int entry = 0;
		for(int cnNum = 0; cnNum <13; cnNum++)
		{
			if (countNum[cnNum] == 4) entry++;
		}
		return entry;
	}
	uint CheckFourCards()
	{
		uint score = 0;
		
		for(int cnNum = 0; cnNum <13; cnNum++)
		{
			if (countNum[cnNum] == 4) 
			{
				// Ranks are scanned from the ace upward, and only one card of the four is kept.
				// The score has no suit bits, so four aces give 14 << 8.
				selCards[0] = GetCardFromNum(true, cnNum);
				score = GetCardScoreFromNum(cnNum)<<8;
				return score;
			}
		}
		return score;
	}
	
	uint CheckFullHouse()
	{
		uint score = 0;
		int entryTriple = GetEntryOfTriples();
		int entryPair = GetEntryOfOnePairs();
		
		// A second triple or pair gives the pair.
		if (entryTriple >= 1 && entryTriple + entryPair >= 2) {
			uint triScore = CheckTriple();
			uint pairScore = CheckOnePair();
			
			// Packs the triple above the pair. The triple's rank goes in bits 12-15 and its suit
			// bits in 4-7; the pair's rank goes in bits 8-11 and its suits in 0-3. For example,
			// kings over fours give 0xD000 | 0x0400 plus suit bits. CheckTriple must run first,
			// because CheckOnePair skips the triple's rank.
			score = triScore << 4;
			score |= pairScore;
		}

		return score;
	}
	uint CheckFlush()
	{
		uint score = 0;
		uint cardNum, patNum;
		int i;
		
		if (cardsEntry < 5) return score;
		
		for(i=0;i<4;i++)
		{
			// The first suit in index order with five or more cards wins. Its top card is the ace
			// if the suit holds one, otherwise its highest rank.
			if (countPat[i] >= 5)
			{
				cardNum = (uint)GetTopCardNumOnSaveCmpPat(i);
				uint cardScore = GetCardScoreFromNum((int)cardNum);
				// GetCardScore keeps a rank score 2..14 as it is (14 stays 14), so this is the top score.
				score = GetCardScore(cardScore)<<8;
				
				// Score layout: the top rank score goes in bits 8-15, and one bit per suit (1 <<
				// suit) goes in the low bits.
				patNum = (uint)1<<i;
				score |= patNum;
				
				checkFlushTopScore = cardScore;
				checkFlushPattern = (uint)i;
				return score;
			}
		}
		return score;
	}
	int IsStraight()
	{
		if (cardsEntry < 5) return 0;
		
		int shift = 0;
		// Tries ten five-rank windows, from the ace-high one (A,K,Q,J,10) down to 5,4,3,2,A. A
		// window counts only if all five of its ranks are present. Returns the top rank number
		// plus one: 1 for ace-high, 5 for five-high, 0 for none.
		for (int i = 0; i <10; i++)
		{
			int compNum = shift;
			int compCntNum = 0;
			for (int j = 0; j <5; j++)
			{
				if (countNum[compNum] > 0) 
				{
					compCntNum++;
				}
				else compCntNum = 0;
		
				if (compNum > 0) compNum--;
				else compNum = 12;
			}
			if (compCntNum >= 5)
			{
				return shift + 1;
			}
			if (shift > 0) shift--;
			else shift = 12;
		}
		return 0;
	}
	int IsStraight3()
	{
		if (cardsEntry<3 ) return 0;
		
		int shift = 0;
		for (int i = 0; i <12; i++)
		{
			int compNum = shift;
			int compCntNum = 0;
			for (int j = 0; j <3; j++)
			{
				if (countNum[compNum] > 0) 
				{
					compCntNum++;
				}
				else compCntNum = 0;
		
				if (compNum > 0) compNum--;
				else compNum = 12;
			}
			if (compCntNum >= 3)
			{
				return shift + 1;
			}
			if (shift > 0) shift--;
			else shift = 12;
		}
		return 0;
	}
	uint CheckStraight()
	{
		uint score = 0;
		int straightBF = IsStraight();
		
		if (straightBF == 0) return score;

		// Example: 9-8-7-6-5 returns 9, so rank number 8 is taken and the score is 9 << 8 with the
		// suit bit of the first nine in the hand. A five-high straight scores 5 and an ace-high
		// one scores 14.
		straightBF--;
		uint straightCard = GetCardFromNum(true, straightBF);
		uint cardPat = (uint)1<<(int)GetPattern(straightCard);
		checkStarightTopScore = GetCardScore(straightCard);
		score = GetCardScore(straightCard)<<8;
		score |= cardPat;
		return score;
	}
	int GetEntryOfTriples()
	{
		int entry = 0;
		for(int cnNum = 0; cnNum <13; cnNum++)
		{
			if (countNum[cnNum] == 3) entry++;
		}
		return entry;
	}
	/// <summary>
	/// Walks ranks from ace down, so the highest triple is found.
	/// </summary>
	uint CheckTriple()
	{
		uint score = 0;
		checkTripleTopScore = 0;
		for(int n = 13; n > 0; n--)
		{
			int cnNum = n % 13;
			if (countNum[cnNum] == 3) 
			{
				// Three calls on the shared cursor fetch the three cards of this rank in hand
				// order.
				uint c0 = GetCardFromNum(true, cnNum);
				uint c1 = GetCardFromNum(false, cnNum);
				uint c2 = GetCardFromNum(false, cnNum);
				if (c0 != 0 && c1 != 0 && c2 != 0)
				{
					selCards[0] = c0;
					selCards[1] = c1;
					selCards[2] = c2;
				
					uint p0 = (uint)1<<(int)GetPattern(c0);
					uint p1 = (uint)1<<(int)GetPattern(c1);
					uint p2 = (uint)1<<(int)GetPattern(c2);
					checkTripleTopScore = GetCardScore(c0);
					score = checkTripleTopScore<<8;
					score |= p0 | p1 | p2;
					return score;
				}
			}
		}
		return score;
	}
	uint CheckTwoPair()
	{
		int entry = 0;
		uint score = 0;
		int compNum = 0;
		// Walks ranks from the ace down (0, 12, 11, ... 1), so the higher pair comes first, and
		// with three pairs only the top two count. After the first pair the score shifts left 4.
		// That leaves the higher pair's rank in bits 12-15 and its suits in 4-7, and the lower
		// pair's rank in bits 8-11 and its suits in 0-3.
		for (int i=0;i<13;i++)
		{
			if (countNum[compNum] == 2)
			{
				uint card0 = GetCardFromNum(true, compNum);
				uint card1 = GetCardFromNum(false, compNum);
				if (card0 != 0 && card1 != 0)
				{
					uint cardPat0 = (uint)1<<(int)GetPattern(card0);
					uint cardPat1 = (uint)1<<(int)GetPattern(card1);
					score |= GetCardScore(card0)<<8;
					score |= cardPat0 | cardPat1;
				
					if (entry == 0)
					{
						checkTwoPairATopScore = GetCardScore(card0);
						selCards[0] = card0;
						selCards[1] = card1;
					
						entry++;
						score <<= 4;
					}
					else
					{
						checkTwoPairBTopScore = GetCardScore(card0);
						selCards[2] = card0;
						selCards[3] = card1;
						return score;
					}
				}
			}
			if (compNum > 0) compNum--;
			else compNum = 12;
		}
		return score;
	}
	int GetEntryOfOnePairs()
	{
		int entry = 0;
		
		for(int cnNum = 0; cnNum <13; cnNum++)
		{
			if (countNum[cnNum] == 2) entry++;
		}
		return entry;
	}
	/// <summary>
	/// Walks ranks from ace down, so the highest pair is found; in a full house a second triple
	/// counts as the pair, never the triple that CheckTriple found.
	/// </summary>
	uint CheckOnePair()
	{
		uint score = 0;
		for(int n = 13; n > 0; n--)
		{
			int cnNum = n % 13;
			if (countNum[cnNum] >= 2 && GetCardScoreFromNum(cnNum) != checkTripleTopScore) 
			{
				uint card0 = GetCardFromNum(true, cnNum);
				uint card1 = GetCardFromNum(false, cnNum);
				if (card0 != 0 && card1 != 0)
				{
					selCards[0] = card0;
					selCards[1] = card1;
				
					uint d0 = (uint)1<<(int)GetPattern(card0);
					uint d1 = (uint)1<<(int)GetPattern(card1);
					checkOnePairTopScore = GetCardScore(card0);
					score = checkOnePairTopScore<<8;
					score |= d0 | d1;
					return score;
				}
			}
		}
		return score;
	}
	uint GetPattern(uint cardIndex)
	{
		if (cardIndex == 0) return 0;
		cardIndex--;
		return (cardIndex / 13);
	}
	int GetCardNum(uint cardIndex)
	{
		if (cardIndex == 0) return 0;
		
		cardIndex--;
		return (int)(cardIndex % 13);
	}
	uint GetCardIndex(int cardPat, int cardNum)
	{
		return (uint)(cardPat * 13 + cardNum + 1);
	}
	/// <summary>
	/// Rank score with the ace raised to 14. Index 1 gives 14, index 13 gives 13, and index 14 (the
	/// ace of suit 1) gives 14.
	/// </summary>
	uint GetCardScore(uint cardIndex)
	{
		if (cardIndex == 0) return 0;
		cardIndex--;
		uint score = (cardIndex % 13)+1;
		if (score == 1) score = 14;
		return score;
	}
	/// <summary>
	/// Same rule, starting from a rank number: 0 (the ace) gives 14 and 12 (the king) gives 13.
	/// </summary>
	uint GetCardScoreFromNum(int cardNum)
	{
		cardNum++;
		if (cardNum == 1) cardNum = 14;
		return (uint)cardNum;
	}
	uint GetCardFromNum(bool resetPoint, int cardNum)
	{
		// A reset starts the scan at the first card; otherwise the scan resumes after the last
		// card checked. Returns 0 when no further card has the rank.
		if (resetPoint)
			checkPoint = 0;
		
		for (int i = checkPoint; i<cardsEntry; i++)
		{
			int compNum = (int)(saveCards[i]-1) % 13;
			checkPoint++;
			if (compNum == cardNum)
				return saveCards[i];
		}
		return 0;
	}
	uint GetCardFromPat(bool resetPoint, int cardPat)
	{
		if (resetPoint)
			checkPoint = 0;
		
		for (int i = checkPoint; i<cardsEntry; i++)
		{
			int compNum = (int)(saveCards[i]-1) / 13;
			checkPoint++;
			if (compNum == cardPat)
				return saveCards[i];
		}
		return 0;
	}
	int GetTopCardNum()
	{
		int cardNum = 0;
		for (int i=0;i<13;i++)
		{
			if (countNum[cardNum] > 0) 
			{
				return cardNum+1;
			}
			if (cardNum>0) cardNum--;
			else cardNum = 12;
		}
		return 0;
	}
	int GetEntryStepNum()
	{
		int entry = 0;
		for (int i=0;i<13;i++)
		{
			if (countNum[i] > 0) 
			{
				entry++;
			}
		}
		return entry;
	}
	int GetNumJustOneCard()
	{
		for (int i=0;i<13;i++)
		{
			if (countNum[i] == 1) 
			{
				return i;
			}
		}
		return -1;
	}
	int GetEntryMaxPat()
	{
		int cardEntry = 0;
		for (int i=0;i<4;i++)
		{
			if (countPat[i] > cardEntry) 
			{
				cardEntry = (int)countPat[i];
			}
		}
		return cardEntry;
	}
	int GetTopCardNumOnSaveCmpPat(int pat)
	{
		// Returns 0 as soon as the suit holds an ace, otherwise the suit's highest rank number. It
		// starts at 1, so a suit holding only twos, or no cards at all, gives 1.
		int cardNum = 1;
		for (int i=0;i<cardsEntry;i++)
		{
			int compPat = (int)(saveCards[i]-1) / 13;
			int compNum = (int)(saveCards[i]-1) % 13;
				
			if (compPat == pat)
			{
				if (compNum == 0)
				{
					cardNum = 0;
					break;
				}
				if (cardNum < compNum)
					cardNum = compNum;
			}
		}
		return cardNum;
	}
	
	void MappingToCounter()
	{
		ClearCountPat();
		ClearCountNum();
		for (int i=0;i<cardsEntry;i++)
		{
			if (saveCards[i] > 0)
			{
				uint cardPat = (saveCards[i]-1) / 13;
				uint cardNum = (saveCards[i]-1) % 13;
				countPat[cardPat]++;
				countNum[cardNum]++;
			}
		}	
	}
	int ConvertToCardNUm (uint jokboScore)
	{
		// Reads the top rank score from bits 8-15 and turns it back into a rank number: 14 gives 0
		// and 9 gives 8.
		int cardScore = (int)(jokboScore & 0xff00) >> 8;
		if (cardScore == 14) cardScore = 1;
		cardScore--;
		return cardScore;
	}
	void SetHitPair(int cardNum)
	{
		for (int i=0;i<cardsEntry;i++)
		{
			uint compNum = (saveCards[i]-1) % 13;
			if (compNum == cardNum)
			{
				hitCards[i] = 1;
			}
		}
	}
	/// <summary>
	/// Marks only the first card of that suit and score, and reports whether one was found.
	/// </summary>
	bool SetHitPatTopScore(uint pat, uint topScore)
	{
		for (int i=0;i<cardsEntry;i++)
		{
			uint compPat = (saveCards[i]-1) / 13;
			uint compNum = (saveCards[i]-1) % 13;
			
			if (compPat == pat)
			{
				if (GetCardScoreFromNum((int)compNum) == topScore)
				{
					hitCards[i] = 1;
					return true;
				}
			}
		}
		return false;
	}
	void SetHitAll()
	{
		for (int i=0;i<cardsEntry;i++)
		{
			hitCards[i] = 1;
		}
	}
public void SetHitIndex(int sPos, int entry)
	{
		for (int i=0;i<entry;i++)
		{
			hitCards[sPos+i] = 1;
		}
	}
	void SetHitIndexCmpFalse(int sPos, int entry, int fNum)
	{
		for (int i=0;i<entry;i++)
		{
			if ((saveCards[sPos+i]-1) % 13 != fNum )
			{
				hitCards[sPos+i] = 1;
			}
		}
	}
	void SetHitTop(int topScore)
	{
		for (int i=0;i<cardsEntry;i++)
		{
			if (GetCardScore(saveCards[i]) == topScore)
			{
				hitCards[i] = 1;
				break;
			}
		}
	}
	void SetHitTopAll(int topScore)
	{
		for (int i=0;i<cardsEntry;i++)
		{
			if (GetCardScore(saveCards[i]) == topScore)
			{
				hitCards[i] = 1;
			}
		}
	}
	void SetHitStraight()
	{
		// Marks five consecutive scores down from the top, wrapping from 2 to the ace, so a
		// five-high straight marks 5, 4, 3, 2 and then 14. Each score marks the first card in the
		// hand that has it.
		uint topScore = checkStarightTopScore;
		for (int i=0;i<5;i++)
		{
			SetHitTop((int)topScore);
			if (topScore > 2) topScore--;
			else topScore = 14;
		}
	}
	void SetHitFlush()
	{
		int compEntry = 0;
		uint topScore = checkFlushTopScore;
		// Steps down through the scores from the flush's top one, wrapping 2 to 14. It marks one
		// card of the flush suit per score until five are marked, and thirteen steps cover every
		// rank.
		for (int i=0;i<13;i++)
		{
			if (SetHitPatTopScore(checkFlushPattern, topScore))
			{
				compEntry++;
				if (compEntry>=5) break;
			}
			if (topScore > 2) topScore--;
			else topScore = 14;
		}
	}
	void SetFullHouse()
	{
		SetHitTopAll((int)checkTripleTopScore);
		SetHitTopAll((int)checkOnePairTopScore);
	}
	
	
	void AutoSetHitCards(uint jokboScore)
	{
		// The hand type sits in bits 16-23. The straight, flush and full-house cases rely on the
		// top scores their checks stored.
		int jokbo = (int)(jokboScore>>16) & 0xff;
		switch (jokbo)
		{
		case 0:	//nothing
			SetHitTop(GetTopCardScore(saveCards, cardsEntry));
			break;
		case 1:		//one pair
		case 3:		//three
		case 7:		//four
			SetHitPair(GetCardNum(selCards[0]));
			break;
		case 2:		//two pair
			SetHitPair(GetCardNum(selCards[0]));
			SetHitPair(GetCardNum(selCards[2]));
			break;
		case 4:		//straight
		case 8:		//straight flush
		case 9:		//royal flush
			SetHitStraight();
			break;
		case 5:		//flush
			SetHitFlush();
			break;
		case 6:		//full house
			SetFullHouse();
			break;
		}
	}

	
	void SortCardsTop(uint[] cFrame, int entry)
	{
		for (int i=0;i<entry;i++)
		{
			for (int j=0;j<entry-1;j++)
			{
				uint card1 = (cFrame[j]-1) % 13;
				uint card2 = (cFrame[j+1]-1) % 13;
				if (card2 < card1)
				{
					uint swap = cFrame[j];
					cFrame[j] = cFrame[j+1];
					cFrame[j+1] = swap;
				}
			}
		}
		
		// A five-card run from ace to ten is reordered so the ace goes last: A,10,J,Q,K becomes
		// 10,J,Q,K,A.
		if (entry == 5)
		{
			uint card1 = (cFrame[0]-1) % 13;
			uint card2 = (cFrame[1]-1) % 13;
			if (card1 == 0 && card2 == 9) 
			{
				uint swap = cFrame[0];
				for (int j=0;j<entry-1;j++)
				{
					cFrame[j] = cFrame[j+1];
				}
				cFrame[entry-1] = swap;
			}
		}
	}
	void SortCardsPattern(uint[] cFrame, int entry)
	{
		for (int i=0;i<entry;i++)
		{
			for (int j=0;j<entry-1;j++)
			{
				uint pat1 = (cFrame[j]-1) / 13;
				uint pat2 = (cFrame[j+1]-1) / 13;
				if (pat2 < pat1)
				{
					uint swap = cFrame[j];
					cFrame[j] = cFrame[j+1];
					cFrame[j+1] = swap;
				}
			}
		}
	}
	
	public uint[] SortCardsDragon(uint[] cFrame, int entry)
	{
		// Ranks come from index % 13, where 0 stands for the king (13) and 1 for the ace (14);
		// other values already equal the score. The hand, at most 13 cards, is sorted in place
		// from high to low, and the same array is returned.
		uint[] cardNum = new uint[13];
		for (int i=0;i<entry;i++)
		{
			cardNum[i] = cFrame[i] % 13;
			if (cardNum[i] == 0)  cardNum[i] = 13;
			if (cardNum[i] == 1)  cardNum[i] = 14;
		}
		for (int i=0;i<entry;i++)
		{
			for (int j=0;j<entry-1;j++)
			{
				if (cardNum[j] < cardNum[j+1])
				{
					uint swap = cardNum[j];
					cardNum[j] = cardNum[j+1];
					cardNum[j+1] = swap;
					
					swap = cFrame[j];
					cFrame[j] = cFrame[j+1];
					cFrame[j+1] = swap;
				}
			}
		}
		return cFrame;
	}
	
	uint GetTopLowerCardScore(uint[] cards, int entry, uint cmpLower, bool bPat)
	{
		// Returns the highest score strictly below cmpLower, as score << 8. When bPat is set, the
		// suit of the first card with that score goes in the low bits. Returns 0 when no card
		// qualifies.
		uint topScore = 0;
		uint topPat = 0;
		for (int i=0;i<entry;i++)
		{
			uint cardScore = GetCardScore(cards[i]);
			if (cardScore >= cmpLower) continue;
			if (topScore < cardScore)
			{
				topScore = cardScore;
				if (bPat)
					topPat = GetPattern(cards[i]);
			}
		}
		return (topScore<<8 | topPat);
	}
	public bool isBigAforTopCard(uint[] cardA, uint[] cardB)
	{
		uint TopScoreA = GetTopLowerCardScore(cardA, cardA.Length, 15, false);
		uint TopScoreB = GetTopLowerCardScore(cardB, cardB.Length, 15, false);

		if (TopScoreA != TopScoreB)
		{
			if (TopScoreA > TopScoreB) return true;
			else return false;
		}

		// The second and third steps compare the next lower distinct scores, and the third also
		// compares the suit of each hand's first card with that score. For example, K,9,5 beats
		// K,9,4 at the third step. A full tie returns false.
		TopScoreA = GetTopLowerCardScore(cardA, cardA.Length, (TopScoreA>>8), false);
		TopScoreB = GetTopLowerCardScore(cardB, cardB.Length, (TopScoreB>>8), false);
		
		if (TopScoreA != TopScoreB)
		{
			if (TopScoreA > TopScoreB) return true;
			else return false;
		}

		TopScoreA = GetTopLowerCardScore(cardA, cardA.Length, (TopScoreA>>8), true);
		TopScoreB = GetTopLowerCardScore(cardB, cardB.Length, (TopScoreB>>8), true);
		
		if (TopScoreA > TopScoreB) return true;
		else return false;
	}
	public bool isBigAforNumAndType(uint[] cardA, uint[] cardB)
	{
		uint scoreA = 0;
		uint scoreB = 0;
		uint cPatA = 0;
		uint cPatB = 0;

		// Expects both hands sorted the same way, for example by SortCardsDragon, and cardA at
		// least as long as cardB. Ranks decide position by position, then suits decide, with the
		// higher suit index winning. A full tie gives false.
		for (int i=0;i<cardB.Length;i++)
		{
			scoreA = cardA[i] % 13;
			scoreB = cardB[i] % 13;
			
			if (scoreA == 0) scoreA = 13;
			if (scoreB == 0) scoreB = 13;
			
			if (scoreA == 1) scoreA = 14;
			if (scoreB == 1) scoreB = 14;
			if (scoreA > scoreB) return true;
			if (scoreA < scoreB) return false;
		}
		for (int i=0;i<cardB.Length;i++)
		{
			cPatA = (cardA[i] -1) / 13;
			cPatB = (cardB[i] -1) / 13;
			if (cPatA > cPatB) return true;
			if (cPatA < cPatB) return false;
		}
		return false;
	}

	public int GetTopCardScore(uint[] cards, int entry)
	{
		int topScore = 0;
		for (int i=0;i<entry;i++)
		{
			int cScore = (int)GetCardScore(cards[i]);
			if (topScore < cScore) 
				topScore = cScore;
		}
		return topScore;
	}
	uint GetTopPatScoreFromSave()
	{
		uint topScore = 0, topPat = 0;
		for (int i=0;i<cardsEntry;i++)
		{
			uint cScore = GetCardScore(saveCards[i]);
			
			if (topScore < cScore)
			{
				topScore = cScore;
			}
		}
		// The suit part stays 0, so a high-card score carries only the top score in bits 8-15.
		return (topScore<<8 | topPat);
	}
	uint CalcJokboScore()
	{
		uint score = 0;
		
		// Types are tried from the strongest down, and each check runs only while nothing has
		// scored yet. The winning type goes in bits 16-23 above that check's score. CheckTriple
		// runs before CheckOnePair, which keeps checkTripleTopScore current: 0 when there is no
		// triple.
		if (score == 0)
		{
			score = CheckRoyalSFlush();
			if (score > 0) 
				score |= 9 << 16;
		}
		if (score == 0)
		{
			score = CheckStraightFlush();
			if (score > 0) 
				score |= 8 << 16;
		}
		if (score == 0)
		{
			score = CheckFourCards();
			if (score > 0) 
				score |= 7 << 16;
		}
		if (score == 0)
		{
			score = CheckFullHouse();
			if (score > 0) 
				score |= 6 << 16;
		}
		if (score == 0)
		{
			score = CheckFlush();
			if (score > 0) 
				score |= 5 << 16;
		}
		if (score == 0)
		{
			score = CheckStraight();
			if (score > 0) 
				score |= 4 << 16;
		}
		if (score == 0)
		{
			score = CheckTriple();
			if (score > 0) 
				score |= 3 << 16;
		}
		if (score == 0)
		{
			if (GetEntryOfOnePairs() >= 2)
			{
				score = CheckTwoPair();
				if (score > 0) 
					score |= 2 << 16;
			}
		}
		if (score == 0)
		{
			if (GetEntryOfOnePairs() == 1)
			{
				score = CheckOnePair();
				if (score > 0) 
					score |= 1 << 16;
			}
		}
		if (score == 0)
		{
			score = GetTopPatScoreFromSave();
		}

		// Flags the cards of the found hand in hitCards, for isHitCard and GetHitCardsInfo to
		// read.
		AutoSetHitCards(score);

		return score;
	}
	public void CardSorting(uint[] cards)
	{
		uint value1 = 0;
		uint value2 = 0;
		uint swap;
		// Sorts in place from high to low by raw index, with each ace raised by 13. Suit order
		// therefore dominates, and within a suit the ace comes before the king: index 1 (value 14)
		// sorts above 13 but below 15.
		for(int i=0;i<cards.Length-1;i++)
		{
			for(int j=i+1; j<cards.Length; j++)
			{
				value1 = (cards[i] % 13 == 1) ? cards[i] + 13 : cards[i];
				value2 = (cards[j] % 13 == 1) ? cards[j] + 13 : cards[j];
				if (value1 < value2)
				{
					swap = cards[i];
					cards[i] = cards[j];
					cards[j] = swap;
				}
			}
		}
	}
	

	public uint GetJokboScore(uint[] cards, int entry)
	{
		// At most 13 cards fit, and the hand's hit flags are cleared before scoring.
		for (int i=0;i<entry;i++)
		{
			saveCards[i] = cards[i];
			hitCards[i] = 0;
		}
		
		cardsEntry = entry;
		MappingToCounter();
		
		return CalcJokboScore();
	}
	public bool isHitCard(int pos)
	{
		if (pos >= cardsEntry) return false;
		if (hitCards[pos] > 0) 
			return true;
		else return false;
	}
	public int GetHitCardsInfo(uint[] cFrame)
	{
		// Hit cards fill cFrame from the front in hand order and are then sorted by SortCardsTop;
		// the other cards fill it from the back. For example, five cards with hits at 1 and 3 give
		// c1,c3 (sorted), then c4, c2, c0.
		int fPos = 0;
		int bPos = cardsEntry-1;
		int entry = 0;
		
		for(int i=0; i<cardsEntry; i++)
		{
			if (isHitCard(i))
			{
				cFrame[fPos] = saveCards[i];
				fPos++;
				entry++;
			}
			else
			{
				cFrame[bPos] = saveCards[i];
				bPos--;
			}
		}
		
		if (entry > 0)
			SortCardsTop(cFrame, entry);
		
		return entry;
	}
	
	
	
	
	void CardSetup(uint[] cards, int sPos, int entry)
	{
		for (int i=0;i<entry;i++)
		{
			saveCards[i] = cards[sPos+i];
			hitCards[i] = 0;
		}
		cardsEntry = entry;
		MappingToCounter();
	}
    public uint GetSPJokboScore(uint[] cards, int entry)
    {
		uint spScore = 0;
		uint[] savePair = new uint[3];
		bool[] bSick = new bool[13];
		
		// Reads the first 13 cards whatever entry says. All 13 ranks in one suit score 13, all 13
		// ranks in mixed suits score 1, and anything else scores 0. A nonzero score marks every
		// card as hit.
		CardSetup(cards, 0, 13);
		int stepNum = GetEntryStepNum();
		int dubleNum = GetEntryMaxPat();
        if (stepNum == 13 && dubleNum == 13)
        {
			spScore = 13;
			SetHitAll();
			return spScore;
        }
		CardSetup(cards, 0, 13);
		stepNum = GetEntryStepNum();
        if (stepNum == 13)
        {
			spScore = 1;
			SetHitAll();
			return spScore;
        }
		return spScore;
    }


};
