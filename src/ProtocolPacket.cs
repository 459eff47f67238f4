/*
 * Defines request and reply message types for a socket protocol. Each S_ class holds outgoing
 * fields, and its send() appends them in a fixed order to a fresh ByteBuffer through
 * PKMAKER.make_* calls, then passes the bytes to GameSocket.WritePacket under a numeric id, and no
 * two classes in this file share an id. Each R_ class decodes a reply in its constructor by
 * pulling fields from the shared ByteBuffer[] with PKMAKER.get_* calls; the same call returns
 * different fields one after another, so each read continues where the last one stopped and the
 * order of reads is the layout. Repeated items travel as a count followed by that many elements,
 * and each element encodes or decodes itself through its own get or set method. clear() on either
 * side returns fields to their empty state, clearing each list element before emptying the list.
 */
using System.Collections.Generic;
using System.Text;

public class S_INFO_SENDMESSAGE2 {
  public string szID;
  public string szSID;
  /// <summary>
  /// nLANG and nMSGTYPE are ints but are written with make_Byte, while the index pair goes out with
  /// make_Long, so a field's C# type here does not fix how it is encoded.
  /// </summary>
  public int nLANG;
  public string szTOID;
  public string szTONICK;
  public int nMSGTYPE;
  /// <summary>
  /// The constructor and clear() leave this null, unlike the other strings. send() passes it to
  /// Encoding.UTF8.GetBytes, which throws ArgumentNullException on null, so it must be assigned
  /// before sending.
  /// </summary>
  public string szMSG;
  /// <summary>
  /// nHMSGIDX and nLMSGIDX are kept as two separate ints and written as two make_Long values, H
  /// first; nothing in this class combines them.
  /// </summary>
  public int nHMSGIDX;
  public int nLMSGIDX;
  public string szGAMECODE;
  public int nGAMECODENUM;


  /// <summary>
  /// Every string except szMSG starts as string.Empty and every int at 0.
  /// </summary>
  public S_INFO_SENDMESSAGE2()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szTOID = string.Empty;
		szTONICK = string.Empty;
		nMSGTYPE = 0;
		szMSG = null;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		szGAMECODE = string.Empty;
		nGAMECODENUM = 0;
	}

  /// <summary>
  /// Builds a new buffer on every call, so the same object can be sent more than once. The make_*
  /// order below is the packet layout, and swapping or inserting a line changes the bytes produced.
  /// </summary>
  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szTOID);
		PKMAKER.make_String(writer, szTONICK);
		PKMAKER.make_Byte(writer, nMSGTYPE);
		// The message body goes out as raw UTF-8 bytes through make_ByteArray rather than
		// make_String, so its encoding is fixed here; for example, "hi" becomes the two bytes 0x68
		// 0x69.
		PKMAKER.make_ByteArray(writer, Encoding.UTF8.GetBytes(szMSG));
		PKMAKER.make_Long(writer, nHMSGIDX);
		PKMAKER.make_Long(writer, nLMSGIDX);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_Long(writer, nGAMECODENUM);
		
		// _nAddPos is read after the last make_* call, so it reflects every field appended above.
		GameSocket.WritePacket(4073, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_SENDMESSAGE2( ) {
	}
	
  /// <summary>
  /// Restores exactly the constructor's values, including null for szMSG, so an object reused after
  /// clear() needs szMSG set again before send().
  /// </summary>
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szTOID = string.Empty;
		szTONICK = string.Empty;
		nMSGTYPE = 0;
		szMSG = null;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		szGAMECODE = string.Empty;
		nGAMECODENUM = 0;

  }
}
  
/// <summary>
/// Writes the same fields in the same order with the same PKMAKER calls as S_INFO_SHOPINFO3; the
/// two differ only in the packet id, 4074 here and 4086 there.
/// </summary>
public class S_INFO_SHOPINFO2 {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nDEVICEID;


  public S_INFO_SHOPINFO2()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_Byte(writer, nDEVICEID);
		
		GameSocket.WritePacket(4074, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_SHOPINFO2( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;

  }
}
  
/// <summary>
/// Writes the same five fields in the same order as S_INFO_SHOPINFO2, then appends szPROVIDEID
/// last.
/// </summary>
public class S_INFO_PARTNERSHOPINFO {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nDEVICEID;
  public string szPROVIDEID;


