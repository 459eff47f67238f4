/*
 * Decodes a user profile reply from one buffer in a strict sequence: three strings, a byte, two
 * nested structures filled by their own set(), a run of int and byte fields, a status string, then
 * three count-prefixed lists of integer, string and byte entries. Every read consumes the next
 * value, so changing the order or the reader used for a field misaligns everything after it.
 * clear() resets the scalars, the nested structures and each list entry before emptying the lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class R_LOBBYUSERINFOREQUEST
{
	public String      szID;
	public String      szNAME;
	public String      szAGE;
	public int         nSEX;
	public stLEVEL     stLV;
	public stPHOTO_INFO stPHOTO;
	public int         nHMONEY;
	public int         nLMONEY;
	public int         nGAME;
	public int         nWIN;
	public int         nLOSE;
	public int         nDISCOUNT;
	public int nISFRIEND;
	public int nLIKECNT;
	public String szSTATUSMSG;
	public int nGAMETYPE;
	public List<stINFO_INTEGER> lDVALUES = new List<stINFO_INTEGER>();
	public List<stINFO_STRING> lSVALUES = new List<stINFO_STRING>();
	public List<stINFO_BYTE> lBVALUES = new List<stINFO_BYTE>();
	
	public R_LOBBYUSERINFOREQUEST( ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		szNAME = PKMAKER.get_String(bBuffer);
		szAGE = PKMAKER.get_String(bBuffer);
		nSEX = PKMAKER.get_Byte(bBuffer);
		// The nested structures read their own fields from the same buffer, between the sex byte
		// and the money values.
		stLV = new stLEVEL();
		stLV.set(bBuffer);
		stPHOTO = new stPHOTO_INFO();
		stPHOTO.set(bBuffer);
		nHMONEY = PKMAKER.get_Long(bBuffer);
		nLMONEY = PKMAKER.get_Long(bBuffer);
		nGAME = PKMAKER.get_Long(bBuffer);
		nWIN = PKMAKER.get_Long(bBuffer);
		nLOSE = PKMAKER.get_Long(bBuffer);
		nDISCOUNT = PKMAKER.get_Long(bBuffer);
		nISFRIEND = PKMAKER.get_Byte(bBuffer);
		nLIKECNT = PKMAKER.get_Long(bBuffer);
		szSTATUSMSG = PKMAKER.get_String(bBuffer);
		nGAMETYPE = PKMAKER.get_Byte(bBuffer);
		// Each list is preceded by its own count, and LOOPCNT is reused for all three, so a count
		// of 0 leaves that list empty and moves straight on to the next count.
		int LOOPCNT = 0;
		lDVALUES = new List<stINFO_INTEGER>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stINFO_INTEGER c = new stINFO_INTEGER();
			c.set(bBuffer);
			lDVALUES.Add(c);
		}
		LOOPCNT = 0;
		lSVALUES = new List<stINFO_STRING>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stINFO_STRING c = new stINFO_STRING();
			c.set(bBuffer);
			lSVALUES.Add(c);
		}
		LOOPCNT = 0;
		lBVALUES = new List<stINFO_BYTE>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stINFO_BYTE c = new stINFO_BYTE();
			c.set(bBuffer);
			lBVALUES.Add(c);
		}
	}
	~R_LOBBYUSERINFOREQUEST()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szNAME = string.Empty;
		szAGE = string.Empty;
		nSEX = 0;
		stLV.clear();
		stPHOTO.clear();
		nHMONEY = 0;
		nLMONEY = 0;
		nGAME = 0;
		nWIN = 0;
		nLOSE = 0;
		nDISCOUNT = 0;
		nISFRIEND = 0;
		nLIKECNT = 0;
		szSTATUSMSG = string.Empty;
		nGAMETYPE = 0;
		for(int i = 0; i < lDVALUES.Count;++i)
		{
			stINFO_INTEGER t = lDVALUES[i];
			t.clear();
		}
		lDVALUES.Clear();
		for(int i = 0; i < lSVALUES.Count;++i)
		{
			stINFO_STRING t = lSVALUES[i];
			t.clear();
		}
		lSVALUES.Clear();
		for(int i = 0; i < lBVALUES.Count;++i)
		{
			stINFO_BYTE t = lBVALUES[i];
			t.clear();
		}
		lBVALUES.Clear();
	}
}
