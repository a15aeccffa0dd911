using UnityEngine;

/// <summary>
/// Setting slots numbered from 0 in order; inserting an entry renumbers everything after it.
/// </summary>
public enum CONFIGIDX
{
    FULLSCREEN = 0,
    DIS_INVITE,
    DIS_ALLMSG,
    DIS_GAMEMSG,
    SOUND,
    VOICE,
    CHARACTERNUM,
    AUTOSHOW,
    OPTION_VOLUME,
    OPTION_VIB,
    AUTO_LOGIN,
    OLD_CHANNEL,
    DONT_SHOW_AGAIN_INFO,
    LANGUAGE,
    OPTION_PUSH,
    OTHER_GAMES,
    OPTION_HIGHRES,
    OPTION_3GPHOTODOWN,
    OPTION_3GPHOTODOWN_CONFIRM,
    PAYMENT_TYPE,
    FACEBOOKLOGIN_BEFORE,
	/// <summary>
	/// Boundary at 21 between the first block of settings and the second; C_MAX ends up as 43, the
	/// total slot count.
	/// </summary>
	INTTYPE_MAX,
	LOGIN_ID,
	LOGIN_PASS,
	OPTION_RULE,
	OPTION_ANTE,
	OPTION_USER,
	IDSAVE,
	LAST_TRANSACTIONID,
	PHONEBOOK_DATA,
	EVENTWEBSHOW_DATE,	
	QUICKCHAT1,	QUICKCHAT2,	QUICKCHAT3,	QUICKCHAT4,
	QUICKCHAT5,	QUICKCHAT6,	QUICKCHAT7,	QUICKCHAT8,
	QUICKCHAT9,	QUICKCHAT10,	QUICKCHAT11,	QUICKCHAT12,
    C_MAX
}
