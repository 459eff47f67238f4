/*
 * Defines small records that move their fields to and from byte buffers through PKMAKER. Each
 * record has three operations: set reads its fields from a ByteBuffer array, get writes them into
 * a ByteBuffer, and clear restores the constructor defaults. Within a record, set and get handle
 * the fields in the same order and through matching PKMAKER calls. A field added or moved must be
 * changed in both, or every field after it is read from the wrong place.
 */
using UnityEngine;
/// <summary>
/// Single int value carried through the get_Long and make_Long pair.
/// </summary>
public class stINFO_INTEGER
{
	public int nVALUE;

	public stINFO_INTEGER()
	{
		nVALUE = 0;
	}
	~stINFO_INTEGER() { }
	public void set(ByteBuffer[] bBuffer)
	{
		nVALUE = PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nVALUE);
	}

	public void clear()
	{
		nVALUE = 0;
	}
}
public class stINFO_STRING
{
	public string szVALUE;

	public stINFO_STRING()
	{
		szVALUE = string.Empty;
	}
	~stINFO_STRING() { }
	public void set(ByteBuffer[] bBuffer)
	{
		szVALUE = PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szVALUE);
	}

	public void clear()
	{
		szVALUE = string.Empty;
	}
}
/// <summary>
/// Value goes through the byte readers and writers but is held in an int.
/// </summary>
public class stINFO_BYTE
{
	public int nVALUE;

	public stINFO_BYTE()
	{
		nVALUE = 0;
	}
	~stINFO_BYTE() { }
	public void set(ByteBuffer[] bBuffer)
	{
		nVALUE = PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nVALUE);
	}

	public void clear()
	{
		nVALUE = 0;
	}
}

/// <summary>
/// Order is byte, long, string in both set and get; nTIMELIMIT uses the byte pair although it is
/// held as an int.
/// </summary>
public class stINFO_SELFGOLDGIFTINFO
{
	public int nTIMELIMIT;
	public int nAMOUNTLIMIT;

	public string szITEMARRAY;

	public stINFO_SELFGOLDGIFTINFO()
	{
		nTIMELIMIT = 0;
		nAMOUNTLIMIT = 0;

		szITEMARRAY = string.Empty;
	}
	~stINFO_SELFGOLDGIFTINFO() { }
	public void set(ByteBuffer[] bBuffer)
	{
		nTIMELIMIT = PKMAKER.get_Byte(bBuffer);
		nAMOUNTLIMIT = PKMAKER.get_Long(bBuffer);

		szITEMARRAY = PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nTIMELIMIT);
		PKMAKER.make_Long(bBuffer, nAMOUNTLIMIT);

		PKMAKER.make_String(bBuffer, szITEMARRAY);
	}

	public void clear()
	{
		nTIMELIMIT = 0;
		nAMOUNTLIMIT = 0;

		szITEMARRAY = string.Empty;
	}
}

/// <summary>
/// nHGOLD and nLGOLD are read one after the other as two separate values, and this record keeps
/// them apart rather than joining them.
/// </summary>
public class stINFO_MINIPROFILE
{
	public string szNICK;
	public string szPHOTO;
	public int nSEX;
	public int nCARDLV;
	public int nGRADE;
	public int nHGOLD;
	public int nLGOLD;

	public stINFO_MINIPROFILE()
	{
		szNICK = string.Empty;
		szPHOTO = string.Empty;
		nSEX = 0;
		nCARDLV = 0;
		nGRADE = 0;
		nHGOLD = 0;
		nLGOLD = 0;
	}
	~stINFO_MINIPROFILE() { }
	public void set(ByteBuffer[] bBuffer)
	{
		szNICK = PKMAKER.get_String(bBuffer);
		szPHOTO = PKMAKER.get_String(bBuffer);
		nSEX = PKMAKER.get_Byte(bBuffer);
		nCARDLV = PKMAKER.get_Byte(bBuffer);
		nGRADE = PKMAKER.get_Byte(bBuffer);
		nHGOLD = PKMAKER.get_Long(bBuffer);
		nLGOLD = PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szNICK);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Byte(bBuffer, nSEX);
		PKMAKER.make_Byte(bBuffer, nCARDLV);
		PKMAKER.make_Byte(bBuffer, nGRADE);
		PKMAKER.make_Long(bBuffer, nHGOLD);
		PKMAKER.make_Long(bBuffer, nLGOLD);
	}

	public void clear()
	{
		szNICK = string.Empty;
		szPHOTO = string.Empty;
		nSEX = 0;
		nCARDLV = 0;
		nGRADE = 0;
		nHGOLD = 0;
		nLGOLD = 0;
	}
}

public class stINFO_CHANNELLIST
{
	public string szSERVERNAME;
	public int nCHNO;
	public int nCHLV;
	public int nCURUSER;
	public int nMAXUSER;
	public string szSERVERIP;
	public int nPORT;
	public int nENTRY;

	public stINFO_CHANNELLIST()
	{
		szSERVERNAME = string.Empty;
		nCHNO = 0;
		nCHLV = 0;
		nCURUSER = 0;
		nMAXUSER = 0;
		szSERVERIP = string.Empty;
		nPORT = 0;
		nENTRY = 0;
	}
	~stINFO_CHANNELLIST() { }
	/// <summary>
	/// Order here must match get below: string, long, byte, long, long, string, long, byte. nCHLV
	/// and nENTRY use the byte pair, while nCHNO, the user counts and nPORT use the long pair.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		szSERVERNAME = PKMAKER.get_String(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		nCHLV = PKMAKER.get_Byte(bBuffer);
		nCURUSER = PKMAKER.get_Long(bBuffer);
		nMAXUSER = PKMAKER.get_Long(bBuffer);
		szSERVERIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Long(bBuffer);
		nENTRY = PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szSERVERNAME);
		PKMAKER.make_Long(bBuffer, nCHNO);
		PKMAKER.make_Byte(bBuffer, nCHLV);
		PKMAKER.make_Long(bBuffer, nCURUSER);
		PKMAKER.make_Long(bBuffer, nMAXUSER);
		PKMAKER.make_String(bBuffer, szSERVERIP);
		PKMAKER.make_Long(bBuffer, nPORT);
		PKMAKER.make_Byte(bBuffer, nENTRY);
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
	}
}
