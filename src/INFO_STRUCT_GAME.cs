/// <summary>
/// Defines message records for a binary game protocol. Each record pairs public fields with a set
/// that reads them in sequence from a ByteBuffer array through PKMAKER, and a get that writes them
/// back to a ByteBuffer in the same order. Records nest: list-bearing types read a Long count and
/// then that many child records, and R_INFO_CONNECTREQ builds several of them into one reply parsed
/// entirely in its constructor. Outgoing S_ classes serialize their fields into a fresh buffer and
/// pass it to GameSocket.WritePacket with a numeric id, while R_ classes parse a received buffer
/// once, at construction. The order of each field and whether it is a Byte, Long or String is the
/// wire layout, so it must stay in step with the peer.
/// </summary>
public class stINFO_GOLDBOXMSG{
	/// <summary>
	/// nHMSGIDX and nLMSGIDX travel as two independent Longs; no shown code combines them, so each
	/// is copied as it is.
	/// </summary>
	public int nHMSGIDX;
	public int nLMSGIDX;
	public string szFROMID;
	public string szFROMNICK;
	public int nFROMSEX;
	public string szPHOTO;
	public string szMSG;
	public int nRECGOLD;
	/// <summary>
	/// Starts every string as string.Empty, so no field is null when get serializes an instance
	/// that set never filled.
	/// </summary>
	public stINFO_GOLDBOXMSG()
	{
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		szFROMID = string.Empty;
		szFROMNICK = string.Empty;
		nFROMSEX = 0;
		szPHOTO = string.Empty;
		szMSG = string.Empty;
		nRECGOLD = 0;
	}
	~stINFO_GOLDBOXMSG()
	{
	}
	/// <summary>
	/// Reads the fields from bBuffer in exactly the order get writes them. nFROMSEX is the only
	/// Byte-width field and the rest are Longs or Strings. Swapping two reads or changing a width
	/// shifts every field read after it.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		nHMSGIDX = PKMAKER.get_Long(bBuffer);
		nLMSGIDX = PKMAKER.get_Long(bBuffer);
		szFROMID = PKMAKER.get_String(bBuffer);
		szFROMNICK = PKMAKER.get_String(bBuffer);
		nFROMSEX = PKMAKER.get_Byte(bBuffer);
		szPHOTO = PKMAKER.get_String(bBuffer);
		szMSG = PKMAKER.get_String(bBuffer);
		nRECGOLD = PKMAKER.get_Long(bBuffer);
	}
	/// <summary>
	/// Writes the same eight fields with the same widths and in the same order that set reads them.
	/// </summary>
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nHMSGIDX);
		PKMAKER.make_Long(bBuffer, nLMSGIDX);
		PKMAKER.make_String(bBuffer , szFROMID);
		PKMAKER.make_String(bBuffer , szFROMNICK);
		PKMAKER.make_Byte(bBuffer, nFROMSEX);
		PKMAKER.make_String(bBuffer , szPHOTO);
		PKMAKER.make_String(bBuffer , szMSG);
		PKMAKER.make_Long(bBuffer, nRECGOLD);
	}
	/// <summary>
	/// Restores the constructor's values so the instance can be reused for another set.
	/// </summary>
	public void clear()
	{
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		szFROMID = string.Empty;
		szFROMNICK = string.Empty;
		nFROMSEX = 0;
		szPHOTO = string.Empty;
		szMSG = string.Empty;
		nRECGOLD = 0;
	}

}
/// <summary>
/// Transaction record whose wire layout is a Byte type followed by the String id.
/// </summary>
public class stINFO_TRANSACTION{
	public int nTYPE;
	public string szTRANSACTIONID;
	public stINFO_TRANSACTION()
	{
		nTYPE = 0;
		szTRANSACTIONID = string.Empty;
	}
	~stINFO_TRANSACTION()
	{
	}
	public void set( ByteBuffer[] bBuffer)
	{
		nTYPE = PKMAKER.get_Byte(bBuffer);
		szTRANSACTIONID = PKMAKER.get_String(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nTYPE);
		PKMAKER.make_String(bBuffer , szTRANSACTIONID);
	}
	public void clear()
	{
		nTYPE = 0;
		szTRANSACTIONID = string.Empty;
	}

}
/// <summary>
/// Mixes widths. The leading counts are Longs, most flags after szUSERIP are Bytes, and
/// nGOLDGIFTPEEPER is a Long placed among Bytes, so no field's width can be inferred from its
/// neighbours.
/// </summary>
public class stINFO_NOTICEINFO{
	public int nCHARGECNT;
	public int nCHARGETIME;
	public int nNEWMSGCNT;
	public int nNEWNOTICE;
	public int nREMAINPLAYTIME;
	public string szUSERIP;
	public int nACCOUNTTYPE;
	public int nSHOPOPENIOS;
	public int nSHOPOPENAND;
	public int nUSERGIFTGOLD;
	public string szFACEBOOKID;
	public int nUSEPAYSELECT;
	/// <summary>
	/// Created once in the constructor, then reused in place by set, get and clear rather than
	/// replaced.
	/// </summary>
	public stINFO_SELFGOLDGIFTINFO stSELFGOLDGIFTINFO;
	public int nUSEFBPOSTING;
	public int nISONSALE;
	public int nSALEPER;
	public int nGOLDGIFTLVLIMIT;
	public int nSAFELVLIMIT;
	public int nGOLDGIFTPEEPER;
	public int nGOLDINSAFE;
	public int nDEFAULTSHOP;
	public stINFO_NOTICEINFO()
	{
		nCHARGECNT = 0;
		nCHARGETIME = 0;
		nNEWMSGCNT = 0;
		nNEWNOTICE = 0;
		nREMAINPLAYTIME = 0;
		szUSERIP = string.Empty;
		nACCOUNTTYPE = 0;
		nSHOPOPENIOS = 0;
		nSHOPOPENAND = 0;
		nUSERGIFTGOLD = 0;
		szFACEBOOKID = string.Empty;
		nUSEPAYSELECT = 0;
		stSELFGOLDGIFTINFO = new stINFO_SELFGOLDGIFTINFO();
		nUSEFBPOSTING = 0;
		nISONSALE = 0;
		nSALEPER = 0;
		nGOLDGIFTLVLIMIT = 0;
		nSAFELVLIMIT = 0;
		nGOLDGIFTPEEPER = 0;
		nGOLDINSAFE = 0;
		nDEFAULTSHOP = 0;
	}
	~stINFO_NOTICEINFO()
	{
	}
	/// <summary>
	/// Reads twenty scalar fields and one nested record in a fixed sequence. stSELFGOLDGIFTINFO.set
	/// reads its own part of the stream between nUSEPAYSELECT and nUSEFBPOSTING, so any change to
	/// that type's layout moves every field read after it.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		nCHARGECNT = PKMAKER.get_Long(bBuffer);
		nCHARGETIME = PKMAKER.get_Long(bBuffer);
		nNEWMSGCNT = PKMAKER.get_Long(bBuffer);
		nNEWNOTICE = PKMAKER.get_Long(bBuffer);
		nREMAINPLAYTIME = PKMAKER.get_Long(bBuffer);
		szUSERIP = PKMAKER.get_String(bBuffer);
		nACCOUNTTYPE = PKMAKER.get_Byte(bBuffer);
		nSHOPOPENIOS = PKMAKER.get_Byte(bBuffer);
		nSHOPOPENAND = PKMAKER.get_Byte(bBuffer);
		// nUSERGIFTGOLD is read as a single Byte, not a Long.
		nUSERGIFTGOLD = PKMAKER.get_Byte(bBuffer);
		szFACEBOOKID = PKMAKER.get_String(bBuffer);
		nUSEPAYSELECT = PKMAKER.get_Byte(bBuffer);
		stSELFGOLDGIFTINFO.set(bBuffer);
		nUSEFBPOSTING = PKMAKER.get_Byte(bBuffer);
		nISONSALE = PKMAKER.get_Byte(bBuffer);
		nSALEPER = PKMAKER.get_Byte(bBuffer);
		nGOLDGIFTLVLIMIT = PKMAKER.get_Byte(bBuffer);
		nSAFELVLIMIT = PKMAKER.get_Byte(bBuffer);
		// The one Long after the run of Bytes; reading it as a Byte would misalign nGOLDINSAFE and
		// nDEFAULTSHOP.
		nGOLDGIFTPEEPER = PKMAKER.get_Long(bBuffer);
		nGOLDINSAFE = PKMAKER.get_Byte(bBuffer);
		nDEFAULTSHOP = PKMAKER.get_Byte(bBuffer);
	}
	/// <summary>
	/// Mirror of set, with the same order and widths and the nested record written at the same
	/// point.
	/// </summary>
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCHARGECNT);
		PKMAKER.make_Long(bBuffer, nCHARGETIME);
		PKMAKER.make_Long(bBuffer, nNEWMSGCNT);
		PKMAKER.make_Long(bBuffer, nNEWNOTICE);
		PKMAKER.make_Long(bBuffer, nREMAINPLAYTIME);
		PKMAKER.make_String(bBuffer , szUSERIP);
		PKMAKER.make_Byte(bBuffer, nACCOUNTTYPE);
		PKMAKER.make_Byte(bBuffer, nSHOPOPENIOS);
		PKMAKER.make_Byte(bBuffer, nSHOPOPENAND);
		PKMAKER.make_Byte(bBuffer, nUSERGIFTGOLD);
		PKMAKER.make_String(bBuffer , szFACEBOOKID);
		PKMAKER.make_Byte(bBuffer, nUSEPAYSELECT);
		stSELFGOLDGIFTINFO.get(bBuffer);
		PKMAKER.make_Byte(bBuffer, nUSEFBPOSTING);
		PKMAKER.make_Byte(bBuffer, nISONSALE);
		PKMAKER.make_Byte(bBuffer, nSALEPER);
		PKMAKER.make_Byte(bBuffer, nGOLDGIFTLVLIMIT);
		PKMAKER.make_Byte(bBuffer, nSAFELVLIMIT);
		PKMAKER.make_Long(bBuffer, nGOLDGIFTPEEPER);
		PKMAKER.make_Byte(bBuffer, nGOLDINSAFE);
		PKMAKER.make_Byte(bBuffer, nDEFAULTSHOP);
	}
	/// <summary>
	/// Clears the nested record in place instead of allocating a new one, so references already
	/// held to stSELFGOLDGIFTINFO keep pointing at this record's data.
	/// </summary>
	public void clear()
	{
		nCHARGECNT = 0;
		nCHARGETIME = 0;
		nNEWMSGCNT = 0;
		nNEWNOTICE = 0;
		nREMAINPLAYTIME = 0;
		szUSERIP = string.Empty;
		nACCOUNTTYPE = 0;
		nSHOPOPENIOS = 0;
		nSHOPOPENAND = 0;
		nUSERGIFTGOLD = 0;
		szFACEBOOKID = string.Empty;
		nUSEPAYSELECT = 0;
		stSELFGOLDGIFTINFO.clear();
		nUSEFBPOSTING = 0;
		nISONSALE = 0;
		nSALEPER = 0;
		nGOLDGIFTLVLIMIT = 0;
		nSAFELVLIMIT = 0;
		nGOLDGIFTPEEPER = 0;
		nGOLDINSAFE = 0;
		nDEFAULTSHOP = 0;
	}

}
/// <summary>
/// Four Longs in two _H/_L pairs; set and get move them in the listed order, and nothing here
/// combines a pair.
/// </summary>
public class stINFO_PPCARDVALUE{
	public int nCARDVALUE_H;
	public int nCARDVALUE_L;
	public int nCHARGEVALUE_H;
	public int nCHARGEVALUE_L;
	public stINFO_PPCARDVALUE()
	{
		nCARDVALUE_H = 0;
		nCARDVALUE_L = 0;
		nCHARGEVALUE_H = 0;
		nCHARGEVALUE_L = 0;
	}
	~stINFO_PPCARDVALUE()
	{
	}
	public void set( ByteBuffer[] bBuffer)
	{
		nCARDVALUE_H = PKMAKER.get_Long(bBuffer);
		nCARDVALUE_L = PKMAKER.get_Long(bBuffer);
		nCHARGEVALUE_H = PKMAKER.get_Long(bBuffer);
		nCHARGEVALUE_L = PKMAKER.get_Long(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCARDVALUE_H);
		PKMAKER.make_Long(bBuffer, nCARDVALUE_L);
		PKMAKER.make_Long(bBuffer, nCHARGEVALUE_H);
		PKMAKER.make_Long(bBuffer, nCHARGEVALUE_L);
	}
	public void clear()
	{
		nCARDVALUE_H = 0;
		nCARDVALUE_L = 0;
		nCHARGEVALUE_H = 0;
		nCHARGEVALUE_L = 0;
	}

}
/// <summary>
/// A card name followed by a counted list of stINFO_PPCARDVALUE entries.
/// </summary>
public class stINFO_PPCARDINFO{
	public string szCARDNAME;
	public System.Collections.Generic.List<stINFO_PPCARDVALUE> lCARDVALUE;
	public stINFO_PPCARDINFO()
	{
		szCARDNAME = string.Empty;
		lCARDVALUE = new System.Collections.Generic.List<stINFO_PPCARDVALUE>();
	}
	~stINFO_PPCARDINFO()
	{
	}
	/// <summary>
	/// Reads the name, then a Long count N, then N value records. A count of two consumes the name,
	/// the count and 2 × 4 Longs; a count of zero or less leaves the list untouched. The loop
	/// appends to lCARDVALUE without emptying it first, so a reused instance needs clear
	/// beforehand, or the new entries follow the old ones.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		szCARDNAME = PKMAKER.get_String(bBuffer);
		int nCOUNT = 0;
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_PPCARDVALUE val = new stINFO_PPCARDVALUE();
			val.set(bBuffer);
			lCARDVALUE.Add(val);
		}
	}
	/// <summary>
	/// Writes the list's current Count before the records, so the reader knows how many follow;
	/// both come from the same list, so they agree.
	/// </summary>
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer , szCARDNAME);
		int nCOUNT = lCARDVALUE.Count;
		PKMAKER.make_Long(bBuffer, nCOUNT);
		for(int i = 0; i < nCOUNT; i++)
		{
			stINFO_PPCARDVALUE iter = lCARDVALUE[i];
			iter.get(bBuffer);
		}
	}
	/// <summary>
	/// Zeroes each entry before removing them from the list, so any outside reference to an entry
	/// also sees cleared values.
	/// </summary>
	public void clear()
	{
		szCARDNAME = string.Empty;
		for(int i = 0; i < lCARDVALUE.Count; i++)
		{
			stINFO_PPCARDVALUE iter = lCARDVALUE[i];
			iter.clear();
		}
		lCARDVALUE.Clear();
	}

}
/// <summary>
/// Two Longs followed by a Byte nISGET.
/// </summary>
public class stINFO_FBINVITEDATA{
	public int nINVITECOUNT;
	public int nRECEIVEGOLD;
	public int nISGET;
	public stINFO_FBINVITEDATA()
	{
		nINVITECOUNT = 0;
		nRECEIVEGOLD = 0;
		nISGET = 0;
	}
	~stINFO_FBINVITEDATA()
	{
	}
	public void set( ByteBuffer[] bBuffer)
	{
		nINVITECOUNT = PKMAKER.get_Long(bBuffer);
		nRECEIVEGOLD = PKMAKER.get_Long(bBuffer);
		nISGET = PKMAKER.get_Byte(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nINVITECOUNT);
		PKMAKER.make_Long(bBuffer, nRECEIVEGOLD);
		PKMAKER.make_Byte(bBuffer, nISGET);
	}
	public void clear()
	{
		nINVITECOUNT = 0;
		nRECEIVEGOLD = 0;
		nISGET = 0;
	}

}
/// <summary>
/// nSALEPER is a Long here, while stINFO_NOTICEINFO carries a field of the same name as a Byte;
/// widths belong to each record, not to a field name.
/// </summary>
public class stINFO_GOLDITEMSALE{
	public string szCODE;
	public int nONCASH;
	public int nHGOLD;
	public int nLGOLD;
	public int nITEMTYPE;
	public int nISSALE;
	public int nSALEPER;
	public int nBEFOREGOLD_H;
	public int nBEFOREGOLD_L;
	public stINFO_GOLDITEMSALE()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		nITEMTYPE = 0;
		nISSALE = 0;
		nSALEPER = 0;
		nBEFOREGOLD_H = 0;
		nBEFOREGOLD_L = 0;
	}
	~stINFO_GOLDITEMSALE()
	{
	}
	/// <summary>
	/// Reads a String code, three Longs, two Bytes and then three Longs; get writes the identical
	/// sequence.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		szCODE = PKMAKER.get_String(bBuffer);
		nONCASH = PKMAKER.get_Long(bBuffer);
		nHGOLD = PKMAKER.get_Long(bBuffer);
		nLGOLD = PKMAKER.get_Long(bBuffer);
		nITEMTYPE = PKMAKER.get_Byte(bBuffer);
		nISSALE = PKMAKER.get_Byte(bBuffer);
		nSALEPER = PKMAKER.get_Long(bBuffer);
		nBEFOREGOLD_H = PKMAKER.get_Long(bBuffer);
		nBEFOREGOLD_L = PKMAKER.get_Long(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer , szCODE);
		PKMAKER.make_Long(bBuffer, nONCASH);
		PKMAKER.make_Long(bBuffer, nHGOLD);
		PKMAKER.make_Long(bBuffer, nLGOLD);
		PKMAKER.make_Byte(bBuffer, nITEMTYPE);
		PKMAKER.make_Byte(bBuffer, nISSALE);
		PKMAKER.make_Long(bBuffer, nSALEPER);
		PKMAKER.make_Long(bBuffer, nBEFOREGOLD_H);
		PKMAKER.make_Long(bBuffer, nBEFOREGOLD_L);
	}
	public void clear()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		nITEMTYPE = 0;
		nISSALE = 0;
		nSALEPER = 0;
		nBEFOREGOLD_H = 0;
		nBEFOREGOLD_L = 0;
	}

}
/// <summary>
/// Holds three counted lists. Each is serialized as a Long count followed by that many elements,
/// always in the order integers, strings, bytes.
/// </summary>
public class stINFO_USERINFOEXT{
	public System.Collections.Generic.List<stINFO_INTEGER> lDVALUES;
	public System.Collections.Generic.List<stINFO_STRING> lSVALUES;
	public System.Collections.Generic.List<stINFO_BYTE> lBVALUES;
	public stINFO_USERINFOEXT()
	{
		lDVALUES = new System.Collections.Generic.List<stINFO_INTEGER>();
		lSVALUES = new System.Collections.Generic.List<stINFO_STRING>();
		lBVALUES = new System.Collections.Generic.List<stINFO_BYTE>();
	}
	~stINFO_USERINFOEXT()
	{
	}
	/// <summary>
	/// Reads the three lists back to back, each count just before its elements. Example: counts 2,
	/// 0, 1 read a count and two stINFO_INTEGER records, a zero count, then a count and one
	/// stINFO_BYTE record. Like the other list readers, it appends, so clear a reused instance
	/// first.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		int nCOUNT = 0;
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_INTEGER val = new stINFO_INTEGER();
			val.set(bBuffer);
			lDVALUES.Add(val);
		}
		nCOUNT = 0;
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_STRING val = new stINFO_STRING();
			val.set(bBuffer);
			lSVALUES.Add(val);
		}
		nCOUNT = 0;
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_BYTE val = new stINFO_BYTE();
			val.set(bBuffer);
			lBVALUES.Add(val);
		}
	}
	/// <summary>
	/// Writes the lists in the order set reads them; reordering here without changing set breaks
	/// the round trip.
	/// </summary>
	public void get(  ByteBuffer bBuffer)
	{
		int nCOUNT = lDVALUES.Count;
		PKMAKER.make_Long(bBuffer, nCOUNT);
		for(int i = 0; i < nCOUNT; i++)
		{
			stINFO_INTEGER iter = lDVALUES[i];
			iter.get(bBuffer);
		}
		nCOUNT = lSVALUES.Count;
		PKMAKER.make_Long(bBuffer, nCOUNT);
		for(int i = 0; i < nCOUNT; i++)
		{
			stINFO_STRING iter = lSVALUES[i];
			iter.get(bBuffer);
		}
		nCOUNT = lBVALUES.Count;
		PKMAKER.make_Long(bBuffer, nCOUNT);
		for(int i = 0; i < nCOUNT; i++)
		{
			stINFO_BYTE iter = lBVALUES[i];
			iter.get(bBuffer);
		}
	}
	/// <summary>
	/// Clears each element before emptying each list; the three list objects stay allocated.
	/// </summary>
	public void clear()
	{
		for(int i = 0; i < lDVALUES.Count; i++)
		{
			stINFO_INTEGER iter = lDVALUES[i];
			iter.clear();
		}
		lDVALUES.Clear();
		for(int i = 0; i < lSVALUES.Count; i++)
		{
			stINFO_STRING iter = lSVALUES[i];
			iter.clear();
		}
		lSVALUES.Clear();
		for(int i = 0; i < lBVALUES.Count; i++)
		{
			stINFO_BYTE iter = lBVALUES[i];
			iter.clear();
		}
		lBVALUES.Clear();
	}

}
/// <summary>
/// nCHTYPE is read first, as a Byte, ahead of the server name.
/// </summary>
public class stINFO_CHANNELLISTEXT{
	public int nCHTYPE;
	public string szSERVERNAME;
	public int nCHNO;
	public int nCHLV;
	public int nCURUSER;
	public int nMAXUSER;
	public string szSERVERIP;
	public int nPORT;
	public int nENTRY;
	public stINFO_CHANNELLISTEXT()
	{
		nCHTYPE = 0;
		szSERVERNAME = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		nCURUSER = 0;
		nMAXUSER = 0;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nENTRY = 0;
	}
	~stINFO_CHANNELLISTEXT()
	{
	}
	/// <summary>
	/// nCHLV and nENTRY are Bytes placed among Longs and Strings; keep the mixed widths exactly as
	/// listed.
	/// </summary>
	public void set( ByteBuffer[] bBuffer)
	{
		nCHTYPE = PKMAKER.get_Byte(bBuffer);
		szSERVERNAME = PKMAKER.get_String(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		nCHLV = PKMAKER.get_Byte(bBuffer);
		nCURUSER = PKMAKER.get_Long(bBuffer);
		nMAXUSER = PKMAKER.get_Long(bBuffer);
		szSERVERIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Long(bBuffer);
		nENTRY = PKMAKER.get_Byte(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nCHTYPE);
		PKMAKER.make_String(bBuffer , szSERVERNAME);
		PKMAKER.make_Long(bBuffer, nCHNO);
		PKMAKER.make_Byte(bBuffer, nCHLV);
		PKMAKER.make_Long(bBuffer, nCURUSER);
		PKMAKER.make_Long(bBuffer, nMAXUSER);
		PKMAKER.make_String(bBuffer , szSERVERIP);
		PKMAKER.make_Long(bBuffer, nPORT);
		PKMAKER.make_Byte(bBuffer, nENTRY);
	}
	public void clear()
	{
		nCHTYPE = 0;
		szSERVERNAME = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		nCURUSER = 0;
		nMAXUSER = 0;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nENTRY = 0;
	}

}
/// <summary>
/// Same field sequence and widths as stINFO_CHANNELLISTEXT without its leading nCHTYPE, plus a
/// trailing szGAMECODE, so neither type can parse the other's bytes.
/// </summary>
public class stINFO_ADMIN_CHANNEL{
	public string szSERVERNAME;
	public int nCHNO;
	public int nCHLV;
	public int nCURUSER;
	public int nMAXUSER;
	public string szSERVERIP;
	public int nPORT;
	public int nENTRY;
	public string szGAMECODE;
	public stINFO_ADMIN_CHANNEL()
	{
		szSERVERNAME = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		nCURUSER = 0;
		nMAXUSER = 0;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nENTRY = 0;
		szGAMECODE = string.Empty;
	}
	~stINFO_ADMIN_CHANNEL()
	{
	}
	public void set( ByteBuffer[] bBuffer)
	{
		szSERVERNAME = PKMAKER.get_String(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		nCHLV = PKMAKER.get_Byte(bBuffer);
		nCURUSER = PKMAKER.get_Long(bBuffer);
		nMAXUSER = PKMAKER.get_Long(bBuffer);
		szSERVERIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Long(bBuffer);
		nENTRY = PKMAKER.get_Byte(bBuffer);
		szGAMECODE = PKMAKER.get_String(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer , szSERVERNAME);
		PKMAKER.make_Long(bBuffer, nCHNO);
		PKMAKER.make_Byte(bBuffer, nCHLV);
		PKMAKER.make_Long(bBuffer, nCURUSER);
		PKMAKER.make_Long(bBuffer, nMAXUSER);
		PKMAKER.make_String(bBuffer , szSERVERIP);
		PKMAKER.make_Long(bBuffer, nPORT);
		PKMAKER.make_Byte(bBuffer, nENTRY);
		PKMAKER.make_String(bBuffer , szGAMECODE);
	}
	public void clear()
	{
		szSERVERNAME = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		nCURUSER = 0;
		nMAXUSER = 0;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nENTRY = 0;
		szGAMECODE = string.Empty;
	}

}
/// <summary>
/// Two Strings followed by two Longs.
/// </summary>
public class stINFO_SAFEGOLDINFO{
	public string szTYPE;
	public string szGOLDCODE;
	public int nTRANSGOLD_H;
	public int nTRANSGOLD_L;
	public stINFO_SAFEGOLDINFO()
	{
		szTYPE = string.Empty;
		szGOLDCODE = string.Empty;
		nTRANSGOLD_H = 0;
		nTRANSGOLD_L = 0;
	}
	~stINFO_SAFEGOLDINFO()
	{
	}
	public void set( ByteBuffer[] bBuffer)
	{
		szTYPE = PKMAKER.get_String(bBuffer);
		szGOLDCODE = PKMAKER.get_String(bBuffer);
		nTRANSGOLD_H = PKMAKER.get_Long(bBuffer);
		nTRANSGOLD_L = PKMAKER.get_Long(bBuffer);
	}
	public void get(  ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer , szTYPE);
		PKMAKER.make_String(bBuffer , szGOLDCODE);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_H);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_L);
	}
	public void clear()
	{
		szTYPE = string.Empty;
		szGOLDCODE = string.Empty;
		nTRANSGOLD_H = 0;
		nTRANSGOLD_L = 0;
	}

}
/// <summary>
/// Reply with no body. The constructor receives the buffer but reads nothing from it.
/// </summary>
public class R_INFO_CONNECTED{
	public R_INFO_CONNECTED(ByteBuffer[] bBuffer)
	{
	}
		
