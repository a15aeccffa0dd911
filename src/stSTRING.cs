/*
 * Wraps one string that set reads and get writes through PKMAKER's String calls. It starts and
 * clears to an empty string, so it is never null after construction or clear.
 */
using UnityEngine;

public class stSTRING {
	public string szVALUE;
	public stSTRING()
	{
		this.szVALUE = string.Empty;
	}
	~stSTRING()
	{
	}
	public void set(ByteBuffer[] bBuffer)
	{
        this.szVALUE = PKMAKER.get_String(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_String(bBuffer, this.szVALUE);
	}
	public void clear()
	{
		this.szVALUE = string.Empty;
	}
}
