using UnityEngine;

/// <summary>
/// Steps of the Android in-app billing flow, driven one wait state at a time.
/// </summary>
public enum IAB_STEP
{
	NONE,
	IAB_INIT_WAIT,				// Wait - iab init
	IAB_QUERY_INVENTORY_WAIT,	// Wait - iab queryInventory
	IAB_PENDING_BILLING_REQ_WAIT,	// Wait - Server requestPendingBilling(있을경우 구매 처리 요청)
	/// <summary>
	/// Consumes pending purchases according to the server result before any new purchase is
	/// started.
	/// </summary>
	IAB_PENDING_BILLING_CONSUME_REQ,  // consume req - 위 결과 확인 하여 소모처리(SUCCESS, FAIL, ALREADY_PROCESS), 인벤토리(OWNED), 인벤OWN<->구매응답OK(ALREADY_PROCESS), 인벤OWN<->구매응답FAIL(FAIL)
	IAB_PENDING_BILLING_CONSUME_WAIT, // Wait - consume result
	IAB_PENDING_BILLING_CHECK,	// 서버 응답 처리
	IAB_PURCHASE_RESULT_WAIT,	// Wait - iab purchase result
	IAB_SAVELOG_REQ_WAIT,		// Wait - Server requestSaveIapLog
	IAB_REQ_RECEIPT_VALID,		// Server requestReceiptValid
	IAB_CONSUME_RESULT_WAIT,	// Wait - consume result
	/// <summary>
	/// Shares its name with IAP_STEP, but the two enums hold different values.
	/// </summary>
	ONSMART_RECEIPT_VALID_WAIT,	// Wait - Server requestReceiptValid
}
