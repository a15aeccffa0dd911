/*
 * Sends a target ID and a message text as packet 3003. The paired R_ class reads one message
 * string from an incoming buffer array. Each send call builds a fresh buffer from the current
 * fields.
 */
using UnityEngine;

public class S_ONEUSERMESSAGESEND {
	
	public string szID;
	public string szMSG;
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public S_ONEUSERMESSAGESEND()
	{
		this.szID = string.Empty;
		this.szMSG = string.Empty;
	}
	~S_ONEUSERMESSAGESEND()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();

        PKMAKER.make_String(bb, this.szID);
        PKMAKER.make_String(bb, this.szMSG);
		
		GameSocket.WritePacket(3003, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.szID = string.Empty;
		this.szMSG = string.Empty;
	}
}
public class R_ONEUSERMESSAGESEND {
	public string szMSG;
	public R_ONEUSERMESSAGESEND(ByteBuffer[] bBuffer)
	{
        this.szMSG = PKMAKER.get_String(bBuffer);
	}
	~R_ONEUSERMESSAGESEND()
	{
	}
	public void clear()
	{
		this.szMSG = string.Empty;
	}
}
