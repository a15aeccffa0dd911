/*
 * Builds and sends a message request with type, way and limit-time fields, written in that order
 * followed by the text, as packet 3007. The paired R_ class reads a reply from an incoming buffer
 * array. The order of the calls in send and in the constructor sets the byte layout, and it must
 * match the peer.
 */
using UnityEngine;

public class S_ALLDLGUSERMESSAGESEND {
	
	public int nTYPE; // 0:PC, 1:Mobile
	public int nWAY; // 0: 종료(우편)+닫기x, 1: 종료+ 닫기x, 2: 종료+ 닫기o
	public int nLIMITTIME;
	public string szMSG;
	
    //------------------------------------------------------
    // initialized
    //------------------------------------------------------
	public S_ALLDLGUSERMESSAGESEND()
	{
		this.nTYPE = 0;
		this.nWAY = 0;
		this.nLIMITTIME = 0;
		this.szMSG = string.Empty;
	}
	~S_ALLDLGUSERMESSAGESEND()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();
        PKMAKER.make_Byte(bb, this.nTYPE);
		PKMAKER.make_Byte(bb, this.nWAY);
		PKMAKER.make_Long(bb, this.nLIMITTIME);
        PKMAKER.make_String(bb, this.szMSG);
		
		GameSocket.WritePacket(3007, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.nTYPE = 0;
		this.nWAY = 0;
		this.nLIMITTIME = 0;
		this.szMSG = string.Empty;
	}
}
public class R_ALLDLGUSERMESSAGESEND {
    //------------------------------------------------------
    // initialized
    //------------------------------------------------------
	public string szMSG;
	public int nTYPE;
	public R_ALLDLGUSERMESSAGESEND(ByteBuffer[] bBuffer)
	{
        // The reply is read as the string first, then the type byte. Swapping these lines would
        // misread the buffer.
        this.szMSG = PKMAKER.get_String(bBuffer);
		this.nTYPE = PKMAKER.get_Byte(bBuffer);
	}
	~R_ALLDLGUSERMESSAGESEND()
	{
	}
	public void clear()
	{
		this.szMSG = string.Empty;
		this.nTYPE = 0;
	}
}
