/// <summary>
/// One card of a card list (S_CARDINFO, R_CARDINFO): its code, 1..52, or 729 hidden, as a Long.
/// The list's order is the slot order.
/// </summary>
public class stCARDINFO {
	public int nCARD;
	public stCARDINFO()
	{
		this.nCARD = 0;
	}
	public void set(ByteBuffer[] bBuffer)
	{
		this.nCARD = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, this.nCARD);
	}
	public void clear()
	{
		this.nCARD = 0;
	}
}
