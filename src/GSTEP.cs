using UnityEngine;

/// <summary>
/// Table game steps; the numbers in the comments match the values, so keep them in order.
/// </summary>
public enum GSTEP
{
	IS_STOP,			    //0. 게임 정지
	IS_DIVIDE, 		        //1. 패 분해 (한방에 달려감)
	IS_MAKE_WAIT,		    //2. 패 만들기 (딜링) 서버 패킷 대기
	IS_MAKE, 			    //3. 패 만들기
	IS_CARDINFO,		    //4. 카드정보 리스트 들어옴
	IS_CARDINFO_WAIT, 	    //5. 카드정보 리스트 들어옴 (추후 수정)
	IS_RESULT_WAIT, 	    //6. 확정결과 대기 (특수 유무 ,한방에 달려감)
	IS_SPECIAL,			    //7. 특수 족보 먼저 출력하기(특수 동글뱅이가 도는 경우. 섯다 2번 쓰던터라.. 아직 보류)
	IS_SPECIAL_WAIT,	    //8. 한방에 다 달려와도 특수 동글뱅이..
	IS_RESULT1,		        //9. 족보 1번 카드 뒤집기 (한숨에 달리가 아니라)
	IS_RESULT2_WAIT,	    //10. 족보 2 대기.
	IS_RESULT2,		        //11. 족보 2번 카드 뒤집기
	IS_RESULT3_WAIT,	    //12. 족보 3번 대기
	IS_RESULT3,		        //13. 족보 3번 카드 뒤집기
	IS_RESULT_TOTAL_WAIT,	//14. 총 결과 대기
	IS_RESULT_TOTAL,		//15. 총 결과 전시
	IS_CHANGE_WAIT,		    //16. 카드 보기 대기
	IS_CHANGE,			    //17. 카드 보기
	IS_STOP_WAIT,		    //18. 게임 정지여.. (대기)
	/// <summary>
	/// Equals 19, the number of steps.
	/// </summary>
	STEP_MAX
}
