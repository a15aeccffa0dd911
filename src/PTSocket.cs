/*
 * Message classes for a socket protocol, plus two localized text tables. Each S_ class holds
 * request fields; its send writes them with PKMAKER into a ByteBuffer in a fixed order and passes
 * the packet id and the written bytes to GameSocket.WritePacket. Each R_ class reads its reply in
 * its constructor from a ByteBuffer array, and the reads must follow the reply's layout exactly.
 * LTEXTMSG and LTEXTUI load a text asset named after the current language from Resources into a
 * static list, which get indexes by enum value.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Net.Sockets;

/// <summary>
/// Request for a share reward; clear returns every field to its constructor default.
/// </summary>
public class S_INFO_FBCASESHAREREWARD
{
	public string		szID;
	public string		szSID;
    public int			nLANG;
    public string	    szGAMECODE;
	public string szCASECD;
	public string szFACEBOOKIDNO;
	public int nMSGIDX_H;
	public int nMSGIDX_L;


	public S_INFO_FBCASESHAREREWARD()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szCASECD = string.Empty;
		szFACEBOOKIDNO = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
    }

    /// <summary>
    /// The write order here is the packet layout, so reordering or adding a write changes what the
    /// receiver reads.
    /// </summary>
    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, szID);
        PKMAKER.make_String(bBuffer, szSID);
        PKMAKER.make_Byte(bBuffer, nLANG);
        PKMAKER.make_String(bBuffer, szGAMECODE);
        PKMAKER.make_String(bBuffer, szCASECD);
        PKMAKER.make_String(bBuffer, szFACEBOOKIDNO);

		PKMAKER.make_Long(bBuffer, nMSGIDX_H);
		PKMAKER.make_Long(bBuffer, nMSGIDX_L);


        // Only the bytes up to _nAddPos are sent, not the whole backing array.
        GameSocket.WritePacket((int)IK.S_INFO_FBCASESHAREREWARD, bBuffer.array(), bBuffer._nAddPos);
    }


    ~S_INFO_FBCASESHAREREWARD()
	{
		
	}


	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szCASECD = string.Empty;
		szFACEBOOKIDNO = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
	}
}

/// <summary>
/// Reply that holds only a result message string.
/// </summary>
public class R_INFO_FBCASESHAREREWARD
{
	public		string		szRESULTMSG;

	public R_INFO_FBCASESHAREREWARD(ByteBuffer[] bBuffer)
    {
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}


	~R_INFO_FBCASESHAREREWARD()
	{
		
	}


	public void clear()
	{
		szRESULTMSG = string.Empty;
	}
}






/// <summary>
/// Reply with a URL string followed by a game-codes string, read in that order.
/// </summary>
public class R_INFO_EVENTWEBURL
{
	public string szURL;
	public string szGAMECODES;

	public R_INFO_EVENTWEBURL(ByteBuffer[] bBuffer)
	{
		szURL = PKMAKER.get_String(bBuffer);
		szGAMECODES = PKMAKER.get_String(bBuffer);
	}


	~R_INFO_EVENTWEBURL()
	{
		
	}


	public void clear()
	{
		szURL = string.Empty;
		szGAMECODES = string.Empty;
	}
}


public class S_INFO_SAFEBOXINFOREQ
{
	public string		szID;
	public string		szSID;
	public int			nLANG;
	public string		szGAMECODE;

	
	public S_INFO_SAFEBOXINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}


    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, szID);
        PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Byte(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

        GameSocket.WritePacket((int)IK.S_INFO_SAFEBOXINFOREQ, bBuffer.array(), bBuffer._nAddPos);
    }

	
	~S_INFO_SAFEBOXINFOREQ()
	{
		
	}


	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

public class R_INFO_SAFEBOXINFOREQ
{
	public int nRESULT;
	public string szSAFESID;
	public int nLIMITCOUNT;
	public List<stINFO_SAFEGOLDINFO> lITEMINFO;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public int nSAFEGOLD_H;
	public int nSAFEGOLD_L;

	/// <summary>
	/// The list length is read before the entries, and each entry's set reads its own fields. The
	/// gold values after the list are therefore read correctly only if every entry is fully read. A
	/// count of zero or less leaves the list empty.
	/// </summary>
	public R_INFO_SAFEBOXINFOREQ(ByteBuffer[] bBuffer)
	{
		nRESULT = PKMAKER.get_Byte(bBuffer);
		szSAFESID = PKMAKER.get_String(bBuffer);
		nLIMITCOUNT = PKMAKER.get_Byte(bBuffer);

		int nListCount = 0;
		lITEMINFO = new List<stINFO_SAFEGOLDINFO>();
		nListCount = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < nListCount; i++)
		{
			stINFO_SAFEGOLDINFO stITEMINFO = new stINFO_SAFEGOLDINFO();
			stITEMINFO.set(bBuffer);
			lITEMINFO.Add(stITEMINFO);
		}

		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_H = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_L = PKMAKER.get_Long(bBuffer);
	}

	
	~R_INFO_SAFEBOXINFOREQ()
	{
		
	}


	/// <summary>
	/// Clears each entry before emptying the list.
	/// </summary>
	public void clear()
	{
		nRESULT = 0;
		szSAFESID = string.Empty;
		nLIMITCOUNT = 0;
		for(int i = 0; i < lITEMINFO.Count; i++)
		{
			stINFO_SAFEGOLDINFO stITEMINFO = lITEMINFO[i];
			stITEMINFO.clear();
		}
		lITEMINFO.Clear();
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
		nSAFEGOLD_H = 0;
		nSAFEGOLD_L = 0;
	}
}


public class S_INFO_SAFEBOXIOREQ
{
	public string		szID;
	public string		szSID;
	public int			nLANG;
	public string		szGAMECODE;
	/// <summary>
	/// These strings are sent in the order shown, between the game code and the requested amount.
	/// </summary>
	public string		szTYPE;
	public string		szGOLDCODE;
	public string		szSESSIONID;
	public int			nREQGOLD_H;
	public int			nREQGOLD_L;

	public S_INFO_SAFEBOXIOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTYPE = string.Empty;
		szGOLDCODE = string.Empty;
		szSESSIONID = string.Empty;
		nREQGOLD_H = 0;
		nREQGOLD_L = 0;
	}


    public void send()
    {
        ByteBuffer bBuffer = new ByteBuffer();

        PKMAKER.make_String(bBuffer, szID);
        PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Byte(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szTYPE);
		PKMAKER.make_String(bBuffer, szGOLDCODE);
		PKMAKER.make_String(bBuffer, szSESSIONID);
        PKMAKER.make_Long(bBuffer, nREQGOLD_H);
        PKMAKER.make_Long(bBuffer, nREQGOLD_L);

        // A gold deposit or withdrawal: the requested amount is split into high and low halves
        // like the other gold values.
        GameSocket.WritePacket((int)IK.S_INFO_SAFEBOXIOREQ, bBuffer.array(), bBuffer._nAddPos);
    }
	

	~S_INFO_SAFEBOXIOREQ()
	{
		
	}


	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTYPE = string.Empty;
		szGOLDCODE = string.Empty;
		szSESSIONID = string.Empty;
		nREQGOLD_H = 0;
		nREQGOLD_L = 0;
	}
}


public class R_INFO_SAFEBOXIOREQ
{
	public int nRESULT;
	public int nLIMITCOUNT;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public int nSAFEGOLD_H;
	public int nSAFEGOLD_L;

	/// <summary>
	/// The result and limit count come first, followed by the player's gold and then the safe box's
	/// gold.
	/// </summary>
	public R_INFO_SAFEBOXIOREQ(ByteBuffer[] bBuffer)
	{
		nRESULT = PKMAKER.get_Byte(bBuffer);
		nLIMITCOUNT = PKMAKER.get_Byte(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_H = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_L = PKMAKER.get_Long(bBuffer);
	}

	
	~R_INFO_SAFEBOXIOREQ()
	{
		
	}


	public void clear()
	{
		nRESULT = 0;
		nLIMITCOUNT = 0;
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
		nSAFEGOLD_H = 0;
		nSAFEGOLD_L = 0;
	}
}





public class LTEXTMSG
{
  public static List<string> ltext;
  public LTEXTMSG()
    :base()
  {
  }
  public static bool bInit = false;
  /// <summary>
  /// Any loaded lines are cleared before the asset is checked, so a failed load leaves the list
  /// empty and returns false.
  /// </summary>
  public static bool Init(string szFile)
  {
    TextAsset asset = (TextAsset)Resources.Load(szFile, typeof(TextAsset));
    if (ltext != null && ltext.Count > 0)
      ltext.Clear();
    if (asset != null)
    {
      if (ltext == null)
        ltext = new List<string>();
      char[] split1 = { '\r', '\n' };
      string[] lines = asset.text.Split(split1, StringSplitOptions.RemoveEmptyEntries);
      // The index get uses is the position in the list, not any key in the file. Lines with no
      // text are dropped, so "0,Hello", "1," and "2,Bye" give the list "Hello", "Bye", and index 1
      // returns "Bye".
      for (int i = 0; i < lines.Length; i++)
      {
        char[] split2 = { ',', '\t' };
        string line = lines[i];
        // Only the first comma or tab splits a line, so the text after it may itself contain
        // commas. A line with no separator, or nothing after it, gives a single part: no text.
        string[] args = line.Split(split2, 2, StringSplitOptions.RemoveEmptyEntries);
        string text = args.Length > 1 ? args[1].Trim() : string.Empty;
        if (text != string.Empty)
          ltext.Add(text);
      }
    }
    else
    {
      return false;
    }
    return true;
  }
  /// <summary>
  /// Reloads the table using gPTBuffer.curLanguage, for example after the language changes.
  /// </summary>
  public static void Reset()
  {
    bInit = Init("L_TEXT_MSG_" + gPTBuffer.curLanguage);
  }
  public static string get(LTEXTMSGIDX textidx)
  {
    // If loading fails, bInit stays false, so each get tries the load again.
    if (!bInit)
      bInit = Init("L_TEXT_MSG_" + gPTBuffer.curLanguage);
    int nidx = (int)textidx;
    // An index past the end, or a table never loaded, gives null instead of throwing.
    if (ltext == null || ltext.Count <= nidx)
      return null;
    return ltext[nidx];
  }
}
//--------------------------------------------
public class LTEXTUI
{
  public static List<string> ltext;
  public LTEXTUI()
    :base()
  {
  }
  public static bool bInit = false;
  /// <summary>
  /// Follows the same loading rules as LTEXTMSG.Init, for the UI text table.
  /// </summary>
  public static bool Init(string szFile)
  {
    TextAsset asset = (TextAsset)Resources.Load(szFile, typeof(TextAsset));
    if (ltext != null && ltext.Count > 0)
      ltext.Clear();
    if (asset != null)
    {
      if (ltext == null)
        ltext = new List<string>();
      char[] split1 = { '\r', '\n' };
      string[] lines = asset.text.Split(split1, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < lines.Length; i++)
      {
        char[] split2 = { ',', '\t' };
        string line = lines[i];
        string[] args = line.Split(split2, 2, StringSplitOptions.RemoveEmptyEntries);
        string text = args.Length > 1 ? args[1].Trim() : string.Empty;
        if (text != string.Empty)
          ltext.Add(text);
      }
    }
    else
    {
      return false;
    }
    return true;
  }
  public static void Reset()
  {
    bInit = Init("L_TEXT_UI_" + gPTBuffer.curLanguage);
  }
  public static string get(LTEXTUIIDX textidx)
  {
    // Loads through Reset, so a failed load is retried on each call.
    if (!bInit)
      Reset();
    int nidx = (int)textidx;
    if (ltext == null || ltext.Count <= nidx)
      return null;
    return ltext[nidx];
  }
}