  public S_INFO_PARTNERSHOPINFO()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;
		szPROVIDEID = string.Empty;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_Byte(writer, nDEVICEID);
		PKMAKER.make_String(writer, szPROVIDEID);
		
		GameSocket.WritePacket(4075, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_PARTNERSHOPINFO( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;
		szPROVIDEID = string.Empty;

  }
}
  
/// <summary>
/// Decodes two count-prefixed lists in a fixed sequence. Every lSMSONCASH element must be consumed
/// before the lPPCARDLIST count is read, because both come from the same buffer.
/// </summary>
public class R_INFO_PARTNERSHOPINFO {
  public List<stINFO_SMSONCASH> lSMSONCASH;
  public List<stINFO_PPCARDINFO> lPPCARDLIST;

  
	public R_INFO_PARTNERSHOPINFO( ByteBuffer[] bBuffer ) {
		int itemp = 0;

    lSMSONCASH = new List<stINFO_SMSONCASH>();
		// This count drives the loop. A value of 0 or less leaves the list empty without reading
		// any element. A count of 2 creates two stINFO_SMSONCASH objects, each calling set on the
		// buffer in turn.
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_SMSONCASH temp = new stINFO_SMSONCASH();
			temp.set(bBuffer);
			lSMSONCASH.Add(temp);
		}
    itemp = 0;
    lPPCARDLIST = new List<stINFO_PPCARDINFO>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_PPCARDINFO temp = new stINFO_PPCARDINFO();
			temp.set(bBuffer);
			lPPCARDLIST.Add(temp);
		}
    
	}
	
	~R_INFO_PARTNERSHOPINFO( ) {
	}
	
	/// <summary>
	/// Runs clear on each element and then empties the list. Both lists are never null here because
	/// the constructor always creates them.
	/// </summary>
	public void clear( ) {
    for(int i=0; i<lSMSONCASH.Count; i++) {
			stINFO_SMSONCASH temp = lSMSONCASH[i];
			temp.clear();
		}
    lSMSONCASH.Clear();
    for(int i=0; i<lPPCARDLIST.Count; i++) {
			stINFO_PPCARDINFO temp = lPPCARDLIST[i];
			temp.clear();
		}
    lPPCARDLIST.Clear();
  }
}
  
/// <summary>
/// Writes nDEVICETYPE last through make_Byte, after the two string fields szVERSION and
/// szPROVIDEID.
/// </summary>
public class S_INFO_VERSIONINFOREQ2 {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szVERSION;
  public string szPROVIDEID;
  public int nDEVICETYPE;


  public S_INFO_VERSIONINFOREQ2()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
		nDEVICETYPE = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szVERSION);
		PKMAKER.make_String(writer, szPROVIDEID);
		PKMAKER.make_Byte(writer, nDEVICETYPE);
		
		GameSocket.WritePacket(4077, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_VERSIONINFOREQ2( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
		nDEVICETYPE = 0;

  }
}
  
/// <summary>
/// Uses the same field order and PKMAKER calls as S_INFO_VERSIONINFOREQ2, with szGAMECODE in place
/// of szVERSION, and is sent under 4078 instead of 4077.
/// </summary>
public class S_INFO_ACTIVITYCHECK {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public string szPROVIDEID;
  public int nDEVICETYPE;


  public S_INFO_ACTIVITYCHECK()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPROVIDEID = string.Empty;
		nDEVICETYPE = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_String(writer, szPROVIDEID);
		PKMAKER.make_Byte(writer, nDEVICETYPE);
		
