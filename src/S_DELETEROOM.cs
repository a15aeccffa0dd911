/*
 * Sends channel, index and a message, in that order, as packet 3010. clear resets the fields so
 * the same object can be refilled and sent again.
 */
using UnityEngine;

public class S_DELETEROOM {
	
	public int nCHANNEL;
	public int nINDEX;
	public string szMSG;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public S_DELETEROOM()
	{
		this.nCHANNEL = 0;
		this.nINDEX = 0;
		this.szMSG = string.Empty;
	}
	~S_DELETEROOM()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();
		
        PKMAKER.make_Long(bb, this.nCHANNEL);
		PKMAKER.make_Long(bb, this.nINDEX);
        PKMAKER.make_String(bb, this.szMSG);
		
		GameSocket.WritePacket(3010, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.nCHANNEL = 0;
		this.nINDEX = 0;
		this.szMSG = string.Empty;
	}
}
