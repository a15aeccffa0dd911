/*
 * Two languages: ENGLISH is 0 and so the enum's default, INDONESIA is 1.
 */
using UnityEngine;

public enum LANGUAGE
{
	ENGLISH,
	INDONESIA
}
