/*
 * Plain enumerations naming message kinds, account linkage kinds, exit kinds and main-screen sound
 * slots.
 */
using UnityEngine;


public enum MSG_TYPE
{
	NULL,
	QUIT,
	LOGIN,
	MAIN_HOME,
	SETBOX
}

public enum LinkageType
{
	NONE,
	PHONE,
	ADDRESS,
	CYDAZO,
	FACEBOOK,
	END
}

public enum OUT_TYPE 
{
	LOGOUT,
	QUIT
}

public enum	MAIN_SOUNDIDX
{	
	NS_RANKING_CHANGE,
	NS_RECEIVE_GOLD ,
	NS_GAGE	,
	NS_MAX ,
	S_CNT,
	/// <summary>
	/// Aliases share existing values: MAX and GROUND equal 3, BAT_OR_DIE equals 0.
	/// </summary>
	MAX = NS_MAX, GROUND = NS_MAX, BAT_OR_DIE = NS_RANKING_CHANGE, CHARGE_GAMEMONEY = NS_RECEIVE_GOLD, PUT_CHIP = NS_GAGE
}
