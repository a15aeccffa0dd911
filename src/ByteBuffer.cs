using System;

/// <summary>
/// A growing byte buffer for one packet's payload: writes append at _nAddPos, reads take from
/// _nReadPos. The layout of what goes in is PKMAKER's.
/// </summary>
public class ByteBuffer
{
	public int _nAddPos;	// bytes written so far
	public int _nReadPos;	// next byte to read
	byte[] _buf;

	public ByteBuffer()
	{
		_buf = new byte[64];
	}

	/// <summary>
	/// A buffer to read a received payload from.
	/// </summary>
	public ByteBuffer(byte[] payload)
	{
		_buf = payload;
		_nAddPos = payload.Length;
	}

	public byte[] array()
	{
		return _buf;
	}

	/// <summary>
	/// Room for n more bytes at the end, growing the array when needed.
	/// </summary>
	public Span<byte> add(int n)
	{
		if (_nAddPos + n > _buf.Length)
			Array.Resize(ref _buf, Math.Max(_buf.Length * 2, _nAddPos + n));
		Span<byte> s = _buf.AsSpan(_nAddPos, n);
		_nAddPos += n;
		return s;
	}

	/// <summary>
	/// The next n bytes written; reading past what was written throws.
	/// </summary>
	public ReadOnlySpan<byte> take(int n)
	{
		ReadOnlySpan<byte> s = _buf.AsSpan(0, _nAddPos).Slice(_nReadPos, n);
		_nReadPos += n;
		return s;
	}
}
