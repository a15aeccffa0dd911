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
			char[] cTemp = new char[] {'\r', '\n'};
			string[]	szTemp = textFile.text.Split(cTemp,System.StringSplitOptions.RemoveEmptyEntries);
			for( int i=0; i < szTemp.Length; i++ ) {					
				char[] cTemp2 = new char[] {',','\t'};
				string szTemp2 = szTemp[i];
				string[] szTemp3 = szTemp2.Split(cTemp2,2,System.StringSplitOptions.RemoveEmptyEntries);
				string szTemp4 = szTemp3.Length > 1 ? szTemp3[1].Trim() : string.Empty;
				if( szTemp4 != string.Empty ) ltext.Add(szTemp4);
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
