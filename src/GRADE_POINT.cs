using UnityEngine;

/// <summary>
/// Hand ranks ordered from weakest to strongest by value, so ranks compare as numbers.
/// </summary>
public enum GRADE_POINT
{

    _TOP = 0,				//0. top
    _ONEPAIR,				//1. one pair
    _TWOPAIR,				//2. two pairs
    _TRIPLE,				//3. triple
    _STRAIGHT,				//4. straight 
    _STRAIGHT_RD,			//5. back straight
    _STRAIGHT_MT,			//6. mountun
    _FLUSH,
    _FULLHOUSE,
    _POKER,
    _NORMAL_SF,			    //10. straight flush
    _ROUND_SF, 			    //11. passing straight flush
    _ROYAL_SF,
    /// <summary>
    /// The special hands follow every regular rank and therefore compare above them.
    /// </summary>
    _SPECIAL_PAIR6,
    _SPECIAL_ST3,
    _SPECIAL_FLUSH3,
    _SPECIAL_ST13,
    _SPECIAL_ST_FL13,
}
