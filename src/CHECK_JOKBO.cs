/*
 * Ranks a hand of cards into a GRADE_POINT and records which cards make that grade. Card codes
 * 1..52 are decoded into rank and suit, _classifyCards files the cards into shared suit and rank
 * buckets, and a fixed ladder of checks, from the thirteen-card straight down to high card, reads
 * those buckets and stops at the first check that returns more than _TOP. Each check appends its
 * winning cards to m_lResultCard, which the caller reads after the call and which the next
 * evaluation clears, so one instance evaluates one hand at a time. isBigAforNumAndType compares
 * two hands by the cards each evaluation leaves in that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CHECK_JOKBO
{
	/// <summary>
	/// Suit indexes for m_lCoType: a card's nTYPE minus one gives its value here, so decoded suits
	/// 1..4 map to T_DIA..T_SPADE. T_COUNT is the number of suit buckets.
	/// </summary>
	public enum CARD_TYPE
	{
		T_DIA = 0,
		T_CLOVER = 1,
		T_HEART = 2,
		T_SPADE = 3,
		T_COUNT = 4,
		T_NULL = 5
	}

	/// <summary>
	/// Rank indexes for m_lCoNumber: a card's nNUM minus one, so the ace is 0 and the king is 12.
	/// _getSameNO and _countSameNO add one back before comparing with nNUM. NO_ACE_VALUE equals the
	/// 14 that aces get as nNUM_T.
	/// </summary>
	public enum CARD_NUMBER
	{
		NO_A = 0,
		NO_2 = 1,
		NO_3 = 2,
		NO_4 = 3,
		NO_5 = 4,
		NO_6 = 5,
		NO_7 = 6,
		NO_8 = 7,
		NO_9 = 8,
		NO_10 = 9,
		NO_J = 10,
		NO_Q = 11,
		NO_K = 12,
		NO_COUNT = 13,
		NO_ACE_VALUE = 14,
		NO_NULL = 15
	}

	/// <summary>
	/// Cards that make the grade found by the last evaluation, strongest group first. Checks only
	/// append to it, so the ladder clears it between checks, and _clearVariables empties it at the
	/// start of each evaluation.
	/// </summary>
	public List<CARDDATA> m_lResultCard = new List<CARDDATA>();

	/// <summary>
	/// Suit buckets indexed by nTYPE-1. After classification each is sorted by ascending nNUM, so
	/// an ace sits first and the highest other card last.
	/// </summary>
	public List<CARDDATA>[] m_lCoType = new List<CARDDATA>[4];

	/// <summary>
	/// Rank buckets indexed by nNUM-1. Each is sorted by ascending suit, so index 0 holds the
	/// lowest suit of that rank.
	/// </summary>
	public List<CARDDATA>[] m_lCoNumber = new List<CARDDATA>[13];

	/// <summary>
	/// Allocates every bucket once, so classification only clears and refills them and no check
	/// ever meets a null list.
	/// </summary>
	public CHECK_JOKBO()
	{
		for (int i = 0; i < 4; i++)
		{
			m_lCoType[i] = new List<CARDDATA>();
		}
		for (int j = 0; j < 13; j++)
		{
			m_lCoNumber[j] = new List<CARDDATA>();
		}
	}

	/// <summary>
	/// Decodes card codes and returns the grade as a number. A code v becomes rank (v-1)%13+1 and
	/// suit (v-1)/13+1; for example, 27 gives rank 1, an ace, of suit 3. The cards found stay in
	/// m_lResultCard.
	/// </summary>
	public uint Get_SusunJokboGrade(uint[] CardA)
	{
		List<CARDDATA> cards = new List<CARDDATA>();
		for (int i = 0; i < CardA.Length; i++)
		{
			CARDDATA card = new CARDDATA();
			card.nNUM = (int)((CardA[i] - 1) % 13) + 1;
			card.nTYPE = (int)((CardA[i] - 1) / 13) + 1;
			cards.Add(card);
		}
		return (uint)_check_normal(cards);
	}

	/// <summary>
	/// Returns true when hand A beats hand B by the cards each evaluation keeps, without comparing
	/// the two grades themselves. Both hands go through _check_normal, and their kept cards are
	/// compared position by position on nNUM_T, with the first difference deciding. Only if every
	/// shared position ties are they compared on suit the same way. Only positions present in both
	/// lists count, and a full tie returns false.
	/// </summary>
	public bool isBigAforNumAndType(uint[] CardA, uint[] CardB)
	{
		List<CARDDATA> cardsA = new List<CARDDATA>();
		List<CARDDATA> cardsB = new List<CARDDATA>();
		for (int i = 0; i < CardA.Length; i++)
		{
			CARDDATA card = new CARDDATA();
			card.nNUM = (int)((CardA[i] - 1) % 13) + 1;
			card.nTYPE = (int)((CardA[i] - 1) / 13) + 1;
			cardsA.Add(card);
		}
		for (int j = 0; j < CardB.Length; j++)
		{
			CARDDATA card = new CARDDATA();
			card.nNUM = (int)((CardB[j] - 1) % 13) + 1;
			card.nTYPE = (int)((CardB[j] - 1) / 13) + 1;
			cardsB.Add(card);
		}
		List<CARDDATA> keptA = new List<CARDDATA>();
		List<CARDDATA> keptB = new List<CARDDATA>();
		_check_normal(cardsA);
		// Evaluating hand B clears m_lResultCard, so A's kept cards are snapshotted first.
		for (int k = 0; k < m_lResultCard.Count; k++)
		{
			CARDDATA copy = new CARDDATA();
			copy.nNUM = m_lResultCard[k].nNUM;
			copy.nTYPE = m_lResultCard[k].nTYPE;
			copy.nNUM_T = m_lResultCard[k].nNUM_T;
			keptA.Add(copy);
		}
		_check_normal(cardsB);
		for (int l = 0; l < m_lResultCard.Count; l++)
		{
			CARDDATA copy = new CARDDATA();
			copy.nNUM = m_lResultCard[l].nNUM;
			copy.nTYPE = m_lResultCard[l].nTYPE;
			copy.nNUM_T = m_lResultCard[l].nNUM_T;
			keptB.Add(copy);
		}
		// Example: kept A has nNUM_T 9,9,14,12,4 and kept B has 9,9,13,11,5. Position 2 gives 14 >
		// 13, so A wins without later cards being looked at.
		for (int m = 0; m < keptA.Count; m++)
		{
			if (keptB.Count > m)
			{
				if (keptA[m].nNUM_T > keptB[m].nNUM_T)
				{
					return true;
				}
				if (keptA[m].nNUM_T < keptB[m].nNUM_T)
				{
					return false;
				}
			}
		}
		// Reached only when every shared position has equal nNUM_T. A higher nTYPE at the first
		// differing position wins.
		for (int n = 0; n < keptA.Count; n++)
		{
			if (keptB.Count > n)
			{
				if (keptA[n].nTYPE > keptB[n].nTYPE)
				{
					return true;
				}
				if (keptA[n].nTYPE < keptB[n].nTYPE)
				{
					return false;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Runs the same ladder as _check_normal from the strongest grade down and returns the first
	/// grade above _TOP. Unlike _check_normal, it leaves only the cards that make the grade, with
	/// no kickers. For a hand with no pair, _checkTop leaves the single highest card and the result
	/// is _TOP.
	/// </summary>
	public GRADE_POINT getGrade(List<CARDDATA> cards)
	{
		GRADE_POINT grade = GRADE_POINT._TOP;
		int count = cards.Count;
		_classifyCards(cards);
		if (m_lResultCard.Count > 0)
		{
			m_lResultCard.Clear();
		}
		grade = _check13straight(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkStraightFlush(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		// A failed _checkStraightFlush can leave the flush cards it collected, and a failed
		// _checkFullHouse or _checkTwoPair leaves its triple or first pair, so the list is cleared
		// before each lower check.
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkPoker(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkFullHouse(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkFlush(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkStraight(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkTripple(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkTwoPair(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkOnePair(false);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkTop();
		return grade;
	}

	/// <summary>
	/// Checks only for the thirteen-card straight; any other hand returns _TOP with m_lResultCard
	/// empty.
	/// </summary>
	private GRADE_POINT _check_special(List<CARDDATA> cards)
	{
		GRADE_POINT grade = GRADE_POINT._TOP;
		int count = cards.Count;
		_classifyCards(cards);
		if (m_lResultCard.Count > 0)
		{
			m_lResultCard.Clear();
		}
		grade = _check13straight(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		return GRADE_POINT._TOP;
	}

	/// <summary>
	/// Grades the hand like getGrade, but for two pair, one pair and high card it then fills
	/// m_lResultCard with the rest of the hand as kickers. The kickers come from _sort_num, which
	/// reorders the caller's list by descending nNUM_T, ties going to the higher suit. A card is
	/// skipped if a card of the same rank and suit is already kept. Higher grades keep only their
	/// made cards.
	/// </summary>
	public GRADE_POINT _check_normal(List<CARDDATA> cards)
	{
		GRADE_POINT grade = GRADE_POINT._TOP;
		int count = cards.Count;
		_classifyCards(cards);
		if (m_lResultCard.Count > 0)
		{
			m_lResultCard.Clear();
		}
		grade = _check13straight(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkStraightFlush(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkPoker(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkFullHouse(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkFlush(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkStraight(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkTripple(count);
		if (grade > GRADE_POINT._TOP)
		{
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkTwoPair(count);
		if (grade > GRADE_POINT._TOP)
		{
			// Kickers follow both pairs, highest first; with five cards this adds the one unpaired
			// card.
			_sort_num(cards);
			int i;
			for (i = 0; i < cards.Count; i++)
			{
				bool alreadyKept = false;
				int j;
				for (j = 0; j < m_lResultCard.Count; j++)
				{
					if (cards[i].nNUM == m_lResultCard[j].nNUM && cards[i].nTYPE == m_lResultCard[j].nTYPE)
					{
						alreadyKept = true;
						break;
					}
				}
				if (!alreadyKept)
				{
					m_lResultCard.Add(cards[i]);
				}
			}
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		grade = _checkOnePair(false);
		if (grade > GRADE_POINT._TOP)
		{
			// Example: 9 of suit 1, 9 of suit 3, ace of suit 2, 4 of suit 1, queen of suit 4. The
			// pair adds 9/3 then 9/1, and sorting gives ace, queen, 9/3, 9/1, 4, so the kept list
			// ends 9/3, 9/1, ace, queen, 4.
			_sort_num(cards);
			int k;
			for (k = 0; k < cards.Count; k++)
			{
				bool alreadyKept = false;
				int l;
				for (l = 0; l < m_lResultCard.Count; l++)
				{
					if (cards[k].nNUM == m_lResultCard[l].nNUM && cards[k].nTYPE == m_lResultCard[l].nTYPE)
					{
						alreadyKept = true;
						break;
					}
				}
				if (!alreadyKept)
				{
					m_lResultCard.Add(cards[k]);
				}
			}
			return grade;
		}
		if (m_lResultCard.Count != 0)
		{
			m_lResultCard.Clear();
		}
		// With no pairs each rank appears once, so after _checkTop keeps the highest card the loop
		// appends the others in descending order, ace first.
		grade = _checkTop();
		_sort_num(cards);
		int m;
		for (m = 0; m < cards.Count; m++)
		{
			bool alreadyKept = false;
			int n;
			for (n = 0; n < m_lResultCard.Count; n++)
			{
				if (cards[m].nNUM == m_lResultCard[n].nNUM && cards[m].nTYPE == m_lResultCard[n].nTYPE)
				{
					alreadyKept = true;
					break;
				}
			}
			if (!alreadyKept)
			{
				m_lResultCard.Add(cards[m]);
			}
		}
		return grade;
	}

	/// <summary>
	/// Returns true when exactly three cards form a run, Q-K-A included. A copy is sorted ascending
	/// by rank, ties putting the higher suit first, and the ranks must then be 1,12,13 or step by
	/// exactly one. For example, 3,4,5 and 1,2,3 pass. 13,1,2 sorts to 1,2,13 and fails, and any
	/// pair fails on a zero step.
	/// </summary>
	private bool _check_card3st(List<CARDDATA> cards)
	{
		// Works on a copy so the caller's card order is left alone.
		List<CARDDATA> sortedCards = new List<CARDDATA>();
		int i;
		for (i = 0; i < cards.Count; i++)
		{
			sortedCards.Add(cards[i]);
		}
		int count = sortedCards.Count;
		if (count != 3)
		{
			return false;
		}
		for (i = 0; i < count - 1; i++)
		{
			CARDDATA lowest = sortedCards[i];
			CARDDATA swap;
			for (int j = i + 1; j < count; j++)
			{
				CARDDATA other = sortedCards[j];
				if (lowest.nNUM > other.nNUM)
				{
					swap = sortedCards[i];
					sortedCards[i] = sortedCards[j];
					sortedCards[j] = swap;
					lowest = sortedCards[i];
				}
				else if (lowest.nNUM == other.nNUM && lowest.nTYPE < other.nTYPE)
				{
					swap = sortedCards[i];
					sortedCards[i] = sortedCards[j];
					sortedCards[j] = swap;
					lowest = sortedCards[i];
				}
			}
		}
		if (sortedCards[0].nNUM == 1 && sortedCards[1].nNUM == 12 && sortedCards[2].nNUM == 13)
		{
			return true;
		}
		if (Mathf.Abs(sortedCards[0].nNUM - sortedCards[1].nNUM) == 1 && Mathf.Abs(sortedCards[1].nNUM - sortedCards[2].nNUM) == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Exchange sort on the key nTYPE*nNUM, ascending. Within a suit bucket the suit factor is
	/// shared, so this orders by rank; within a rank bucket it orders by suit.
	/// </summary>
	private void _sortCards(List<CARDDATA> cards)
	{
		int keyI = 0;
		int keyJ = 0;
		for (int i = 0; i < cards.Count - 1; i++)
		{
			for (int j = i + 1; j < cards.Count; j++)
			{
				keyI = cards[i].nTYPE * cards[i].nNUM;
				keyJ = cards[j].nTYPE * cards[j].nNUM;
				if (keyI > keyJ)
				{
					CARDDATA swap = cards[i];
					cards[i] = cards[j];
					cards[j] = swap;
				}
			}
		}
	}

	/// <summary>
	/// Sorts the list in place by descending nNUM_T, ties by descending suit. nNUM_T is set first,
	/// with the ace as 14, so the ace ranks above the king. The list is the caller's own, so its
	/// order changes.
	/// </summary>
	private void _sort_num(List<CARDDATA> cards)
	{
		for (int i = 0; i < cards.Count; i++)
		{
			CARDDATA card = cards[i];
			if (card.nNUM == 1)
			{
				card.nNUM_T = 14;
			}
			else
			{
				card.nNUM_T = card.nNUM;
			}
		}
		int count = cards.Count;
		for (int j = 0; j < count - 1; j++)
		{
			CARDDATA highest = cards[j];
			CARDDATA swap;
			for (int k = j + 1; k < count; k++)
			{
				CARDDATA other = cards[k];
				if (highest.nNUM_T < other.nNUM_T)
				{
					swap = cards[j];
					cards[j] = cards[k];
					cards[k] = swap;
					highest = cards[j];
				}
				else if (highest.nNUM_T == other.nNUM_T && highest.nTYPE < other.nTYPE)
				{
					swap = cards[j];
					cards[j] = cards[k];
					cards[k] = swap;
					highest = cards[j];
				}
			}
		}
	}

	/// <summary>
	/// Empties all buckets and the result, then files each non-null card into its suit and rank
	/// bucket and sorts every non-empty bucket. The buckets hold the caller's card objects, and
	/// nNUM_T is written onto them: 14 for an ace, otherwise nNUM. A card with suit above 4 or rank
	/// above 13 is left out of that bucket.
	/// </summary>
	private void _classifyCards(List<CARDDATA> cards)
	{
		_clearVariables();
		int i;
		for (i = 0; i < cards.Count; i++)
		{
			CARDDATA card = cards[i];
			if (card != null)
			{
				if (card.nNUM == 1)
				{
					card.nNUM_T = 14;
				}
				else
				{
					card.nNUM_T = card.nNUM;
				}
				if (card.nTYPE <= 4)
				{
					m_lCoType[card.nTYPE - 1].Add(card);
				}
				if (card.nNUM <= 13)
				{
					m_lCoNumber[card.nNUM - 1].Add(card);
				}
			}
		}
		for (i = 0; i < 4; i++)
		{
			if (m_lCoType[i].Count > 0)
			{
				_sortCards(m_lCoType[i]);
			}
		}
		for (i = 0; i < 13; i++)
		{
			if (m_lCoNumber[i].Count > 0)
			{
				_sortCards(m_lCoNumber[i]);
			}
		}
	}

	private void _clearVariables()
	{
		for (int i = 0; i < 4; i++)
		{
			if (m_lCoType[i].Count > 0)
			{
				m_lCoType[i].Clear();
			}
		}
		for (int j = 0; j < 13; j++)
		{
			if (m_lCoNumber[j].Count > 0)
			{
				m_lCoNumber[j].Clear();
			}
		}
		if (m_lResultCard.Count > 0)
		{
			m_lResultCard.Clear();
		}
	}

	/// <summary>
	/// Returns the first card in the suit bucket whose nNUM is the enum value plus one, or null
	/// when the suit has no such card.
	/// </summary>
	private CARDDATA _getSameNO(CARD_TYPE type, CARD_NUMBER no)
	{
		for (int i = 0; i < m_lCoType[(int)type].Count; i++)
		{
			if (m_lCoType[(int)type][i].nNUM == (int)(no + 1))
			{
				return m_lCoType[(int)type][i];
			}
		}
		return null;
	}

	/// <summary>
	/// Counts cards in one suit bucket with that rank; callers only test whether the count is above
	/// zero.
	/// </summary>
	private int _countSameNO(CARD_TYPE type, CARD_NUMBER no)
	{
		int count = 0;
		for (int i = 0; i < m_lCoType[(int)type].Count; i++)
		{
			if (m_lCoType[(int)type][i].nNUM == (int)(no + 1))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts cards in one rank bucket whose nTYPE is the suit value plus one.
	/// </summary>
	private int _countSameType(CARD_NUMBER no, CARD_TYPE type)
	{
		int count = 0;
		for (int i = 0; i < m_lCoNumber[(int)no].Count; i++)
		{
			if (m_lCoNumber[(int)no][i].nTYPE == (int)(type + 1))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Always returns _TOP; its work is to add the highest card. That is the lowest-suit ace if
	/// any, otherwise the first non-empty rank from king down to 2. An empty hand adds nothing.
	/// </summary>
	private GRADE_POINT _checkTop()
	{
		GRADE_POINT result = GRADE_POINT._TOP;
		if (m_lCoNumber[0].Count > 0)
		{
			m_lResultCard.Add(m_lCoNumber[0][0]);
		}
		else
		{
			for (int num = 12; num > 0; num--)
			{
				if (m_lCoNumber[num].Count > 0)
				{
					m_lResultCard.Add(m_lCoNumber[num][0]);
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Finds the highest pair, ace first, then king down to 2, and adds its higher-suit card before
	/// the lower one. Normally a rank needs exactly two cards, so a triple is not a pair. With
	/// bFullHouse a rank with two or more cards counts, but a rank whose first two cards are
	/// already kept, the triple just found, is skipped; another triple can then serve as the pair.
	/// </summary>
	private GRADE_POINT _checkOnePair(bool bFullHouse)
	{
		GRADE_POINT result = GRADE_POINT._TOP;
		if (m_lCoNumber[0].Count == 2 || (bFullHouse && m_lCoNumber[0].Count >= 2))
		{
			bool alreadyKept = false;
			if (bFullHouse)
			{
				for (int i = 0; i < m_lResultCard.Count; i++)
				{
					if (m_lResultCard[i] == m_lCoNumber[0][0] || m_lResultCard[i] == m_lCoNumber[0][1])
					{
						alreadyKept = true;
						break;
					}
				}
			}
			if (!alreadyKept)
			{
				result = GRADE_POINT._ONEPAIR;
				m_lResultCard.Add(m_lCoNumber[0][1]);
				m_lResultCard.Add(m_lCoNumber[0][0]);
				return result;
			}
		}
		for (int num = 12; num > 0; num--)
		{
			if (m_lCoNumber[num].Count != 2 && (!bFullHouse || m_lCoNumber[num].Count < 2))
			{
				continue;
			}
			if (bFullHouse)
			{
				bool alreadyKept = false;
				for (int j = 0; j < m_lResultCard.Count; j++)
				{
					if (m_lResultCard[j] == m_lCoNumber[num][0] || m_lResultCard[j] == m_lCoNumber[num][1])
					{
						alreadyKept = true;
						break;
					}
				}
				if (alreadyKept)
				{
					continue;
				}
			}
			result = GRADE_POINT._ONEPAIR;
			m_lResultCard.Add(m_lCoNumber[num][1]);
			m_lResultCard.Add(m_lCoNumber[num][0]);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Pair scan that resumes where the last one stopped. nFrom 13 means start with aces. After a
	/// hit, nFrom becomes the next rank index below the pair, or 12 after a pair of aces. When no
	/// pair is found, nFrom becomes 0, so a later call finds nothing.
	/// </summary>
	private GRADE_POINT _checkOnePair(ref int nFrom)
	{
		GRADE_POINT result = GRADE_POINT._TOP;
		int num;
		if (nFrom == 13)
		{
			if (m_lCoNumber[0].Count == 2)
			{
				result = GRADE_POINT._ONEPAIR;
				m_lResultCard.Add(m_lCoNumber[0][1]);
				m_lResultCard.Add(m_lCoNumber[0][0]);
				nFrom = 12;
				return result;
			}
			for (num = 12; num > 0; num--)
			{
				if (m_lCoNumber[num].Count == 2)
				{
					result = GRADE_POINT._ONEPAIR;
					m_lResultCard.Add(m_lCoNumber[num][1]);
					m_lResultCard.Add(m_lCoNumber[num][0]);
					nFrom = num - 1;
					return result;
				}
			}
		}
		else
		{
			for (num = nFrom; num > 0; num--)
			{
				if (m_lCoNumber[num].Count == 2)
				{
					result = GRADE_POINT._ONEPAIR;
					m_lResultCard.Add(m_lCoNumber[num][1]);
					m_lResultCard.Add(m_lCoNumber[num][0]);
					nFrom = num - 1;
					return result;
				}
			}
		}
		nFrom = 0;
		return result;
	}

	/// <summary>
	/// Two pair needs two calls of the resumable scan; the second starts below the first pair, so
	/// the higher pair is kept first. If only one pair exists, its two cards stay in m_lResultCard
	/// for the caller to clear.
	/// </summary>
	private GRADE_POINT _checkTwoPair(int nCount)
	{
		if (nCount < 4)
		{
			return GRADE_POINT._TOP;
		}
		int nFrom = 13;
		if (_checkOnePair(ref nFrom) > GRADE_POINT._TOP && _checkOnePair(ref nFrom) > GRADE_POINT._TOP)
		{
			return GRADE_POINT._TWOPAIR;
		}
		return GRADE_POINT._TOP;
	}

	/// <summary>
	/// Looks for a rank with exactly three cards, aces first, and adds them in ascending suit
	/// order. A rank with four cards is not a triple.
	/// </summary>
	private GRADE_POINT _checkTripple(int nCount)
	{
		if (nCount < 3)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		if (m_lCoNumber[0].Count == 3)
		{
			result = GRADE_POINT._TRIPLE;
			m_lResultCard.Add(m_lCoNumber[0][0]);
			m_lResultCard.Add(m_lCoNumber[0][1]);
			m_lResultCard.Add(m_lCoNumber[0][2]);
			return result;
		}
		for (int num = 12; num > 0; num--)
		{
			if (m_lCoNumber[num].Count == 3)
			{
				result = GRADE_POINT._TRIPLE;
				m_lResultCard.Add(m_lCoNumber[num][0]);
				m_lResultCard.Add(m_lCoNumber[num][1]);
				m_lResultCard.Add(m_lCoNumber[num][2]);
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// The ace-high run A,K,Q,J,10 returns _STRAIGHT_MT. Otherwise the loop tries runs from K-high
	/// down to 5-high; at num 4 the run covers indexes 4..0, so A,2,3,4,5 counts as a plain
	/// straight with the ace last. The lowest-suit card of each rank is used, so pairs inside the
	/// run do not block it.
	/// </summary>
	private GRADE_POINT _checkStraight(int nCount)
	{
		if (nCount < 5)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		if (m_lCoNumber[0].Count != 0 && m_lCoNumber[12].Count != 0 && m_lCoNumber[11].Count != 0 && m_lCoNumber[10].Count != 0 && m_lCoNumber[9].Count != 0)
		{
			result = GRADE_POINT._STRAIGHT_MT;
			m_lResultCard.Add(m_lCoNumber[0][0]);
			m_lResultCard.Add(m_lCoNumber[12][0]);
			m_lResultCard.Add(m_lCoNumber[11][0]);
			m_lResultCard.Add(m_lCoNumber[10][0]);
			m_lResultCard.Add(m_lCoNumber[9][0]);
			return result;
		}
		for (int num = 12; num >= 4; num--)
		{
			if (m_lCoNumber[num].Count != 0 && m_lCoNumber[num - 1].Count != 0 && m_lCoNumber[num - 2].Count != 0 && m_lCoNumber[num - 3].Count != 0 && m_lCoNumber[num - 4].Count != 0)
			{
				result = GRADE_POINT._STRAIGHT;
				m_lResultCard.Add(m_lCoNumber[num][0]);
				m_lResultCard.Add(m_lCoNumber[num - 1][0]);
				m_lResultCard.Add(m_lCoNumber[num - 2][0]);
				m_lResultCard.Add(m_lCoNumber[num - 3][0]);
				m_lResultCard.Add(m_lCoNumber[num - 4][0]);
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Picks one suit with five or more cards. A suit holding an ace takes the choice outright, so
	/// with several such suits the last one wins. Otherwise the suit with the higher top card wins,
	/// ties keeping the earlier suit; only top cards are compared.
	/// </summary>
	private GRADE_POINT _checkFlush(int nCount)
	{
		if (nCount < 5)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		CARDDATA biggestFlushCard = null;
		for (int i = 0; i < 4; i++)
		{
			if (m_lCoType[i].Count >= 5)
			{
				CARDDATA flushCard = _getSameNO((CARD_TYPE)i, CARD_NUMBER.NO_A);
				if (flushCard != null)
				{
					biggestFlushCard = flushCard;
				}
				else
				{
					flushCard = m_lCoType[i][m_lCoType[i].Count - 1];
					if (biggestFlushCard == null)
					{
						biggestFlushCard = flushCard;
					}
					else if (biggestFlushCard.nNUM_T < flushCard.nNUM_T)
					{
						biggestFlushCard = flushCard;
					}
				}
			}
		}
		if (biggestFlushCard != null)
		{
			int suit = biggestFlushCard.nTYPE - 1;
			if (m_lCoType[suit].Count >= 5)
			{
				// The ace sits at index 0 of the ascending bucket, so with five or more cards the
				// last four never include it. Example: suit cards A,3,7,9,J,K give A,K,J,9,7.
				CARDDATA ace = _getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_A);
				if (ace != null)
				{
					result = GRADE_POINT._FLUSH;
					m_lResultCard.Add(ace);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 1]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 2]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 3]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 4]);
				}
				else
				{
					result = GRADE_POINT._FLUSH;
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 1]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 2]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 3]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 4]);
					m_lResultCard.Add(m_lCoType[suit][m_lCoType[suit].Count - 5]);
				}
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Needs a triple and then a different pair, which is added after it. If the triple exists
	/// without a pair, its three cards remain in m_lResultCard and the caller clears them.
	/// </summary>
	private GRADE_POINT _checkFullHouse(int nCount)
	{
		if (nCount < 5)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		if (_checkTripple(nCount) > GRADE_POINT._TOP && _checkOnePair(true) > GRADE_POINT._TOP)
		{
			result = GRADE_POINT._FULLHOUSE;
			return result;
		}
		return result;
	}

	/// <summary>
	/// Four of a kind: aces first, then king down to 2, adding the four cards in ascending suit
	/// order.
	/// </summary>
	private GRADE_POINT _checkPoker(int nCount)
	{
		if (nCount < 4)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		if (m_lCoNumber[0].Count == 4)
		{
			result = GRADE_POINT._POKER;
			m_lResultCard.Add(m_lCoNumber[0][0]);
			m_lResultCard.Add(m_lCoNumber[0][1]);
			m_lResultCard.Add(m_lCoNumber[0][2]);
			m_lResultCard.Add(m_lCoNumber[0][3]);
			return result;
		}
		for (int num = 12; num > 0; num--)
		{
			if (m_lCoNumber[num].Count == 4)
			{
				result = GRADE_POINT._POKER;
				m_lResultCard.Add(m_lCoNumber[num][0]);
				m_lResultCard.Add(m_lCoNumber[num][1]);
				m_lResultCard.Add(m_lCoNumber[num][2]);
				m_lResultCard.Add(m_lCoNumber[num][3]);
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// _checkFlush acts as a gate: it proves some suit has five cards, but it also adds its flush
	/// cards to m_lResultCard, so the list is cleared before the straight-flush cards are added.
	/// Among suits with five or more cards, the best run top card is chosen by nNUM_T. That suit is
	/// then scanned again for the royal run and otherwise for its highest run. With a flush but no
	/// run, the result stays _TOP.
	/// </summary>
	private GRADE_POINT _checkStraightFlush(int nCount)
	{
		if (nCount < 5)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		if (_checkFlush(nCount) > GRADE_POINT._TOP)
		{
			CARDDATA biggestStFlushCard = null;
			for (int i = 0; i < 4; i++)
			{
				if (m_lCoType[i].Count >= 5)
				{
					// The royal run seeds the best card with the ace. The loop below cannot
					// replace it, because no K..5 top card has nNUM_T above 14.
					if (_countSameNO((CARD_TYPE)i, CARD_NUMBER.NO_A) > 0 && _countSameNO((CARD_TYPE)i, CARD_NUMBER.NO_K) > 0 && _countSameNO((CARD_TYPE)i, CARD_NUMBER.NO_Q) > 0 && _countSameNO((CARD_TYPE)i, CARD_NUMBER.NO_J) > 0 && _countSameNO((CARD_TYPE)i, CARD_NUMBER.NO_10) > 0)
					{
						biggestStFlushCard = _getSameNO((CARD_TYPE)i, CARD_NUMBER.NO_A);
					}
					// j runs from K-high down to 5-high, where index 0 is the ace. Only a strictly
					// higher nNUM_T replaces the choice, so ties keep the earlier suit.
					for (int j = 12; j >= 4; j--)
					{
						if (_countSameNO((CARD_TYPE)i, (CARD_NUMBER)j) > 0 && _countSameNO((CARD_TYPE)i, (CARD_NUMBER)(j - 1)) > 0 && _countSameNO((CARD_TYPE)i, (CARD_NUMBER)(j - 2)) > 0 && _countSameNO((CARD_TYPE)i, (CARD_NUMBER)(j - 3)) > 0 && _countSameNO((CARD_TYPE)i, (CARD_NUMBER)(j - 4)) > 0)
						{
							CARDDATA topCard = _getSameNO((CARD_TYPE)i, (CARD_NUMBER)j);
							if (biggestStFlushCard == null)
							{
								biggestStFlushCard = topCard;
							}
							else if (biggestStFlushCard.nNUM_T < topCard.nNUM_T)
							{
								biggestStFlushCard = topCard;
							}
						}
					}
				}
			}
			if (biggestStFlushCard != null)
			{
				int suit = biggestStFlushCard.nTYPE - 1;
				if (m_lCoType[suit].Count >= 5)
				{
					if (_countSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_A) > 0 && _countSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_K) > 0 && _countSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_Q) > 0 && _countSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_J) > 0 && _countSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_10) > 0)
					{
						result = GRADE_POINT._ROYAL_SF;
						if (m_lResultCard.Count > 0)
						{
							m_lResultCard.Clear();
						}
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_A));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_K));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_Q));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_J));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, CARD_NUMBER.NO_10));
						return result;
					}
					for (int topNum = 12; topNum >= 4; topNum--)
					{
						if (_countSameNO((CARD_TYPE)suit, (CARD_NUMBER)topNum) <= 0 || _countSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 1)) <= 0 || _countSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 2)) <= 0 || _countSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 3)) <= 0 || _countSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 4)) <= 0)
						{
							continue;
						}
						result = GRADE_POINT._NORMAL_SF;
						if (m_lResultCard.Count > 0)
						{
							m_lResultCard.Clear();
						}
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, (CARD_NUMBER)topNum));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 1)));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 2)));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 3)));
						m_lResultCard.Add(_getSameNO((CARD_TYPE)suit, (CARD_NUMBER)(topNum - 4)));
						return result;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Needs at least 13 cards with every rank present. It returns _SPECIAL_ST_FL13 when all cards
	/// are in one suit, otherwise _SPECIAL_ST13. It keeps the lowest-suit card of each rank, ace
	/// first, then king down to 2.
	/// </summary>
	private GRADE_POINT _check13straight(int nCount)
	{
		if (nCount < 13)
		{
			return GRADE_POINT._TOP;
		}
		GRADE_POINT result = GRADE_POINT._TOP;
		int suitCount = 0;
		for (int i = 0; i < 13; i++)
		{
			if (m_lCoNumber[i].Count == 0)
			{
				return result;
			}
		}
		for (int j = 0; j < 4; j++)
		{
			if (m_lCoType[j].Count > 0)
			{
				suitCount++;
			}
		}
		result = GRADE_POINT._SPECIAL_ST13;
		if (suitCount == 1)
		{
			result = GRADE_POINT._SPECIAL_ST_FL13;
		}
		m_lResultCard.Add(m_lCoNumber[0][0]);
		for (int num = 12; num > 0; num--)
		{
			m_lResultCard.Add(m_lCoNumber[num][0]);
		}
		return result;
	}
}
