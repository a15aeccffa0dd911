/*
 * Builds and parses the card-info and emoticon packets. Each S_ class writes its fields into a
 * fresh ByteBuffer through PKMAKER in a fixed order. It then hands the bytes to
 * GameSocket.WritePacket under its packet number: 1550 for cards and 1551 for emoticons. Each R_
 * class reads its fields in its constructor, in the same order, from the received buffer. The
 * field order is the wire format, so a writer and its reader must change together.
 */
using UnityEngine;
using System.Collections.Generic;

public class S_CARDINFO
{
	public int nIDX;
	public string szUSERID;
	public int nSTEP;
	public List<stCARDINFO> lCARD;
	
	public S_CARDINFO()
	{
		nIDX                = 0;
		szUSERID            = string.Empty;
		nSTEP               = 0;
		lCARD               = new List<stCARDINFO>();
	}
	
	public void send()
	{
		// Post-increment takes the shared counter's current value and then advances it, so each
		// send gets the next sequence number and any nIDX set beforehand is overwritten.
		nIDX = GameSocket.__IDX++;
		ByteBuffer buff = new ByteBuffer();
		PKMAKER.make_Long(buff,nIDX);
		PKMAKER.make_String(buff,szUSERID);
		PKMAKER.make_Byte(buff,nSTEP);
        // The count goes out as a long before the cards so the reader knows how many card records
        // follow; R_CARDINFO reads it back the same way.
        int nSize = lCARD.Count;
        PKMAKER.make_Long(buff, nSize);
		for(int i=0; i<nSize; i++)
		{
			lCARD[i].get(buff);
		}
		// _nAddPos is passed as the length, so only the bytes written so far are sent.
		GameSocket.WritePacket(1550, buff.array(), buff._nAddPos);
	}
	
	~S_CARDINFO()
	{
	
	}
	
	public void clear()
	{                                                                                                                 
		nIDX                = 0;
		szUSERID            = string.Empty;
		nSTEP               = 0;
        // Each card's own clear runs before the list itself is emptied.
        for (int i = 0; i < lCARD.Count; i++)
        {
            lCARD[i].clear();
        }
        lCARD.Clear();
	}
}

public class S_EMOTICONSEND
{
	public int nIDX;
	public string szID;
	public int nEINDEX;
	
	public S_EMOTICONSEND()
	{
		nIDX                = 0;
		szID                = string.Empty;
		nEINDEX             = 0;
	}
	
	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer buff = new ByteBuffer();
		PKMAKER.make_Long(buff,nIDX);
		PKMAKER.make_String(buff,szID);
		PKMAKER.make_Byte(buff,nEINDEX);
		GameSocket.WritePacket(1551, buff.array(), buff._nAddPos);
	}
	
	~S_EMOTICONSEND()
	{
	
	}
	
	public void clear()
	{                                                                                                                 
		nIDX                = 0;
		szID                = string.Empty;
		nEINDEX             = 0;
	}
}

public class R_EMOTICONSEND
{
	public string szID;
	public int nEINDEX;
	
	public R_EMOTICONSEND(ByteBuffer[] bBuffer)
	{
		// Reads the string, then the byte, the same order S_EMOTICONSEND writes them after its
		// index.
		szID                = PKMAKER.get_String(bBuffer);
		nEINDEX             = PKMAKER.get_Byte(bBuffer);
	}
	
	~R_EMOTICONSEND()
	{
	
	}
	
	public void clear()
	{                                                                                                                 
		szID                = string.Empty;
		nEINDEX             = 0;
	}
}

public class R_CARDINFO
{
	public List<stCARDINFO> lCARD;
	
	public R_CARDINFO(ByteBuffer[] bBuffer)
	{
		int nSize = 0;
		lCARD = new List<stCARDINFO>();
        // A count of zero or less leaves lCARD empty.
        nSize = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<nSize; i++)
		{
			stCARDINFO cardInfo = new stCARDINFO();
			cardInfo.set(bBuffer);
			lCARD.Add(cardInfo);
		}
	}
	
	~R_CARDINFO()
	{
	
	}
	
	public void clear()
	{
        for (int i = 0; i < lCARD.Count; i++)
        {
            lCARD[i].clear();
        }                                                                                                                
		lCARD.Clear();
	}
}