		GameSocket.WritePacket(4078, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_ACTIVITYCHECK( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPROVIDEID = string.Empty;
		nDEVICETYPE = 0;

  }
}
  
public class R_INFO_NOTICERECONNECTION {
  public int nPENALTY_H;
  public int nPENALTY_L;
  public string szIP;
  public int nPORT;
  public int nCHNO;
  public string szMSG;

  
	/// <summary>
	/// Reads six scalar fields in declaration order. The penalty pair arrives as two separate
	/// get_Long reads, H first, and is stored as two ints.
	/// </summary>
	public R_INFO_NOTICERECONNECTION( ByteBuffer[] bBuffer ) {
		nPENALTY_H = PKMAKER.get_Long(bBuffer);
		nPENALTY_L = PKMAKER.get_Long(bBuffer);
		szIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Long(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		szMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_INFO_NOTICERECONNECTION( ) {
	}
	
	/// <summary>
	/// Strings go back to string.Empty here, not null, so code reading a cleared reply can use them
	/// without a null check.
	/// </summary>
	public void clear( ) {
	  nPENALTY_H = 0;
		nPENALTY_L = 0;
		szIP = string.Empty;
		nPORT = 0;
		nCHNO = 0;
		szMSG = string.Empty;
  }
}
  
public class S_INFO_RECONNECTIONGAME {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nCHNO;


  public S_INFO_RECONNECTIONGAME()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		// nCHNO goes out with make_Long, the counterpart of the get_Long that
		// R_INFO_NOTICERECONNECTION uses for its own nCHNO.
		PKMAKER.make_Long(writer, nCHNO);
		
		GameSocket.WritePacket(4080, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_RECONNECTIONGAME( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;

  }
}
  
public class S_INFO_IABPENDINGCHECK {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public List<stINFO_STRING> lORDERID;


  public S_INFO_IABPENDINGCHECK()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
    // The constructor creates the list, so send() and clear() can use it without a null check; an
    // untouched object sends a count of 0.
    lORDERID = new List<stINFO_STRING>();
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		int itemp = 0;
		itemp = lORDERID.Count;
		// The element count is written before the elements. R_INFO_IABPENDINGCHECK reads the same
		// count-then-items shape back with get_Long and set.
		PKMAKER.make_Long(writer, itemp);
		for(int i=0; i<itemp; i++) {
			stINFO_STRING temp = lORDERID[i];
			// Each stINFO_STRING writes itself into the writer through its get method, the
			// counterpart of the set used when decoding. With three order ids, the packet carries
			// the count 3 followed by three element encodings.
			temp.get(writer);
		}
		
		GameSocket.WritePacket(4081, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_IABPENDINGCHECK( ) {
	}
	
  /// <summary>
  /// Clears each order-id element and then the list. The list object stays allocated, so a send()
  /// after clear() writes a count of 0.
  /// </summary>
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		for(int i=0; i<lORDERID.Count; i++) {
			stINFO_STRING temp = lORDERID[i];
			temp.clear();
		}
    lORDERID.Clear();
  }
}
  
public class R_INFO_IABPENDINGCHECK {
  public List<stINFO_STRING> lPENDINGORDERID;

  
	/// <summary>
	/// A count of 0 or less yields an empty lPENDINGORDERID and reads nothing further from the
	/// buffer.
	/// </summary>
	public R_INFO_IABPENDINGCHECK( ByteBuffer[] bBuffer ) {
		int itemp = 0;
    lPENDINGORDERID = new List<stINFO_STRING>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_STRING temp = new stINFO_STRING();
			temp.set(bBuffer);
			lPENDINGORDERID.Add(temp);
		}
	}
	
	~R_INFO_IABPENDINGCHECK( ) {
	}
	
	public void clear( ) {
    for(int i=0; i<lPENDINGORDERID.Count; i++) {
			stINFO_STRING temp = lPENDINGORDERID[i];
			temp.clear();
		}
    lPENDINGORDERID.Clear();
  }
}
  
public class R_INFO_CUSTOMIZE {
  public List<stINFO_INTEGER> lINTEGERLIST;
  public List<stINFO_STRING> lSTRINGLIST;

  
	/// <summary>
	/// Decodes an integer list and then a string list, both count-prefixed. The string count comes
	/// directly after the last integer element, so the integer elements must consume exactly their
	/// own bytes for that count to be read correctly.
	/// </summary>
	public R_INFO_CUSTOMIZE( ByteBuffer[] bBuffer ) {
		int itemp = 0;

    lINTEGERLIST = new List<stINFO_INTEGER>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_INTEGER temp = new stINFO_INTEGER();
			temp.set(bBuffer);
			lINTEGERLIST.Add(temp);
		}
    itemp = 0;
    lSTRINGLIST = new List<stINFO_STRING>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_STRING temp = new stINFO_STRING();
			temp.set(bBuffer);
			lSTRINGLIST.Add(temp);
		}
    
	}
	
