/*
 * Two sort choices: LEFT is 0 and the default, CENTER is 1.
 */
using UnityEngine;

public enum GOLD_SORT
{
	LEFT,
	CENTER
}
