/// <summary>
/// Steps of the store purchase flow; each wait state waits for one reply.
/// </summary>
public enum IAP_STEP
{
	NONE,
	IAP_PRODUCT_DATA_WAIT,		// Wait - iap requestProductData
	IAP_PURCHASE_RESULT_WAIT,	// Wait - iap purchase result
	IAP_SAVELOG_REQ_WAIT,		// Wait - Server requestSaveIapLog
	IAP_REQ_RECEIPT_VALID,		// Server requestReceiptValid
	/// <summary>
	/// The sandbox and real validation waits are separate steps.
	/// </summary>
	IAP_SAND_RECEIPT_VALID_WAIT,// Wait - Server sandboxTransactionValid
	IAP_REAL_RECEIPT_VALID_WAIT,// Wait - Server realTransactionValid
	ONSMART_RECEIPT_VALID_WAIT,	// Wait - Server requestOnestoreValid
	PENDING_TRANSACTION_CHECK // Transaction List 체크
}
