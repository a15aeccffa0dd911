/*
 * Two charge types: ONCASH is 0 and also the default, SMS is 1.
 */
using UnityEngine;

public enum CHARGE_TYPE
{
    ONCASH,
    SMS,
}
