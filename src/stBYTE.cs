/*
 * Wraps one integer that set reads and get writes through PKMAKER's Byte calls. This gives a lone
 * value the same set, get and clear shape as larger records.
 */
using UnityEngine;

public class stBYTE {
	public int nVALUE;
	public stBYTE()
	{
		this.nVALUE = 0;
	}
	~stBYTE()
	{
	}
	public void set(ByteBuffer[] bBuffer)
	{
        this.nVALUE = PKMAKER.get_Byte(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_Byte(bBuffer, this.nVALUE);
	}
	public void clear()
	{
		this.nVALUE = 0;
	}
}