	~R_INFO_CUSTOMIZE( ) {
	}
	
	public void clear( ) {
    for(int i=0; i<lINTEGERLIST.Count; i++) {
			stINFO_INTEGER temp = lINTEGERLIST[i];
			temp.clear();
		}
    lINTEGERLIST.Clear();
    for(int i=0; i<lSTRINGLIST.Count; i++) {
			stINFO_STRING temp = lSTRINGLIST[i];
			temp.clear();
		}
    lSTRINGLIST.Clear();
  }
}
  
/// <summary>
/// All fields are strings except nLANG, which goes out through make_Byte.
/// </summary>
public class S_INFO_REQCYPAYORDER {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public string szITEMCODE;


  public S_INFO_REQCYPAYORDER()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szITEMCODE = string.Empty;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_String(writer, szITEMCODE);
		
		GameSocket.WritePacket(4084, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_REQCYPAYORDER( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szITEMCODE = string.Empty;

  }
}
  
public class R_INFO_REQCYPAYORDER {
  public int nSUCCESS;
  public string szERRMSG;
  public string szORDERID;
  public stINFO_GOLDITEM stREQITEMINFO;

  
	/// <summary>
	/// nSUCCESS comes from get_Byte. The two strings and the embedded stINFO_GOLDITEM are decoded
	/// whatever nSUCCESS holds, so the item block is always read.
	/// </summary>
	public R_INFO_REQCYPAYORDER( ByteBuffer[] bBuffer ) {
		nSUCCESS = PKMAKER.get_Byte(bBuffer);
		szERRMSG = PKMAKER.get_String(bBuffer);
		szORDERID = PKMAKER.get_String(bBuffer);
		stREQITEMINFO = new stINFO_GOLDITEM();
		// stREQITEMINFO is created before set is called and is never left null, which lets clear()
		// call into it directly.
		stREQITEMINFO.set(bBuffer);
		
	}
	
	~R_INFO_REQCYPAYORDER( ) {
	}
	
	public void clear( ) {
	  nSUCCESS = 0;
		szERRMSG = string.Empty;
		szORDERID = string.Empty;
		stREQITEMINFO.clear();
  }
}
  
public class S_INFO_SHOPINFO3 {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nDEVICEID;


  public S_INFO_SHOPINFO3()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_Byte(writer, nDEVICEID);
		
