/*
 * Six confirm kinds, numbered 0 through 5 in declaration order.
 */
using UnityEngine;

public enum CONFIRM_TYPE
{
    BUY,
    IAP,
    IAB,
	RETRY,
	FB,
	MGENIE
}
