/*
 * Holds a photo entry made of a connection byte, a photo string and a photo number read as a Long.
 * stGAMEROOMINFO nests five of these, so the three-field order in set and get also fixes where
 * every later room field lies in the stream.
 */
using UnityEngine;

public class stPHOTO_INFO {
	
	public int nCONN;
	public string szPHOTO;
	public int nPHOTOVER;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public stPHOTO_INFO()
	{
		this.nCONN = 0;
		this.szPHOTO = string.Empty;
		this.nPHOTOVER = 0;
	}
	~stPHOTO_INFO()
	{
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.nCONN = PKMAKER.get_Byte(bBuffer);
        this.szPHOTO = PKMAKER.get_String(bBuffer);
		this.nPHOTOVER = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_Byte(bBuffer, this.nCONN);
        PKMAKER.make_String(bBuffer, this.szPHOTO);
		PKMAKER.make_Long(bBuffer, this.nPHOTOVER);
	}
	public void clear()
	{
		this.nCONN = 0;
		this.szPHOTO = string.Empty;
		this.nPHOTOVER = 0;
	}
	
};