		GameSocket.WritePacket(4086, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_SHOPINFO3( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICEID = 0;

  }
}
  
public class R_INFO_SHOPINFO3 {
  public int nHGOLD;
  public int nLGOLD;
  public List<stINFO_GOLDITEMSALE> lGOLDITEM;
  public List<stINFO_PUZZLEITEM> lPUZZLEITEM;
  public List<stINFO_SMSONCASH> lSMSONCASH;
  public List<stINFO_TRANSACTION> lTRANSACTION;
  public List<stINFO_PPCARDINFO> lPPCARDLIST;

  
	/// <summary>
	/// Reads the gold pair first, then five count-prefixed lists in a fixed order: lGOLDITEM,
	/// lPUZZLEITEM, lSMSONCASH, lTRANSACTION and lPPCARDLIST.
	/// </summary>
	public R_INFO_SHOPINFO3( ByteBuffer[] bBuffer ) {
		// nHGOLD and nLGOLD are stored exactly as read, as two separate ints; nothing in this
		// class joins them into one number.
		nHGOLD = PKMAKER.get_Long(bBuffer);
		nLGOLD = PKMAKER.get_Long(bBuffer);
		int itemp = 0;

    // Each list below follows the same pattern: a get_Long count, then that many elements, each
    // decoding itself with set. A count of 0 produces an empty list and moves straight on to the
    // next count.
    lGOLDITEM = new List<stINFO_GOLDITEMSALE>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_GOLDITEMSALE temp = new stINFO_GOLDITEMSALE();
			temp.set(bBuffer);
			lGOLDITEM.Add(temp);
		}
    itemp = 0;
    lPUZZLEITEM = new List<stINFO_PUZZLEITEM>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_PUZZLEITEM temp = new stINFO_PUZZLEITEM();
			temp.set(bBuffer);
			lPUZZLEITEM.Add(temp);
		}
    itemp = 0;
    lSMSONCASH = new List<stINFO_SMSONCASH>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_SMSONCASH temp = new stINFO_SMSONCASH();
			temp.set(bBuffer);
			lSMSONCASH.Add(temp);
		}
    itemp = 0;
    lTRANSACTION = new List<stINFO_TRANSACTION>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_TRANSACTION temp = new stINFO_TRANSACTION();
			temp.set(bBuffer);
			lTRANSACTION.Add(temp);
		}
    itemp = 0;
    lPPCARDLIST = new List<stINFO_PPCARDINFO>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_PPCARDINFO temp = new stINFO_PPCARDINFO();
			temp.set(bBuffer);
			lPPCARDLIST.Add(temp);
		}
    
	}
	
	~R_INFO_SHOPINFO3( ) {
	}
	
	/// <summary>
	/// Resets the gold pair and then clears the lists in the order they were decoded. The list
	/// objects are reused, not replaced, so the fields stay non-null.
	/// </summary>
	public void clear( ) {
	  nHGOLD = 0;
		nLGOLD = 0;
    for(int i=0; i<lGOLDITEM.Count; i++) {
			stINFO_GOLDITEMSALE temp = lGOLDITEM[i];
			temp.clear();
		}
    lGOLDITEM.Clear();
    for(int i=0; i<lPUZZLEITEM.Count; i++) {
			stINFO_PUZZLEITEM temp = lPUZZLEITEM[i];
			temp.clear();
		}
    lPUZZLEITEM.Clear();
    for(int i=0; i<lSMSONCASH.Count; i++) {
			stINFO_SMSONCASH temp = lSMSONCASH[i];
			temp.clear();
		}
    lSMSONCASH.Clear();
    for(int i=0; i<lTRANSACTION.Count; i++) {
			stINFO_TRANSACTION temp = lTRANSACTION[i];
			temp.clear();
		}
    lTRANSACTION.Clear();
    for(int i=0; i<lPPCARDLIST.Count; i++) {
			stINFO_PPCARDINFO temp = lPPCARDLIST[i];
			temp.clear();
		}
    lPPCARDLIST.Clear();
  }
}
  
public class S_INFO_REQSAVEINAPPLOG {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public string szPLATFORM;
  public string szORDERID;
  public string szPACKAGE;
  public string szPRODUCTID;
  public string szPRODUCTTOKEN;
  public string szRECEIPTKEY;


  public S_INFO_REQSAVEINAPPLOG()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPLATFORM = string.Empty;
		szORDERID = string.Empty;
		szPACKAGE = string.Empty;
		szPRODUCTID = string.Empty;
		// szPRODUCTTOKEN and szRECEIPTKEY start as null, unlike the other strings. send() passes
		// both to Encoding.UTF8.GetBytes, which throws ArgumentNullException on null, so both must
		// be assigned before sending.
		szPRODUCTTOKEN = null;
		szRECEIPTKEY = null;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_String(writer, szPLATFORM);
		PKMAKER.make_String(writer, szORDERID);
		PKMAKER.make_String(writer, szPACKAGE);
		PKMAKER.make_String(writer, szPRODUCTID);
		// The token and receipt key go out as UTF-8 byte arrays through make_ByteArray, after all
		// the make_String fields and the one make_Byte.
		PKMAKER.make_ByteArray(writer, Encoding.UTF8.GetBytes(szPRODUCTTOKEN));
		PKMAKER.make_ByteArray(writer, Encoding.UTF8.GetBytes(szRECEIPTKEY));
		
		GameSocket.WritePacket(4088, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_REQSAVEINAPPLOG( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPLATFORM = string.Empty;
		szORDERID = string.Empty;
		szPACKAGE = string.Empty;
		szPRODUCTID = string.Empty;
		// Puts both fields back to null, so a reused object has the same precondition before
		// send() as a new one.
		szPRODUCTTOKEN = null;
		szRECEIPTKEY = null;

  }
}
  
public class R_INFO_REQSAVEINAPPLOG {
  
