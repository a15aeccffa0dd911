/// <summary>
/// A user's wins and losses, each a long.
/// </summary>
public class stRECORD {
	public int nWIN;
	public int nLOSE;
	public stRECORD()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.nWIN = PKMAKER.get_Long(bBuffer);
		this.nLOSE = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, this.nWIN);
		PKMAKER.make_Long(bBuffer, this.nLOSE);
	}
	public void clear()
	{
		this.nWIN = 0;
		this.nLOSE = 0;
	}
}
