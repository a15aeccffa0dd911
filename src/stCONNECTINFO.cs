/// <summary>
/// Where a user is connected: online flag, game code (empty in no game), channel name and number,
/// room number; field order is the wire layout.
/// </summary>
public class stCONNECTINFO {
	public int nISCONNECTED;
	public string szCURGAMECODE;
	public string szCURCHANNEL;
	public int nCURCHNO;
	public int nCURROOMNO;
	public stCONNECTINFO()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.nISCONNECTED = PKMAKER.get_Byte(bBuffer);
		this.szCURGAMECODE = PKMAKER.get_String(bBuffer);
		this.szCURCHANNEL = PKMAKER.get_String(bBuffer);
		this.nCURCHNO = PKMAKER.get_Byte(bBuffer);
		this.nCURROOMNO = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, this.nISCONNECTED);
		PKMAKER.make_String(bBuffer, this.szCURGAMECODE);
		PKMAKER.make_String(bBuffer, this.szCURCHANNEL);
		PKMAKER.make_Byte(bBuffer, this.nCURCHNO);
		PKMAKER.make_Long(bBuffer, this.nCURROOMNO);
	}
	public void clear()
	{
		this.nISCONNECTED = 0;
		this.szCURGAMECODE = string.Empty;
		this.szCURCHANNEL = string.Empty;
		this.nCURCHNO = 0;
		this.nCURROOMNO = 0;
	}
}
