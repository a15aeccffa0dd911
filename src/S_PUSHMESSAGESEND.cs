/*
 * Sends a push message made of type and way bytes followed by an ID and a text, as packet 3005.
 * The paired R_ class reads back one message string. The ID and text are written after the two
 * bytes, and that order must match the reader on the other side.
 */
using UnityEngine;

public class S_PUSHMESSAGESEND {
	
	public int nTYPE; // 0:PC, 1:Mobile
	public int nWAY; // 0:1:1, 1:1:all, 2:all:1, 3:all:all, 4:All Player Dlg, 5:I Invited Dlg
	public string szID;
	public string szMSG;
    //------------------------------------------------------
    // initialized
    //------------------------------------------------------
	public S_PUSHMESSAGESEND()
	{
		this.nTYPE = 0;
		this.nWAY = 0;
		this.szID = string.Empty;
		this.szMSG = string.Empty;
	}
	~S_PUSHMESSAGESEND()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();

        PKMAKER.make_Byte(bb, this.nTYPE);
        PKMAKER.make_Byte(bb, this.nWAY);
        PKMAKER.make_String(bb, this.szID);
        PKMAKER.make_String(bb, this.szMSG);
		
		GameSocket.WritePacket(3005, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.nTYPE = 0;
		this.nWAY = 0;
		this.szID = string.Empty;
		this.szMSG = string.Empty;
	}
}
public class R_PUSHMESSAGESEND {
    //------------------------------------------------------	
	public string szMSG;
	public R_PUSHMESSAGESEND(ByteBuffer[] bBuffer)
	{
        this.szMSG = PKMAKER.get_String(bBuffer);
	}
	~R_PUSHMESSAGESEND()
	{
	}
	public void clear()
	{
		this.szMSG = string.Empty;
	}
}
