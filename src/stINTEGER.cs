/*
 * Wraps one integer that set reads and get writes through PKMAKER's Long calls, in the same set,
 * get and clear shape used by other packet records.
 */
using UnityEngine;

public class stINTEGER {
	public int nVALUE;
	public stINTEGER()
	{
		this.nVALUE = 0;
	}
	~stINTEGER()
	{
	}
	public void set(ByteBuffer[] bBuffer)
	{
        this.nVALUE = PKMAKER.get_Long(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
        PKMAKER.make_Long(bBuffer, this.nVALUE);
	}
	public void clear()
	{
		this.nVALUE = 0;
	}
}
