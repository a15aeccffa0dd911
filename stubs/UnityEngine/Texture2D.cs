// Stand-in for the Unity engine (UnityEngine.Texture, Texture2D, TextureFormat): only a picture's size
// is kept. There is no renderer, so pixels read from the screen are blank; EncodeToPNG writes
// them as a real PNG file.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// From the bytes of an image file: the size is read from a PNG header; other files give 8x8.
		internal static Texture2D FromImage(byte[] bytes)
		{
			Texture2D t = new Texture2D(8, 8, TextureFormat.RGB24, false);
			if (bytes.Length >= 24 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G')
			{
				t.width = BigEndian(bytes, 16);
				t.height = BigEndian(bytes, 20);
			}
			return t;
		}

		static int BigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}

		// Nothing is drawn, so the pixels stay blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		// A PNG of the texture's size, black RGB pixels.
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++)
					z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			PutBigEndian(header, 0, width);
			PutBigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutBigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			PutBigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = Crc(head, 4, 4, 0xFFFFFFFF);
			crc = Crc(data, 0, data.Length, crc) ^ 0xFFFFFFFF;
			byte[] tail = new byte[4];
			PutBigEndian(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(byte[] b, int at, int count, uint c)
		{
			for (int i = at; i < at + count; i++)
			{
				c ^= b[i];
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c;
		}
	}
}
