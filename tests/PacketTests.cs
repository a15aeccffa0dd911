/*
 * Checks the wire format of packets against a loopback TcpListener that stands in as the server.
 * The constructor connects GameSocket to an OS-chosen port and accepts the server end. Sent frames
 * are then read back as an int32 payload length, an int32 id and the payload. Replies are built by
 * hand with a BinaryWriter and decoded by passing ByteBuffer arrays to packet constructors or
 * set(). GameSocket is static, so Dispose must end it before the next test connects.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class PacketTests : IDisposable
{
	TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	TcpClient server;

	public PacketTests()
	{
		listener.Start();
		// Connect has to succeed before AcceptTcpClient, which blocks until the client's
		// connection arrives.
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		server = listener.AcceptTcpClient();
	}

	public void Dispose()
	{
		GameSocket.End();
		server.Dispose();
		listener.Stop();
	}

	(int id, byte[] payload) ReadFrame()
	{
		BinaryReader r = new BinaryReader(server.GetStream());
		int len = r.ReadInt32();
		int id = r.ReadInt32();
		// The length read first counts only the payload, not the id that follows it.
		return (id, r.ReadBytes(len));
	}

	static void WriteString(BinaryWriter w, string s)
	{
		byte[] b = Encoding.UTF8.GetBytes(s);
		// The prefix counts UTF-8 bytes, not characters, as a little-endian int16.
		w.Write((short)b.Length);
		w.Write(b);
	}

	[Fact]
	public void SendWritesOneFrameWithIdAndFieldsInOrder()
	{
		S_PUSHMESSAGESEND p = new S_PUSHMESSAGESEND();
		p.nTYPE = 1;
		p.nWAY = 4;
		p.szID = "abc";
		p.szMSG = "hi";
		p.send();

		var (id, payload) = ReadFrame();
		Assert.Equal(3005, id);
		// Here nTYPE and nWAY travel as one byte each, 1 and 4. "abc" becomes the prefix 3,0 and
		// then its bytes, and "hi" becomes 2,0 and then its bytes.
		Assert.Equal(new byte[] { 1, 4, 3, 0, (byte)'a', (byte)'b', (byte)'c', 2, 0, (byte)'h', (byte)'i' }, payload);
	}

	/// <summary>
	/// The reply is laid out as a result byte, the sid string, a limit byte, an int32 item count,
	/// each item's code string and two ints, and then four gold ints (10..13).
	/// </summary>
	static R_INFO_SAFEBOXINFOREQ SafeBoxReply(params (string code, int hi, int lo)[] items)
	{
		MemoryStream m = new MemoryStream();
		BinaryWriter w = new BinaryWriter(m);
		w.Write((byte)1);
		WriteString(w, "sid");
		w.Write((byte)3);
		w.Write(items.Length);
		foreach (var it in items)
		{
			WriteString(w, it.code);
			w.Write(it.hi);
			w.Write(it.lo);
		}
		w.Write(10); w.Write(11); w.Write(12); w.Write(13);
		return new R_INFO_SAFEBOXINFOREQ(new[] { new ByteBuffer(m.ToArray()) });
	}

	[Fact]
	public void ReceiveDecodesSafeBoxListThenGold()
	{
		R_INFO_SAFEBOXINFOREQ r = SafeBoxReply(("G1", 0, 500), ("G2", 1, -7));

		Assert.Equal(1, r.nRESULT);
		Assert.Equal("sid", r.szSAFESID);
		Assert.Equal(3, r.nLIMITCOUNT);
		Assert.Equal(2, r.lITEMINFO.Count);
		Assert.Equal(("G1", 0, 500), (r.lITEMINFO[0].szGOLDCODE, r.lITEMINFO[0].nGOLD_H, r.lITEMINFO[0].nGOLD_L));
		Assert.Equal(("G2", 1, -7), (r.lITEMINFO[1].szGOLDCODE, r.lITEMINFO[1].nGOLD_H, r.lITEMINFO[1].nGOLD_L));
		Assert.Equal((10, 11, 12, 13), (r.nMYGOLD_H, r.nMYGOLD_L, r.nSAFEGOLD_H, r.nSAFEGOLD_L));
	}

	[Fact]
	public void EmptyListLeavesGoldInPlace()
	{
		R_INFO_SAFEBOXINFOREQ r = SafeBoxReply();

		Assert.Empty(r.lITEMINFO);
		Assert.Equal((10, 11, 12, 13), (r.nMYGOLD_H, r.nMYGOLD_L, r.nSAFEGOLD_H, r.nSAFEGOLD_L));
	}

	[Fact]
	public void NestedRecordRoundTrips()
	{
		stGAMEROOMINFO a = new stGAMEROOMINFO();
		a.nNO = 77;
		a.szNAME = "room";
		a.nSEX3 = 1;
		a.stPHOTO3.nCONN = 2;
		a.stPHOTO3.szPHOTO = "p3.jpg";
		a.stPHOTO3.nPHOTOVER = 9;
		a.stPHOTO5.szPHOTO = "p5.jpg";
		a.nMAX_LIMIT_LO = 123456;
		a.nIPBLOCK = 1;
		ByteBuffer b = new ByteBuffer();
		a.get(b);

		stGAMEROOMINFO c = new stGAMEROOMINFO();
		// Only the bytes written so far, up to _nAddPos, are copied. The read position can then be
		// compared with the write position to show that set consumed exactly what get wrote.
		ByteBuffer[] read = { new ByteBuffer(b.array()[..b._nAddPos]) };
		c.set(read);

		Assert.Equal(b._nAddPos, read[0]._nReadPos);
		Assert.Equal((77, "room", 1, 123456, 1), (c.nNO, c.szNAME, c.nSEX3, c.nMAX_LIMIT_LO, c.nIPBLOCK));
		Assert.Equal((2, "p3.jpg", 9), (c.stPHOTO3.nCONN, c.stPHOTO3.szPHOTO, c.stPHOTO3.nPHOTOVER));
		Assert.Equal("p5.jpg", c.stPHOTO5.szPHOTO);
	}

	[Fact]
	public void SequenceNumberCountsUpAcrossSends()
	{
		S_EMOTICONSEND e = new S_EMOTICONSEND();
		// __IDX is static. Each send writes its current value into the first four payload bytes
		// and then increments it.
		int first = GameSocket.__IDX;
		e.send();
		e.send();

		Assert.Equal(first, BitConverter.ToInt32(ReadFrame().payload, 0));
		Assert.Equal(first + 1, BitConverter.ToInt32(ReadFrame().payload, 0));
		Assert.Equal(first + 2, GameSocket.__IDX);
	}

	[Fact]
	public void AConnectionTheServerClosedIsLost()
	{
		GameSocket.m_bdisMessage = false;
		server.Dispose();
		// Polls for up to 200 × 10 ms = 2 s for the socket to notice the closed server end. The
		// flag is cleared again afterwards so later tests start clear.
		for (int i = 0; i < 200 && !GameSocket.m_bdisMessage; i++)
			Thread.Sleep(10);

		Assert.True(GameSocket.m_bdisMessage);
		GameSocket.m_bdisMessage = false;
	}

	[Fact]
	public void NonAsciiStringCountsUtf8Bytes()
	{
		stSTRING s = new stSTRING();
		s.szVALUE = "안녕 é";
		ByteBuffer b = new ByteBuffer();
		s.get(b);

		// "안녕" is two 3-byte syllables, which with the space and the 2-byte "é" gives 6 + 1 + 2 =
		// 9 bytes; the 2-byte prefix makes 11.
		Assert.Equal(9, BitConverter.ToInt16(b.array(), 0));
		Assert.Equal(11, b._nAddPos);
		stSTRING t = new stSTRING();
		t.set(new[] { b });
		Assert.Equal("안녕 é", t.szVALUE);
	}
}
