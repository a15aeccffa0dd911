/*
 * Six members numbered 0 to 5 in order, with ID first and CMND last.
 */
using UnityEngine;

public enum INFOCHECK
{
	ID,
	PWD,
	EMAIL,
	PHONE,
	NICKNAME,
	CMND
}
