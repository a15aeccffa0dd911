/*
 * Plain holder of three integer card fields, with no behavior.
 */
using UnityEngine;

public class CARDDATA {
	
	public int nTYPE;
	public int nNUM;
	public int nNUM_T;
}
