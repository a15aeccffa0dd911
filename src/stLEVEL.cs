/*
 * Holds a level record made of a level byte, six point values read as Longs in H and L pairs, and
 * a level-up byte. set reads them from an incoming buffer array, and get writes them to an
 * outgoing buffer in the same order. clear zeroes every field so the object can be reused.
 */
using UnityEngine;

public class stLEVEL {
	
	public int nLEVEL;
	public int nPOINT_H;
	public int nPOINT_L;
	public int nMIN_POINT_H;
	public int nMIN_POINT_L;
	public int nMAX_POINT_H;
	public int nMAX_POINT_L;
	public int nISLEVELUP;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public stLEVEL()
	{
		this.nLEVEL = 0;
		this.nPOINT_H = 0;
		this.nPOINT_L = 0;
		this.nMIN_POINT_H = 0;
		this.nMIN_POINT_L = 0;
		this.nMAX_POINT_H = 0;
		this.nMAX_POINT_L = 0;
		this.nISLEVELUP = 0;
	}
	~stLEVEL()
	{
	}
	public void set(ByteBuffer[] bBuffer)
	{
		// The order here is level, point H and L, min H and L, max H and L, then the level-up
		// flag. get must write the fields in exactly this sequence, or every value after a
		// mismatch shifts.
		this.nLEVEL = PKMAKER.get_Byte(bBuffer);
		this.nPOINT_H = PKMAKER.get_Long(bBuffer);
		this.nPOINT_L = PKMAKER.get_Long(bBuffer);
		this.nMIN_POINT_H = PKMAKER.get_Long(bBuffer);
		this.nMIN_POINT_L = PKMAKER.get_Long(bBuffer);
		this.nMAX_POINT_H = PKMAKER.get_Long(bBuffer);
		this.nMAX_POINT_L = PKMAKER.get_Long(bBuffer);
		this.nISLEVELUP = PKMAKER.get_Byte(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_Byte(bBuffer, this.nLEVEL);
        PKMAKER.make_Long(bBuffer, this.nPOINT_H);
        PKMAKER.make_Long(bBuffer, this.nPOINT_L);
        PKMAKER.make_Long(bBuffer, this.nMIN_POINT_H);
        PKMAKER.make_Long(bBuffer, this.nMIN_POINT_L);
        PKMAKER.make_Long(bBuffer, this.nMAX_POINT_H);
        PKMAKER.make_Long(bBuffer, this.nMAX_POINT_L);
        PKMAKER.make_Byte(bBuffer, this.nISLEVELUP);
	}
	public void clear()
	{
		this.nLEVEL = 0;
		this.nPOINT_H = 0;
		this.nPOINT_L = 0;
		this.nMIN_POINT_H = 0;
		this.nMIN_POINT_L = 0;
		this.nMAX_POINT_H = 0;
		this.nMAX_POINT_L = 0;
		this.nISLEVELUP = 0;
	}
};
