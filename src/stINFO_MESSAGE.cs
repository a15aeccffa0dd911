/// <summary>
/// A message: its index as high and low halves, its type, the sender, then the text.
/// </summary>
public class stINFO_MESSAGE {
	/// <summary>
	/// The message index comes as two 32-bit halves, and gPTBuffer.__INT64(nHMSGIDX, nLMSGIDX)
	/// joins them: for example, high 1 and low 5 give 4294967301.
	/// </summary>
	public int nHMSGIDX;
	public int nLMSGIDX;
	public int nMSGTYPE;
	public stFROMPROFILE stFROMPROFILE;
	public string szMSG;
	public stINFO_MESSAGE()
	{
		this.nHMSGIDX = 0;
		this.nLMSGIDX = 0;
		this.nMSGTYPE = 0;
		this.stFROMPROFILE = new stFROMPROFILE();
		this.szMSG = string.Empty;
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.nHMSGIDX = PKMAKER.get_Long(bBuffer);
		this.nLMSGIDX = PKMAKER.get_Long(bBuffer);
		this.nMSGTYPE = PKMAKER.get_Byte(bBuffer);
		// The sender is read from the same buffer, between the type byte and the text, so the
		// length of its strings moves where szMSG starts. The stFROMPROFILE object is made once in
		// the constructor and refilled here.
		this.stFROMPROFILE.set(bBuffer);
		this.szMSG = PKMAKER.get_String(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, this.nHMSGIDX);
		PKMAKER.make_Long(bBuffer, this.nLMSGIDX);
		PKMAKER.make_Byte(bBuffer, this.nMSGTYPE);
		this.stFROMPROFILE.get(bBuffer);
		PKMAKER.make_String(bBuffer, this.szMSG);
	}
	public void clear()
	{
		this.nHMSGIDX = 0;
		this.nLMSGIDX = 0;
		this.nMSGTYPE = 0;
		this.stFROMPROFILE.clear();
		this.szMSG = string.Empty;
	}
}