	/// <summary>
	/// Reads nothing from bBuffer, so constructing it does not advance the buffer, and clear() has
	/// nothing to reset.
	/// </summary>
	public R_INFO_REQSAVEINAPPLOG( ByteBuffer[] bBuffer ) {
	}
	
	~R_INFO_REQSAVEINAPPLOG( ) {
	}
	
	public void clear( ) {
  }
}
  
public class S_INFO_SENDPUSHTOADMIN {
  public string szID;
  public string szMSG;


  /// <summary>
  /// szMSG starts as string.Empty here and is written with make_String, not the UTF-8 byte-array
  /// path that S_INFO_SENDMESSAGE2 uses for its message.
  /// </summary>
  public S_INFO_SENDPUSHTOADMIN()	{
		szID = string.Empty;
		szMSG = string.Empty;
	}

  /// <summary>
  /// Writes only szID and szMSG, with no szSID or nLANG, unlike most requests in this file.
  /// </summary>
  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szMSG);
		
		GameSocket.WritePacket(4097, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_SENDPUSHTOADMIN( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szMSG = string.Empty;

  }
}
  
public class S_INFO_ADMINCHANNELLIST {
  public string szID;
  public string szSID;


  public S_INFO_ADMINCHANNELLIST()	{
		szID = string.Empty;
		szSID = string.Empty;
	}

  /// <summary>
  /// Only the two identity strings are written, so the packet has no make_Byte or make_Long field.
  /// </summary>
  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		
		GameSocket.WritePacket(4098, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_ADMINCHANNELLIST( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
  }
}
  
public class R_INFO_ADMINCHANNELLIST {
  public List<stINFO_ADMIN_CHANNEL> lCHANNELLIST;

  
	/// <summary>
	/// Builds lCHANNELLIST from a get_Long count followed by that many stINFO_ADMIN_CHANNEL
	/// elements; a count of 0 or less leaves the list empty.
	/// </summary>
	public R_INFO_ADMINCHANNELLIST( ByteBuffer[] bBuffer ) {
		int itemp = 0;
    lCHANNELLIST = new List<stINFO_ADMIN_CHANNEL>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_ADMIN_CHANNEL temp = new stINFO_ADMIN_CHANNEL();
			temp.set(bBuffer);
			lCHANNELLIST.Add(temp);
		}
	}
	
	~R_INFO_ADMINCHANNELLIST( ) {
	}
	
	public void clear( ) {
    for(int i=0; i<lCHANNELLIST.Count; i++) {
			stINFO_ADMIN_CHANNEL temp = lCHANNELLIST[i];
			temp.clear();
		}
    lCHANNELLIST.Clear();
  }
}
  
public class S_INFO_FBINVITEINFO {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public string szFACEBOOKIDNO;


  public S_INFO_FBINVITEINFO()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_String(writer, szFACEBOOKIDNO);
		
		GameSocket.WritePacket(4101, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_FBINVITEINFO( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
  }
}
  
public class R_INFO_FBINVITEINFO {
  public List<stINFO_FBINVITEDATA> lINVITELIST;
  public string szRESULTMSG;

  
	/// <summary>
	/// The invite list comes first and szRESULTMSG after it in the same buffer.
	/// </summary>
	public R_INFO_FBINVITEINFO( ByteBuffer[] bBuffer ) {
		int itemp = 0;
    lINVITELIST = new List<stINFO_FBINVITEDATA>();
		itemp = PKMAKER.get_Long(bBuffer);
		for(int i=0; i<itemp; i++) {
			stINFO_FBINVITEDATA temp = new stINFO_FBINVITEDATA();
			temp.set(bBuffer);
			lINVITELIST.Add(temp);
		}
		// This string is read only after every invite element has consumed its bytes. With a count
		// of 0, it is the value directly after the count.
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}
	
	~R_INFO_FBINVITEINFO( ) {
	}
	
	/// <summary>
	/// Clears each invite element, empties the list and resets szRESULTMSG to string.Empty rather
	/// than null.
	/// </summary>
	public void clear( ) {
    for(int i=0; i<lINVITELIST.Count; i++) {
			stINFO_FBINVITEDATA temp = lINVITELIST[i];
			temp.clear();
		}
    lINVITELIST.Clear();
    szRESULTMSG = string.Empty;
  }
}
  
public class S_INFO_FBINVITECOUNT {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nINVITECNT;
  public string szFACEBOOKIDNO;


