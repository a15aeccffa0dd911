/*
 * Holds one game room record that is filled from and written back to a packet buffer. set reads
 * from an incoming buffer array, and get appends to an outgoing buffer. Both must walk the same
 * field order, so any change to one must be mirrored in the other. The room has five seat slots,
 * each made of a sex byte followed by a nested photo record.
 */
using UnityEngine;

public class stGAMEROOMINFO {

	public int nNO;
	public string szNAME;
	public string szPWD;
	public int nCURCNT;
	public int nMAXCNT;
	public int nOPEN;
	public int nSEX1;
	public stPHOTO_INFO stPHOTO1;
	public int nSEX2;
	public stPHOTO_INFO stPHOTO2;
	public int nSEX3;
	public stPHOTO_INFO stPHOTO3;
	public int nSEX4;
	public stPHOTO_INFO stPHOTO4;
	public int nSEX5;
	public stPHOTO_INFO stPHOTO5;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	public int nMIN_LIMIT_HI;
	public int nMIN_LIMIT_LO;
	public int nMAX_LIMIT_HI;
	public int nMAX_LIMIT_LO;
	public int nHIPANMONEY;
	public int nLOPANMONEY;
	public int nCURVIEWPEOPLE;
	public int nMAXVIEWPEOPLE;
	public int nJHMONEY;
	public int nJLMONEY;
	public int nIPBLOCK;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public stGAMEROOMINFO()
	{
		this.nNO = 0;
		this.szNAME = string.Empty;
		this.szPWD = string.Empty;
		this.nCURCNT = 0;
		this.nMAXCNT = 0;
		this.nOPEN = 0;
		this.nSEX1 = 0;
		this.stPHOTO1 = new stPHOTO_INFO();
		this.nSEX2 = 0;
		this.stPHOTO2 = new stPHOTO_INFO();
		this.nSEX3 = 0;
		this.stPHOTO3 = new stPHOTO_INFO();
		this.nSEX4 = 0;
		this.stPHOTO4 = new stPHOTO_INFO();
		this.nSEX5 = 0;
		this.stPHOTO5 = new stPHOTO_INFO();
		this.nRULE1 = 0;
		this.nRULE2 = 0;
		this.nRULE3 = 0;
		this.nRULE4 = 0;
		this.nRULE5 = 0;
		this.nMIN_LIMIT_HI = 0;
		this.nMIN_LIMIT_LO = 0;
		this.nMAX_LIMIT_HI = 0;
		this.nMAX_LIMIT_LO = 0;
		this.nHIPANMONEY = 0;
		this.nLOPANMONEY = 0;
		this.nCURVIEWPEOPLE = 0;
		this.nMAXVIEWPEOPLE = 0;
		this.nJHMONEY = 0;
		this.nJLMONEY = 0;
		this.nIPBLOCK = 0;
	}
	~stGAMEROOMINFO()
	{
	}
	/// <summary>
	/// The read order is: number; name and password strings; current count, max count and open
	/// bytes; five pairs of sex byte plus photo record; five rule bytes; then the remaining Long
	/// and Byte fields.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		this.nNO = PKMAKER.get_Long(bBuffer);
		this.szNAME = PKMAKER.get_String(bBuffer);
		this.szPWD = PKMAKER.get_String(bBuffer);
		this.nCURCNT = PKMAKER.get_Byte(bBuffer);
		this.nMAXCNT = PKMAKER.get_Byte(bBuffer);
		this.nOPEN = PKMAKER.get_Byte(bBuffer);
		// Each photo record reads its own three values in the middle of this stream, so a change
		// to stPHOTO_INFO moves every field after it.
		this.nSEX1 = PKMAKER.get_Byte(bBuffer);
		this.stPHOTO1.set(bBuffer);
		this.nSEX2 = PKMAKER.get_Byte(bBuffer);
		this.stPHOTO2.set(bBuffer);
		this.nSEX3 = PKMAKER.get_Byte(bBuffer);
		this.stPHOTO3.set(bBuffer);
		this.nSEX4 = PKMAKER.get_Byte(bBuffer);
		this.stPHOTO4.set(bBuffer);
		this.nSEX5 = PKMAKER.get_Byte(bBuffer);
		this.stPHOTO5.set(bBuffer);

