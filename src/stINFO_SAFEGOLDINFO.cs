/// <summary>
/// One entry of the safe box list (R_INFO_SAFEBOXINFOREQ): a gold code, then its amount as high
/// and low halves.
/// </summary>
public class stINFO_SAFEGOLDINFO {
	public string szGOLDCODE;
	public int nGOLD_H;
	public int nGOLD_L;
	public stINFO_SAFEGOLDINFO()
	{
		this.szGOLDCODE = string.Empty;
		this.nGOLD_H = 0;
		this.nGOLD_L = 0;
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.szGOLDCODE = PKMAKER.get_String(bBuffer);
		this.nGOLD_H = PKMAKER.get_Long(bBuffer);
		this.nGOLD_L = PKMAKER.get_Long(bBuffer);
	}
	public void clear()
	{
		this.szGOLDCODE = string.Empty;
		this.nGOLD_H = 0;
		this.nGOLD_L = 0;
	}
}