	~R_INFO_CONNECTED()
	{
	}
	public void clear()
	{
	}
}
/// <summary>
/// Another reply with no body; the constructor takes the buffer and reads nothing.
/// </summary>
public class R_INFO_CONNECTEDEND{
	public R_INFO_CONNECTEDEND(ByteBuffer[] bBuffer)
	{
	}
		
	~R_INFO_CONNECTEDEND()
	{
	}
	public void clear()
	{
	}
}
/// <summary>
/// Outgoing request: callers fill the public fields, then call send.
/// </summary>
public class S_INFO_CONNECTREQ
{
	public string szID;
	public string szSID;
	public int nLANG;
	public int nDEVICETYPE;
	public string szGAMECODE;
	public string szVERSION;
	public string szPROVIDEID;
	public S_INFO_CONNECTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nDEVICETYPE = 0;
		szGAMECODE = string.Empty;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
	}
	/// <summary>
	/// Builds a new ByteBuffer on every call and writes two Strings, two Bytes and three Strings in
	/// field order. It then passes the buffer's array and _nAddPos to GameSocket.WritePacket with
	/// id 4002. The peer reads by position, so the fields cannot be reordered on one side alone.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_String(bBuffer , szID);
		PKMAKER.make_String(bBuffer , szSID);
		PKMAKER.make_Byte(bBuffer, nLANG);
		PKMAKER.make_Byte(bBuffer, nDEVICETYPE);
		PKMAKER.make_String(bBuffer , szGAMECODE);
		PKMAKER.make_String(bBuffer , szVERSION);
		PKMAKER.make_String(bBuffer , szPROVIDEID);
		GameSocket.WritePacket(4002, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_INFO_CONNECTREQ()
	{
	}
	/// <summary>
	/// send does not reset anything, so this is how the same instance is emptied before being
	/// refilled.
	/// </summary>
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nDEVICETYPE = 0;
		szGAMECODE = string.Empty;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
	}
}
/// <summary>
/// Reply that holds the profile, level, option, ranking, channel, gold-message and notice data
/// decoded from one buffer.
/// </summary>
public class R_INFO_CONNECTREQ{
	public stINFO_MINIPROFILE stMYINFO;
	public stINFO_CARDLEVEL stMYLEVEL;
	public stINFO_USEROPTION stMYOPTION;
	public System.Collections.Generic.List<stINFO_RANKINFO> lRANKLIST;
	public System.Collections.Generic.List<stINFO_CHANNELLIST> lCHANNELLIST;
	public System.Collections.Generic.List<stINFO_GOLDBOXMSG> lGOLDLIST;
	public stINFO_NOTICEINFO stNOTICEINFO;
	public System.Collections.Generic.List<stINFO_CHANNELLISTEXT> lCHANNELLISTEXT;
	/// <summary>
	/// Reads every part in sequence from the same bBuffer, so the order of these calls is the
	/// message layout. Each list is created just before its loop, so all list fields are non-null
	/// after construction, even when a count is zero or negative. Example: counts 1, 3, 0 for
	/// ranks, channels and gold messages give one stINFO_RANKINFO, three stINFO_CHANNELLIST and an
	/// empty lGOLDLIST before the notice is read.
	/// </summary>
	public R_INFO_CONNECTREQ(ByteBuffer[] bBuffer)
	{
		this.stMYINFO = new stINFO_MINIPROFILE();
		this.stMYINFO.set(bBuffer);
		stMYLEVEL = new stINFO_CARDLEVEL();
		stMYLEVEL.set(bBuffer);
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
		int nCOUNT = 0;
		lRANKLIST = new System.Collections.Generic.List<stINFO_RANKINFO>();
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_RANKINFO val = new stINFO_RANKINFO();
			val.set(bBuffer);
			lRANKLIST.Add(val);
		}
		nCOUNT = 0;
		lCHANNELLIST = new System.Collections.Generic.List<stINFO_CHANNELLIST>();
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_CHANNELLIST val = new stINFO_CHANNELLIST();
			val.set(bBuffer);
			lCHANNELLIST.Add(val);
		}
		nCOUNT = 0;
		lGOLDLIST = new System.Collections.Generic.List<stINFO_GOLDBOXMSG>();
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_GOLDBOXMSG val = new stINFO_GOLDBOXMSG();
			val.set(bBuffer);
			lGOLDLIST.Add(val);
		}
		// The notice record, including its nested record, is read in full between the gold list
		// and the extended channel list, so the last count is read only after it.
		stNOTICEINFO = new stINFO_NOTICEINFO();
		stNOTICEINFO.set(bBuffer);
		nCOUNT = 0;
		lCHANNELLISTEXT = new System.Collections.Generic.List<stINFO_CHANNELLISTEXT>();
		nCOUNT = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCOUNT;i++)
		{
			stINFO_CHANNELLISTEXT val = new stINFO_CHANNELLISTEXT();
			val.set(bBuffer);
			lCHANNELLISTEXT.Add(val);
		}
	}
		
	~R_INFO_CONNECTREQ()
	{
	}
	/// <summary>
	/// Empties every nested record and list in place; the objects remain allocated, so no field
	/// becomes null after clear.
	/// </summary>
	public void clear()
	{
		this.stMYINFO.clear();
		stMYLEVEL.clear();
		stMYOPTION.clear();
		for(int i = 0; i < lRANKLIST.Count; i++)
		{
			stINFO_RANKINFO iter = lRANKLIST[i];
			iter.clear();
		}
		lRANKLIST.Clear();
		for(int i = 0; i < lCHANNELLIST.Count; i++)
		{
			stINFO_CHANNELLIST iter = lCHANNELLIST[i];
			iter.clear();
		}
		lCHANNELLIST.Clear();
		for(int i = 0; i < lGOLDLIST.Count; i++)
		{
			stINFO_GOLDBOXMSG iter = lGOLDLIST[i];
			iter.clear();
		}
		lGOLDLIST.Clear();
		stNOTICEINFO.clear();
		for(int i = 0; i < lCHANNELLISTEXT.Count; i++)
		{
			stINFO_CHANNELLISTEXT iter = lCHANNELLISTEXT[i];
			iter.clear();
		}
		lCHANNELLISTEXT.Clear();
	}
}
/// <summary>
/// Error reply carrying a single String message read at construction.
/// </summary>
public class R_INFO_CONNECTREQERR{
	public string szERRMSG;
	public R_INFO_CONNECTREQERR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INFO_CONNECTREQERR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
}
/// <summary>
/// Request carrying the sender ids, a Byte language, the target id, a Long amount and a game code.
/// </summary>
public class S_INFO_SENDGOLDREQ
{
	public string szFROMID;
	public string szFROMSID;
	public int nLANG;
	public string szTOID;
	public int nSENDGOLD;
	public string szGAMECODE;
	public S_INFO_SENDGOLDREQ()
	{
		szFROMID = string.Empty;
		szFROMSID = string.Empty;
		nLANG = 0;
		szTOID = string.Empty;
		nSENDGOLD = 0;
		szGAMECODE = string.Empty;
	}
	/// <summary>
	/// Follows the same pattern as the connect request: a fresh buffer, a fixed field order, then
	/// WritePacket, here with id 4005. nSENDGOLD is written with make_Long, as the Long the reply's
	/// constructor also reads.
	/// </summary>
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_String(bBuffer , szFROMID);
		PKMAKER.make_String(bBuffer , szFROMSID);
		PKMAKER.make_Byte(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer , szTOID);
		PKMAKER.make_Long(bBuffer, nSENDGOLD);
		PKMAKER.make_String(bBuffer , szGAMECODE);
		GameSocket.WritePacket(4005, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_INFO_SENDGOLDREQ()
	{
	}
	public void clear()
	{
		szFROMID = string.Empty;
		szFROMSID = string.Empty;
		nLANG = 0;
		szTOID = string.Empty;
		nSENDGOLD = 0;
		szGAMECODE = string.Empty;
	}
}
/// <summary>
/// Result of sending gold: a Byte success flag, the target nickname, the result message and the
/// Long amount, read in that order.
/// </summary>
public class R_INFO_SENDGOLDREQ{
	public int nISSUCCESS;
	public string szTONICK;
	public string szRESULTMSG;
	public int nSENDGOLD;
	public R_INFO_SENDGOLDREQ(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		szTONICK = PKMAKER.get_String(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nSENDGOLD = PKMAKER.get_Long(bBuffer);
	}
	~R_INFO_SENDGOLDREQ()
	{
	}
	/// <summary>
	/// Resets the parsed values; the constructor is the only place that fills them.
	/// </summary>
	public void clear()
	{
		nISSUCCESS = 0;
		szTONICK = string.Empty;
		szRESULTMSG = string.Empty;
		nSENDGOLD = 0;
	}
}
