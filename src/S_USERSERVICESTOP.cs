/*
 * Sends a stop flag byte followed by a statement string as packet 3009. clear returns both fields
 * to zero and empty for reuse.
 */
using UnityEngine;

public class S_USERSERVICESTOP {
	
	public int nSTOP;
	public string szSTATEMENT;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public S_USERSERVICESTOP()
	{
		this.nSTOP = 0;
		this.szSTATEMENT = string.Empty;
	}
	~S_USERSERVICESTOP()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();
		
        PKMAKER.make_Byte(bb, this.nSTOP);
        PKMAKER.make_String(bb, this.szSTATEMENT);
		
		GameSocket.WritePacket(3009, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.nSTOP = 0;
		this.szSTATEMENT = string.Empty;
	}
}