  public S_INFO_FBINVITECOUNT()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nINVITECNT = 0;
		szFACEBOOKIDNO = string.Empty;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		// nINVITECNT is written as a Long, while nLANG uses make_Byte; szFACEBOOKIDNO follows it
		// as the last field.
		PKMAKER.make_Long(writer, nINVITECNT);
		PKMAKER.make_String(writer, szFACEBOOKIDNO);
		
		GameSocket.WritePacket(4103, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_FBINVITECOUNT( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nINVITECNT = 0;
		szFACEBOOKIDNO = string.Empty;

  }
}
  
public class S_INFO_USERGOLDGIFTREQ {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public string szTOID;
  /// <summary>
  /// nSENDGOLD_H and nSENDGOLD_L are two separate ints written as consecutive make_Long values, H
  /// first; callers fill both fields themselves.
  /// </summary>
  public int nSENDGOLD_H;
  public int nSENDGOLD_L;
  public int nRANKREFRESH;


  public S_INFO_USERGOLDGIFTREQ()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
		nRANKREFRESH = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_String(writer, szTOID);
		PKMAKER.make_Long(writer, nSENDGOLD_H);
		PKMAKER.make_Long(writer, nSENDGOLD_L);
		// nRANKREFRESH is the last field and goes out through make_Byte, so it is an int here but
		// is encoded the same way as nLANG.
		PKMAKER.make_Byte(writer, nRANKREFRESH);
		
		GameSocket.WritePacket(4104, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_USERGOLDGIFTREQ( ) {
	}
	
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
		nRANKREFRESH = 0;

  }
}
  
public class R_INFO_USERGOLDGIFTREQ {
  public int nISSUCCESS;
  public string szTONICK;
  public string szRESULTMSG;
  public int nSENDGOLD_H;
  public int nSENDGOLD_L;

  
	/// <summary>
	/// nISSUCCESS is read with get_Byte, and the remaining fields follow in order whatever its
	/// value, so szTONICK, szRESULTMSG and the gold pair are always decoded.
	/// </summary>
	public R_INFO_USERGOLDGIFTREQ( ByteBuffer[] bBuffer ) {
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		szTONICK = PKMAKER.get_String(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nSENDGOLD_H = PKMAKER.get_Long(bBuffer);
		nSENDGOLD_L = PKMAKER.get_Long(bBuffer);
	}
	
	~R_INFO_USERGOLDGIFTREQ( ) {
	}
	
	/// <summary>
	/// Strings go back to string.Empty and the gold pair to 0, the same empty state as a reply
	/// whose fields were never filled.
	/// </summary>
	public void clear( ) {
	  nISSUCCESS = 0;
		szTONICK = string.Empty;
		szRESULTMSG = string.Empty;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
  }
}
  
/// <summary>
/// Writes the same four leading fields as most requests here, then the message index as an H/L pair
/// of make_Long values in the same H-then-L order that S_INFO_SENDMESSAGE2 uses for nHMSGIDX and
/// nLMSGIDX.
/// </summary>
public class S_INFO_FBCASESHAREINFOREQ {
  public string szID;
  public string szSID;
  public int nLANG;
  public string szGAMECODE;
  public int nMSGIDX_H;
  public int nMSGIDX_L;


  public S_INFO_FBCASESHAREINFOREQ()	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
	}

  public void send()
  {
    ByteBuffer writer = new ByteBuffer();
	
		PKMAKER.make_String(writer, szID);
		PKMAKER.make_String(writer, szSID);
		PKMAKER.make_Byte(writer, nLANG);
		PKMAKER.make_String(writer, szGAMECODE);
		PKMAKER.make_Long(writer, nMSGIDX_H);
		PKMAKER.make_Long(writer, nMSGIDX_L);
		
		GameSocket.WritePacket(4106, writer.array(), writer._nAddPos);
	}
	
	~S_INFO_FBCASESHAREINFOREQ( ) {
	}
	
  /// <summary>
  /// Restores the constructor's values, so the object can be filled again and resent without
  /// creating a new one.
  /// </summary>
  public void clear()
  {
    szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;

  }
}
