using System;
using System.Buffers.Binary;
using System.Net.Sockets;

/// <summary>
/// The connection to the game server. Each packet goes out as one frame: int32 payload length,
/// int32 packet id, then the payload, little-endian.
/// </summary>
public static class GameSocket
{
	public static int __IDX;			// sequence number shared by the packets that carry one
	public static bool m_bdisMessage;	// the connection was lost: a disconnect message is due
	public static bool m_bfaileMsg;		// the connection could not be made: a failure message is due

	static TcpClient s_client;

	/// <summary>
	/// Connects to the server at the address the start passes on; false (and m_bfaileMsg set)
	/// when it cannot.
	/// </summary>
	public static bool Connect(string szHost, int nPort)
	{
		End();
		try
		{
			s_client = new TcpClient();
			s_client.NoDelay = true;
			s_client.Connect(szHost, nPort);
			return true;
		}
		catch (SocketException)
		{
			End();
			m_bfaileMsg = true;
			return false;
		}
	}

	public static void WritePacket(int nId, byte[] bytes, int nCount)
	{
		if (s_client == null)
		{
			m_bdisMessage = true;
			return;
		}
		byte[] frame = new byte[8 + nCount];
		BinaryPrimitives.WriteInt32LittleEndian(frame, nCount);
		BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), nId);
		Array.Copy(bytes, 0, frame, 8, nCount);
		try
		{
			s_client.GetStream().Write(frame, 0, frame.Length);
		}
		catch (Exception e) when (e is System.IO.IOException || e is InvalidOperationException)
		{
			End();
			m_bdisMessage = true;
		}
	}

	public static void End()
	{
		if (s_client != null)
			s_client.Close();
		s_client = null;
	}
}
