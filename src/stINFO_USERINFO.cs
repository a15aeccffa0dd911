/// <summary>
/// The user info the profile panel shows: profile, connection, record, then the friend flag. The
/// nested records are made once and reused by set and clear.
/// </summary>
public class stINFO_USERINFO {
	public stPROFILE stPROFILE;
	public stCONNECTINFO stCONNECTINFO;
	public stRECORD stRECORD;
	public int nISFRIEND;
	public stINFO_USERINFO()
	{
		this.stPROFILE = new stPROFILE();
		this.stCONNECTINFO = new stCONNECTINFO();
		this.stRECORD = new stRECORD();
		this.nISFRIEND = 0;
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.stPROFILE.set(bBuffer);
		this.stCONNECTINFO.set(bBuffer);
		this.stRECORD.set(bBuffer);
		this.nISFRIEND = PKMAKER.get_Byte(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		this.stPROFILE.get(bBuffer);
		this.stCONNECTINFO.get(bBuffer);
		this.stRECORD.get(bBuffer);
		PKMAKER.make_Byte(bBuffer, this.nISFRIEND);
	}
	public void clear()
	{
		this.stPROFILE.clear();
		this.stCONNECTINFO.clear();
		this.stRECORD.clear();
		this.nISFRIEND = 0;
	}
}
