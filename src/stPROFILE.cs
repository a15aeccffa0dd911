/// <summary>
/// A user's profile as the profile panel shows it; field order is the wire layout.
/// </summary>
public class stPROFILE {
	public string szID;
	public string szNICK;
	public string szSTATUSMSG;
	public string szPHOTO;
	public int nSEX;
	public int nGRADE;
	public int nCARDLV;
	/// <summary>
	/// nHGOLD and nLGOLD are the gold's high and low halves. gPTBuffer.__INT64 joins them and takes
	/// the low half as unsigned, so high 0 and low -1 give 4294967295.
	/// </summary>
	public int nHGOLD;
	public int nLGOLD;
	public int nLIKECNT;
	public stPROFILE()
	{
		// Starting from clear gives empty strings rather than null, so get can encode a profile
		// before any set.
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.szID = PKMAKER.get_String(bBuffer);
		this.szNICK = PKMAKER.get_String(bBuffer);
		this.szSTATUSMSG = PKMAKER.get_String(bBuffer);
		this.szPHOTO = PKMAKER.get_String(bBuffer);
		// Sex, grade and card level are one byte each. get_Byte returns 0..255, and make_Byte
		// keeps only the low 8 bits, so a grade of 256 written by get reads back as 0.
		this.nSEX = PKMAKER.get_Byte(bBuffer);
		this.nGRADE = PKMAKER.get_Byte(bBuffer);
		this.nCARDLV = PKMAKER.get_Byte(bBuffer);
		this.nHGOLD = PKMAKER.get_Long(bBuffer);
		this.nLGOLD = PKMAKER.get_Long(bBuffer);
		this.nLIKECNT = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, this.szID);
		PKMAKER.make_String(bBuffer, this.szNICK);
		PKMAKER.make_String(bBuffer, this.szSTATUSMSG);
		PKMAKER.make_String(bBuffer, this.szPHOTO);
		PKMAKER.make_Byte(bBuffer, this.nSEX);
		PKMAKER.make_Byte(bBuffer, this.nGRADE);
		PKMAKER.make_Byte(bBuffer, this.nCARDLV);
		PKMAKER.make_Long(bBuffer, this.nHGOLD);
		PKMAKER.make_Long(bBuffer, this.nLGOLD);
		PKMAKER.make_Long(bBuffer, this.nLIKECNT);
	}
	public void clear()
	{
		this.szID = string.Empty;
		this.szNICK = string.Empty;
		this.szSTATUSMSG = string.Empty;
		this.szPHOTO = string.Empty;
		this.nSEX = 0;
		this.nGRADE = 0;
		this.nCARDLV = 0;
		this.nHGOLD = 0;
		this.nLGOLD = 0;
		this.nLIKECNT = 0;
	}
}
