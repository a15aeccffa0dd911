// Stand-in for the game server and its photo/file host: deals each client that connects a game start
// as a server does (one 1550 frame: a count of 52, then the client's 13 cards from a shuffled deck
// and 729, the hidden card, for each card of the three other seats, each an int32), prints each
// packet the client sends (frame: int32 payload length, int32 packet id, payload; little-endian) and
// serves and stores files over HTTP. It decides nothing else of the game.
// Usage: GameServer --port N --http M <folder>   (listens on 127.0.0.1)
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

static class Program
{
	static int Main(string[] args)
	{
		int port = 0, http = 0;
		string folder = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--port") port = int.Parse(args[++i]);
			else if (args[i] == "--http") http = int.Parse(args[++i]);
			else folder = args[i];
		}
		if (port == 0 || http == 0 || folder == null)
		{
			Console.Error.WriteLine("usage: GameServer --port N --http M <folder>");
			return 2;
		}

		Directory.CreateDirectory(folder);
		TcpListener tcp = new TcpListener(IPAddress.Loopback, port);
		tcp.Start();
		HttpListener web = new HttpListener();
		web.Prefixes.Add("http://127.0.0.1:" + http + "/");
		web.Start();
		Console.WriteLine("packets on 127.0.0.1:" + port + ", files of " + Path.GetFullPath(folder) + " on http://127.0.0.1:" + http + "/");

		Task.Run(() => ServeFiles(web, folder));
		while (true)
		{
			TcpClient client = tcp.AcceptTcpClient();
			Task.Run(() => ReadPackets(client));
		}
	}

	static void ReadPackets(TcpClient client)
	{
		Console.WriteLine("client connected");
		using (client)
		{
			Stream s = client.GetStream();
			s.Write(GameStart());
			byte[] head = new byte[8];
			while (ReadAll(s, head))
			{
				int len = BinaryPrimitives.ReadInt32LittleEndian(head);
				int id = BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
				byte[] payload = new byte[len];
				if (!ReadAll(s, payload))
					break;
				Console.WriteLine("packet " + id + " length " + len + ": " + BitConverter.ToString(payload).Replace('-', ' '));
			}
		}
		Console.WriteLine("client closed");
	}

	static byte[] GameStart()
	{
		int[] deck = new int[52];
		for (int i = 0; i < 52; i++)
			deck[i] = i + 1;
		Random.Shared.Shuffle(deck);
		byte[] frame = new byte[8 + 4 + 52 * 4];
		BinaryPrimitives.WriteInt32LittleEndian(frame, frame.Length - 8);
		BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), 1550);
		BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(8), 52);
		for (int i = 0; i < 52; i++)
			BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(12 + i * 4), i < 13 ? deck[i] : 729);
		Console.WriteLine("dealt " + string.Join(" ", deck[..13]));
		return frame;
	}

	static bool ReadAll(Stream s, byte[] buf)
	{
		try
		{
			s.ReadExactly(buf);
			return true;
		}
		catch (Exception e) when (e is EndOfStreamException || e is IOException)
		{
			return false;
		}
	}

	// GET serves a file of the folder; POST stores the body, or each file of a multipart form,
	// in the folder.
	static void ServeFiles(HttpListener web, string folder)
	{
		while (true)
		{
			HttpListenerContext ctx = web.GetContext();
			string name = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
			string path = Path.GetFullPath(Path.Combine(folder, name));
			HttpListenerResponse res = ctx.Response;
			if (!path.StartsWith(Path.GetFullPath(folder)))
				res.StatusCode = 403;
			else if (ctx.Request.HttpMethod == "POST")
			{
				MemoryStream body = new MemoryStream();
				ctx.Request.InputStream.CopyTo(body);
				string type = ctx.Request.ContentType ?? "";
				int b = type.IndexOf("boundary=");
				if (b >= 0)
					StoreParts(body.ToArray(), "--" + type.Substring(b + 9).Trim('"'), folder);
				else
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, body.ToArray());
					Console.WriteLine("stored " + name + " (" + body.Length + " bytes)");
				}
			}
			else if (File.Exists(path))
			{
				byte[] data = File.ReadAllBytes(path);
				res.OutputStream.Write(data, 0, data.Length);
				Console.WriteLine("served " + name);
			}
			else
				res.StatusCode = 404;
			res.Close();
		}
	}

	// Each part that names a filename is stored under that name.
	static void StoreParts(byte[] body, string boundary, string folder)
	{
		Encoding latin = Encoding.Latin1;	// one char per byte, so indexes match the body's
		string text = latin.GetString(body);
		foreach (string part in text.Split(boundary))
		{
			int f = part.IndexOf("filename=\"");
			int end = part.IndexOf("\r\n\r\n");
			if (f < 0 || end < 0)
				continue;
			string file = Path.GetFileName(part.Substring(f + 10, part.IndexOf('"', f + 10) - f - 10));
			string data = part.Substring(end + 4);
			data = data.EndsWith("\r\n") ? data.Substring(0, data.Length - 2) : data;
			File.WriteAllBytes(Path.Combine(folder, file), latin.GetBytes(data));
			Console.WriteLine("stored " + file + " (" + data.Length + " bytes)");
		}
	}
}
