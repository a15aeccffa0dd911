/*
 * Sends a target ID and a reason string as packet 3001. The paired R_ class reads back only a
 * reason string from an incoming buffer array. The field order in send sets the byte layout.
 */
using UnityEngine;

public class S_ONEUSERDISCONNECT {
	
	public string szID; // 접속종료 시키려는 유저(총판용)
	public string szSTATEMENT; // 접속종료 사유
	
	//------------------------------------------------------
	// initialized
	//------------------------------------------------------
	public S_ONEUSERDISCONNECT()
	{
		this.szID = string.Empty;
		this.szSTATEMENT = string.Empty;
	}
	~S_ONEUSERDISCONNECT()
	{
	}
	public void send()
	{
		ByteBuffer bb = new ByteBuffer();
		
        PKMAKER.make_String(bb, this.szID);
        PKMAKER.make_String(bb, this.szSTATEMENT);
		
		GameSocket.WritePacket(3001, bb.array(), bb._nAddPos);
	}
	public void clear()
	{
		this.szID = string.Empty;
		this.szSTATEMENT = string.Empty;
	}
}
public class R_ONEUSERDISCONNECT {
	public string szSTATEMENT; // 접속종료 사유
	public R_ONEUSERDISCONNECT(ByteBuffer[] bBuffer)
	{
        this.szSTATEMENT = PKMAKER.get_String(bBuffer);
	}
	~R_ONEUSERDISCONNECT()
	{
	}
	public void clear()
	{
		this.szSTATEMENT = string.Empty;
	}
}
