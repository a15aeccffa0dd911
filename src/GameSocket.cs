using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The connection to the game server. Each packet goes out as one frame: int32 payload length,
/// int32 packet id, then the payload, little-endian. The server's frames, framed the same way, are
/// read on a thread of their own and taken by ReadPacket, so no frame of the scene waits for them.
/// </summary>
public static class GameSocket
{
	public static int __IDX;			// sequence number shared by the packets that carry one
	public static bool m_bdisMessage;	// the connection was lost: a disconnect message is due
	public static bool m_bfaileMsg;		// the connection could not be made: a failure message is due

	static TcpClient s_client;
	static readonly ConcurrentQueue<(int, byte[])> s_received = new ConcurrentQueue<(int, byte[])>();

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
			s_received.Clear();
			TcpClient client = s_client;
			new Thread(() => ReadFrames(client)) { IsBackground = true }.Start();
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

	// Queues each frame the server sends until the connection ends; one the server closed (not End)
	// sets m_bdisMessage.
	static void ReadFrames(TcpClient client)
	{
		byte[] head = new byte[8];
		try
		{
			Stream stream = client.GetStream();
			while (true)
			{
				stream.ReadExactly(head);
				byte[] payload = new byte[BinaryPrimitives.ReadInt32LittleEndian(head)];
				stream.ReadExactly(payload);
				if (client == s_client)
					s_received.Enqueue((BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4)), payload));
			}
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
		{
			if (client == s_client)
				m_bdisMessage = true;
		}
	}

	/// <summary>
	/// The next received frame, its payload ready for the R_ classes; false when none is waiting.
	/// </summary>
	public static bool ReadPacket(out int nId, out ByteBuffer[] bBuffer)
	{
		(int, byte[]) frame;
		bool bRead = s_received.TryDequeue(out frame);
		nId = frame.Item1;
		bBuffer = bRead ? new[] { new ByteBuffer(frame.Item2) } : null;
		return bRead;
	}

	public static void End()
	{
		if (s_client != null)
			s_client.Close();
		s_client = null;
	}
}
