using System;
using System.Buffers.Binary;
using System.Text;

/// <summary>
/// Writes and reads the payload fields, little-endian: a byte as 1 byte, a long as a 32-bit int,
/// a string as an int16 byte count and its UTF-8 bytes. The get_ calls read from bBuffer[0] and
/// advance it.
/// </summary>
public static class PKMAKER
{
	public static void make_Byte(ByteBuffer bBuffer, int nValue)
	{
		bBuffer.add(1)[0] = (byte)nValue;
	}

	public static void make_Long(ByteBuffer bBuffer, int nValue)
	{
		BinaryPrimitives.WriteInt32LittleEndian(bBuffer.add(4), nValue);
	}

	public static void make_String(ByteBuffer bBuffer, string szValue)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(szValue);
		BinaryPrimitives.WriteInt16LittleEndian(bBuffer.add(2), (short)bytes.Length);
		bytes.AsSpan().CopyTo(bBuffer.add(bytes.Length));
	}

	public static int get_Byte(ByteBuffer[] bBuffer)
	{
		return bBuffer[0].take(1)[0];
	}

	public static int get_Long(ByteBuffer[] bBuffer)
	{
		return BinaryPrimitives.ReadInt32LittleEndian(bBuffer[0].take(4));
	}

	public static string get_String(ByteBuffer[] bBuffer)
	{
		int nLen = BinaryPrimitives.ReadInt16LittleEndian(bBuffer[0].take(2));
		return Encoding.UTF8.GetString(bBuffer[0].take(nLen));
	}
}
