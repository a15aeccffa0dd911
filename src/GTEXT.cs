using UnityEngine;
using System.Collections.Generic;

public class GTEXT {
	
	public static	List<string>	ltext;
	public static	bool			bInit = false;
	
	/// <summary>
	/// Keeps one entry per non-empty line: the text after the first comma or tab, trimmed. An entry
	/// is indexed by its position among kept lines, so a line with blank or no text shifts every
	/// later index. Returns false when the resource is missing.
	/// </summary>
	public static bool Init(string szFile) {
		TextAsset textFile = (TextAsset)Resources.Load( szFile, typeof(TextAsset) );		
		if( textFile != null ) {
			ltext = new List<string>();
			char[] cLineEnds = new char[] {'\r', '\n'};
			string[]	szLines = textFile.text.Split(cLineEnds,System.StringSplitOptions.RemoveEmptyEntries);
			for( int i=0; i < szLines.Length; i++ ) {					
				char[] cSeparators = new char[] {',','\t'};
				string szLine = szLines[i];
				string[] szParts = szLine.Split(cSeparators,2,System.StringSplitOptions.RemoveEmptyEntries);
				string szText = szParts.Length > 1 ? szParts[1].Trim() : string.Empty;
				if( szText != string.Empty ) ltext.Add(szText);
			}			
		} else {
			return false;
		}		
		return true;
	}

	public static void Reset() {
		bInit = Init("GAME_TEXT_" + gPTBuffer.curLanguage );
	}

	public static string get(GTEXTIDX textidx) {		
		// Loads on first use. If loading fails, bInit stays false and the load is tried again on
		// the next call.
		if(!bInit) Reset();
		int i = (int)textidx;
		// An index past the end, or a table never loaded, returns null.
		if( ltext == null || ltext.Count <= i )  return null;
		return ltext[i];
	}
}
