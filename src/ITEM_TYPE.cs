using UnityEngine;

/// <summary>
/// Item codes sent with fixed numbers; zero means no item.
/// </summary>
public enum ITEM_TYPE
{
	NULL	    = 0,		// 아이템 아님	
	SECRET	    = 1,		// 보너스 카드
	ANTIX2	    = 2,		// 판돈 두배 방지
	REFILLTIME	= 3,		// 시간 리필
	RESETWIN	= 4,		// 승수 리셋
	ANTIX3		= 5,		// 월드 방에서 판돈 3배 방지
	ANTIX5		= 6,		// 월드 방에서 판돈 5배 방지
	SUPERROOM		= 7,	// 월드 방에서 만원방으로 이동
	KICKOUT		= 8,		// 킥아웃
	GOLD_BOX    = 9,        // 황금상자
	EXCHANGE = 10,          // 교환권
	IPBLOCK  = 11,          // IP 차단
	/// <summary>
	/// One above the last item code, so 12.
	/// </summary>
	MAX				    
}
