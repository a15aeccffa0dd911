// Stand-in for the Unity engine (UnityEngine.Resources, TextAsset): loads from the Resources folder
// beside the program instead of the packed assets: a .txt file as a TextAsset, a .wav file as an
// AudioClip, a .png file as a Texture2D (not decoded); null when there is no such file.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
			{
				TextAsset t = new TextAsset();
				t.name = name;
				t.text = File.ReadAllText(file + ".txt");
				return t;
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) && File.Exists(file + ".wav"))
			{
				AudioClip clip = new AudioClip();
				clip.name = name;
				return clip;
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) && File.Exists(file + ".png"))
			{
				Texture2D tex = Texture2D.FromImage(File.ReadAllBytes(file + ".png"));
				tex.name = name;
				return tex;
			}
			return null;
		}
	}
}
