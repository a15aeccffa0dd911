/*
 * Maps error names to fixed integer codes 1 through 31. Each value is set explicitly, so the
 * numbers stay the same if members are reordered.
 */
using UnityEngine;

public enum ERRCODE
{
    /// <summary>
    /// Codes start at 1, so default(ERRCODE), which is zero, matches no named error.
    /// </summary>
    ERR_LOGIN_VERSION               = 1,
    ERR_AUTH_MEMBER                 = 2,
    ERR_AUTH_DUPL_ID                = 3,
    ERR_LOGIN_NOT_FOUND_USERINFO    = 4,
    ERR_SAVE_USER_OPTION            = 5,
    ERR_NOT_FOUND_PHOTOINFO         = 6,
    ERR_INCORRECT_REQ_VALUE         = 7,
	ERR_ALREADY_INTEGRATED			= 8,
	ERR_FAILED_INTEGRATION			= 9,
	ERR_TRANSMITCNT_LIMITOVER		= 10,
	ERR_IN_PROCESSING_ADD_SYNC		= 11,
	ERR_FAILED_SYNC_ADDRESS			= 12,
	ERR_FAILED_REC_NEWS				= 13,
	ERR_FAILED_REC_EVENT			= 14,
    ERR_FAILED_REC_FRIENDLIST		= 15,
	ERR_INCORRECT_REQ_DEL_MSG		= 16,
	ERR_WARNING_MSG_LIMIT			= 17,
    ERR_FAILED_REC_MSGLIST			= 18,
	ERR_INCORRECT_REQ_MSGPAGE		= 19,
	ERR_FAILED_REC_GOLDBOX			= 20,
	ERR_JOIN_WITHOUT_NICKSET		= 21,
	ERR_CANNOT_FIND_USERINFO		= 22,
	ERR_CANNOT_SEND_YOURSELF		= 23,
	ERR_HAVE_NOT_PLAYITEM			= 24,
	ERR_COIN_IS_NOT_ENOUGH			= 25,
	ERR_WRONG_REQ_ITEMUSE			= 26,
	ERR_FAILED_STARTGAME_REQ		= 27,
	ERR_CANNOT_FIND_GAMELOG			= 28,
	ERR_FAILED_SAVE_RESULT			= 29,
	ERR_NOT_ENOUGH_GAMEMONEY        = 30,
    /// <summary>
    /// This is the highest code. A member appended here without a value would get 32.
    /// </summary>
    ERR_FAILED_PURCHASE_ITEM        = 31,
}
