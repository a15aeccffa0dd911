using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The help pages' text table, read like GTEXT from "HELP_TEXT_" + the current language: one
/// "KEY,text" line for each HELPTEXT index, in order.
/// </summary>
public class SceneHelpText
{
	List<string> ltext = new List<string>();
	bool bInit = false;

	public void Reset()
	{
		ltext.Clear();
		bInit = false;
		TextAsset asset = (TextAsset)Resources.Load("HELP_TEXT_" + gPTBuffer.curLanguage, typeof(TextAsset));
		if (asset == null)
			return;
		string[] lines = asset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < lines.Length; i++)
		{
			string[] args = lines[i].Split(new char[] { ',', '\t' }, 2, System.StringSplitOptions.RemoveEmptyEntries);
			if (args.Length > 1 && args[1].Trim() != string.Empty)
				ltext.Add(args[1].Trim());
		}
		bInit = true;
	}

	/// <summary>
	/// Loads on first use; an index past the end gives null.
	/// </summary>
	public string get(HELPTEXT idx)
	{
		if (!bInit)
			Reset();
		int i = (int)idx;
		if (ltext.Count <= i)
			return null;
		return ltext[i];
	}
}
