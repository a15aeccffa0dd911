/// <summary>
/// The sender of a message: id, nickname, photo and sex.
/// </summary>
public class stFROMPROFILE {
	public string szID;
	public string szNICK;
	public string szPHOTO;
	public int nSEX;
	public stFROMPROFILE()
	{
		clear();
	}
	/// <summary>
	/// set reads the id, nickname and photo as length-prefixed UTF-8 strings, then sex as one byte.
	/// This order must match get, or every field after it in a message reads shifted.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		this.szID = PKMAKER.get_String(bBuffer);
		this.szNICK = PKMAKER.get_String(bBuffer);
		this.szPHOTO = PKMAKER.get_String(bBuffer);
		this.nSEX = PKMAKER.get_Byte(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, this.szID);
		PKMAKER.make_String(bBuffer, this.szNICK);
		PKMAKER.make_String(bBuffer, this.szPHOTO);
		PKMAKER.make_Byte(bBuffer, this.nSEX);
	}
	public void clear()
	{
		// Strings are set to empty rather than null, so that get can encode a cleared sender.
		this.szID = string.Empty;
		this.szNICK = string.Empty;
		this.szPHOTO = string.Empty;
		this.nSEX = 0;
	}
}
