using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Masks the words of the "SLANG" list (one word a line, in Resources) in text that players wrote,
/// letter for letter with '*', whatever their case.
/// </summary>
public class CSlangFilter
{
	static CSlangFilter _instance;
	public static CSlangFilter Instance
	{
		get
		{
			if (_instance == null)
				_instance = new CSlangFilter();
			return _instance;
		}
	}

	List<string> lwords = new List<string>();

	CSlangFilter()
	{
		TextAsset asset = (TextAsset)Resources.Load("SLANG", typeof(TextAsset));
		if (asset == null)
			return;
		foreach (string line in asset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			if (line.Trim() != string.Empty)
				lwords.Add(line.Trim());
		}
	}

	public string filterSlang(string text)
	{
		foreach (string word in lwords)
			text = Regex.Replace(text, Regex.Escape(word), m => new string('*', m.Length), RegexOptions.IgnoreCase);
		return text;
	}
}
