/*
 * Four loading kinds numbered 0 to 3, with BLOCK_INPUT as the default.
 */
using UnityEngine;

public enum LOADING_TYPE
{
    BLOCK_INPUT,
    CONNECTING,
	LOADING,
	ONLY_CIRCLE
}