		this.nRULE1 = PKMAKER.get_Byte(bBuffer);
		this.nRULE2 = PKMAKER.get_Byte(bBuffer);
		this.nRULE3 = PKMAKER.get_Byte(bBuffer);
		this.nRULE4 = PKMAKER.get_Byte(bBuffer);
		this.nRULE5 = PKMAKER.get_Byte(bBuffer);
		this.nMIN_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		this.nMIN_LIMIT_LO = PKMAKER.get_Long(bBuffer);
		this.nMAX_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		this.nMAX_LIMIT_LO = PKMAKER.get_Long(bBuffer);
		this.nHIPANMONEY = PKMAKER.get_Long(bBuffer);
		this.nLOPANMONEY = PKMAKER.get_Long(bBuffer);
		this.nCURVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		this.nMAXVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		this.nJHMONEY = PKMAKER.get_Long(bBuffer);
		this.nJLMONEY = PKMAKER.get_Long(bBuffer);
		this.nIPBLOCK = PKMAKER.get_Byte(bBuffer);
	}
	/// <summary>
	/// This writes the same 32 fields in the same order that set reads them, so set on the written
	/// bytes rebuilds an equal record.
	/// </summary>
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_Long(bBuffer, this.nNO);
        PKMAKER.make_String(bBuffer, this.szNAME);
        PKMAKER.make_String(bBuffer, this.szPWD);
        PKMAKER.make_Byte(bBuffer, this.nCURCNT);
        PKMAKER.make_Byte(bBuffer, this.nMAXCNT);
        PKMAKER.make_Byte(bBuffer, this.nOPEN);
        PKMAKER.make_Byte(bBuffer, this.nSEX1);
		this.stPHOTO1.get(bBuffer);
        PKMAKER.make_Byte(bBuffer, this.nSEX2);
		this.stPHOTO2.get(bBuffer);
        PKMAKER.make_Byte(bBuffer, this.nSEX3);
		this.stPHOTO3.get(bBuffer);
        PKMAKER.make_Byte(bBuffer, this.nSEX4);
		this.stPHOTO4.get(bBuffer);
        PKMAKER.make_Byte(bBuffer, this.nSEX5);
		this.stPHOTO5.get(bBuffer);

        PKMAKER.make_Byte(bBuffer, this.nRULE1);
        PKMAKER.make_Byte(bBuffer, this.nRULE2);
        PKMAKER.make_Byte(bBuffer, this.nRULE3);
        PKMAKER.make_Byte(bBuffer, this.nRULE4);
        PKMAKER.make_Byte(bBuffer, this.nRULE5);
        PKMAKER.make_Long(bBuffer, this.nMIN_LIMIT_HI);
        PKMAKER.make_Long(bBuffer, this.nMIN_LIMIT_LO);
        PKMAKER.make_Long(bBuffer, this.nMAX_LIMIT_HI);
        PKMAKER.make_Long(bBuffer, this.nMAX_LIMIT_LO);
        PKMAKER.make_Long(bBuffer, this.nHIPANMONEY);
        PKMAKER.make_Long(bBuffer, this.nLOPANMONEY);
        PKMAKER.make_Byte(bBuffer, this.nCURVIEWPEOPLE);
        PKMAKER.make_Byte(bBuffer, this.nMAXVIEWPEOPLE);
        PKMAKER.make_Long(bBuffer, this.nJHMONEY);
        PKMAKER.make_Long(bBuffer, this.nJLMONEY);
        PKMAKER.make_Byte(bBuffer, this.nIPBLOCK);
	}
	/// <summary>
	/// The existing photo records are cleared, not replaced, so any outside reference to them stays
	/// valid.
	/// </summary>
	public void clear()
	{
		this.nNO = 0;
		this.szNAME = string.Empty;
		this.szPWD = string.Empty;
		this.nCURCNT = 0;
		this.nMAXCNT = 0;
		this.nOPEN = 0;
		this.nSEX1 = 0;
		this.stPHOTO1.clear();
		this.nSEX2 = 0;
		this.stPHOTO2.clear();
		this.nSEX3 = 0;
		this.stPHOTO3.clear();
		this.nSEX4 = 0;
		this.stPHOTO4.clear();
		this.nSEX5 = 0;
		this.stPHOTO5.clear();

		this.nRULE1 = 0;
		this.nRULE2 = 0;
		this.nRULE3 = 0;
		this.nRULE4 = 0;
		this.nRULE5 = 0;
		this.nMIN_LIMIT_HI = 0;
		this.nMIN_LIMIT_LO = 0;
		this.nMAX_LIMIT_HI = 0;
		this.nMAX_LIMIT_LO = 0;
		this.nHIPANMONEY = 0;
		this.nLOPANMONEY = 0;
		this.nCURVIEWPEOPLE = 0;
		this.nMAXVIEWPEOPLE = 0;
		this.nJHMONEY = 0;
		this.nJLMONEY = 0;
		this.nIPBLOCK = 0;
	}
}
