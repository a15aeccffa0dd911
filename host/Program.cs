// The start: connects to the game server, builds the game scene and runs it at 60 frames a second,
// printing what is shown (each active, enabled label's text and sprite's name with its object path):
// all of it on the first frame, then what each frame adds (+) and takes away (-).
// Usage: Host <game server host:port> <file host URL> <ENGLISH|INDONESIA> <seconds>
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 4)
		{
			Console.Error.WriteLine("usage: Host <game server host:port> <file host URL> <ENGLISH|INDONESIA> <seconds>");
			return 2;
		}
		int colon = args[0].LastIndexOf(':');
		string host = args[0].Substring(0, colon);
		int port = int.Parse(args[0].Substring(colon + 1));
		AvtDownloader.photoHost = args[1].EndsWith("/") ? args[1] : args[1] + "/";
		gPTBuffer.curLanguage = Enum.Parse<LANGUAGE>(args[2], true);
		float seconds = float.Parse(args[3], CultureInfo.InvariantCulture);

		if (!GameSocket.Connect(host, port))
			Console.WriteLine("no game server at " + args[0]);
		Scene.Build(RuntimePlatform.WindowsPlayer, 960, 640);

		List<string> before = new List<string>();
		for (int frame = 1; frame <= (int)Math.Round(seconds / Scene.FrameTime) && !Application.isQuitRequested; frame++)
		{
			Scene.Frame();
			List<string> now = Scene.Shown();
			List<string> added = Minus(now, before), gone = Minus(before, now);
			if (added.Count + gone.Count > 0)
				Console.WriteLine("--- " + (frame * Scene.FrameTime).ToString("0.00", CultureInfo.InvariantCulture) + " s");
			foreach (string line in gone)
				Console.WriteLine("- " + line);
			foreach (string line in added)
				Console.WriteLine("+ " + line);
			before = now;
		}
		if (Application.isQuitRequested)
			Console.WriteLine("the game asked to quit");
		GameSocket.End();
		return 0;
	}

	// The lines of a not in b, each as many times as it is missing.
	static List<string> Minus(List<string> a, List<string> b)
	{
		List<string> rest = new List<string>(b), missing = new List<string>();
		foreach (string line in a)
		{
			if (!rest.Remove(line))
				missing.Add(line);
		}
		return missing;
	}
}
