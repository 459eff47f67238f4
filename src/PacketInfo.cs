/*
 * Defines paired request and response messages for the game server. Each S_ class holds outgoing
 * fields, and its send() writes them in a fixed order into a fresh ByteBuffer through PKMAKER,
 * then hands the array and b._nAddPos to GameSocket.WritePacket under a numeric packet id. Each R_
 * class is built from a received ByteBuffer array by reading its fields with PKMAKER in a fixed
 * order. Nested records parse themselves through set(), and each list is preceded by a count read
 * with get_Long. Fields carry no tags, so the order of the make_ and get_ calls is the wire format
 * itself.
 */
using System.Collections.Generic;

#region 게임서버
/*******************************************
 *		 CHECKINCHANNEL	(4007)		-- 게임 채널 캐릭터/어빌 정보 획득 정보
 *******************************************/
public class S_INFO_CHECKINCHANNEL
{
	/// <summary>
	/// szID, szSID and nLANG lead the payload of every request class in this file, in that order,
	/// so the server can read these three the same way for each packet id.
	/// </summary>
	public string szID;														// [18]
	public string szSID;
	/// <summary>
	/// Held as an int but written with make_Byte, so keep values within one byte's range; larger
	/// values come out however PKMAKER.make_Byte narrows them.
	/// </summary>
	public int nLANG;															// [1]	/	
	public string szGAMECODE;                                                   // [20]
	/// <summary>
	/// Unlike nLANG, this is written with make_Long, and R_INFO_CHECKINCHANNEL reads its nCHNO back
	/// with get_Long, so the two sides use the same width for the channel number.
	/// </summary>
	public int nCHNO;													// [1]	/	
	/// <summary>
	/// Starts every field at an empty string or zero, so send() writes empty strings and zeros for
	/// anything the caller leaves unset.
	/// </summary>
	public S_INFO_CHECKINCHANNEL()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
		nCHNO = 0;														// [1]	/	
	}
	/// <summary>
	/// Builds the payload in a new ByteBuffer on each call, so calling send() twice never appends
	/// to an earlier payload. The sequence of make_ calls is the field order the receiver parses,
	/// so reordering or inserting a field changes the format for every field after it.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		PKMAKER.make_Long(b, nCHNO);//nCHNO
		// The array goes out together with b._nAddPos, so the length sent follows how far the
		// make_ calls above advanced the buffer.
		GameSocket.WritePacket(4007, b.array(), b._nAddPos);
	}
	~S_INFO_CHECKINCHANNEL()
	{
	}
	/// <summary>
	/// Resets the same fields to the same values as the constructor, so a cleared instance sends
	/// exactly what a new one would.
	/// </summary>
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}
};
/*******************************************
 *		 CHECKINCHANNEL			-- 게임 채널 캐릭터/어빌 정보 획득 정보
 *******************************************/
public class R_INFO_CHECKINCHANNEL
{
	/// <summary>
	/// Read with get_Byte, so only one byte of the payload is consumed for the success flag, while
	/// nPORT and nCHNO below each take a get_Long.
	/// </summary>
	public int nISSUCCESS;													// [1]	/	
	public string szIP;														// [16]
	public int nPORT;													// [1]	/	
	public int nCHNO;													// [1]	/	
	public string szERRMSG;													// [50]
	/// <summary>
	/// Each get_ call takes the next field from bBuffer, so these lines must stay in the order the
	/// server writes them. For example, moving the get_Long for nPORT above the get_String for szIP
	/// would read the start of the IP text as a number and shift every later field.
	/// </summary>
	public R_INFO_CHECKINCHANNEL(ByteBuffer[] bBuffer)
	{
		// [1]
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		// [16]
		szIP = PKMAKER.get_String(bBuffer);
		// [1]
		nPORT = PKMAKER.get_Long(bBuffer);
		// [1]
		nCHNO = PKMAKER.get_Long(bBuffer);
		// [50]
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INFO_CHECKINCHANNEL()
	{
	}
	/// <summary>
	/// Resets the parsed values only; it does not touch bBuffer, which the constructor has already
	/// consumed.
	/// </summary>
	public void clear()
	{
		nISSUCCESS = 0;
		szIP = string.Empty;
		nPORT = 0;
		nCHNO = 0;
		szERRMSG = string.Empty;
	}
};
/*******************************************
 *		 CHANNELLISTREQ		-- 채널리스트
 *******************************************/
public class R_INFO_CHANNELLISTREQ
{
	/// <summary>
	/// Both lists are filled in the constructor from count-prefixed runs of records; neither is
	/// null after construction.
	/// </summary>
	public List<stINFO_CHANNELLIST> lCHANNELLIST;							// [X]	/	구조체 Array
	public List<stINFO_CHANNELLISTEXT> lCHANNELLISTEXT;						// [X]	/	구조체 Array
	/// <summary>
	/// Reads two count-prefixed lists back to back: a get_Long count, then that many
	/// stINFO_CHANNELLIST records, then a second count and that many stINFO_CHANNELLISTEXT records.
	/// Counts 2 and 0 read two channel records and leave the extended list empty; a count of zero
	/// or below skips its loop entirely.
	/// </summary>
	public R_INFO_CHANNELLISTREQ(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [X]
		lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_CHANNELLIST data = new stINFO_CHANNELLIST();
			// set() consumes one record's fields from bBuffer, and the next iteration starts where
			// it stopped, so a record type that reads too few or too many fields misaligns every
			// record after it.
			data.set(bBuffer);
			lCHANNELLIST.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lCHANNELLISTEXT = new List<stINFO_CHANNELLISTEXT>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_CHANNELLISTEXT data = new stINFO_CHANNELLISTEXT();
			data.set(bBuffer);
			lCHANNELLISTEXT.Add(data);
		}
	}
	~R_INFO_CHANNELLISTREQ()
	{
	}
	/// <summary>
	/// Dereferences both lists without null checks, so it relies on the constructor having created
	/// them; each element's clear() runs before the list is emptied.
	/// </summary>
	public void clear()
	{
		for (int i = 0; i < lCHANNELLIST.Count; i++)
		{
			stINFO_CHANNELLIST value = lCHANNELLIST[i];
			value.clear();
		}
		lCHANNELLIST.Clear();
		for (int i = 0; i < lCHANNELLISTEXT.Count; i++)
		{
			stINFO_CHANNELLISTEXT value = lCHANNELLISTEXT[i];
			value.clear();
		}
		lCHANNELLISTEXT.Clear();
	}
};
/*******************************************
 *		 MAININFO	(4010)			-- 낚시상 메인정보
 *******************************************/
public class S_INFO_MAININFOREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szGAMECODE;													// [20]
	/// <summary>
	/// Same leading fields as S_INFO_CHECKINCHANNEL without nCHNO, initialised the same way.
	/// </summary>
	public S_INFO_MAININFOREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// The payload matches byte for byte those of S_INFO_RANKINFOREQ, S_INFO_CHANNELLISTREQ,
	/// S_INFO_MYPAGEREQ and S_INFO_SHOPINFO; only the id passed to WritePacket, 4010 here, tells
	/// them apart.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4010, b.array(), b._nAddPos);
	}
	~S_INFO_MAININFOREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 MAININFO			-- 낚시상 메인정보
 *******************************************/
public class R_INFO_MAININFOREQ
{
	public stINFO_MINIPROFILE stMYINFO;										// [X]	/	자신의 캐릭터 정보
	public stINFO_CARDLEVEL stMYLEVEL;										// [X]	/	자신의 레벨 정보
	public stINFO_USEROPTION stMYOPTION;									// [X]	/	옵션
	public List<stINFO_RANKINFO> lRANKLIST;									// [X]	/	구조체 Array
	public List<stINFO_CHANNELLIST> lCHANNELLIST;							// [X]	/	구조체 Array
	public List<stINFO_GOLDBOXMSG> lGOLDLIST;								// [X]	/	구조체 Array
	public stINFO_NOTICEINFO stNOTICEINFO;									// [X]	/	구조체
	public List<stINFO_CHANNELLISTEXT> lCHANNELLISTEXT;						// [X]	/	구조체 Array
	/// <summary>
	/// Parses a mixed sequence: three single records (profile, level, option), then three
	/// count-prefixed lists (rank, channel, gold), one more single record, and last the extended
	/// channel list. Single records have no count before them, so a wrong count in any earlier list
	/// misaligns the notice record and everything after it.
	/// </summary>
	public R_INFO_MAININFOREQ(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [X]
		this.stMYINFO = new stINFO_MINIPROFILE();
		// The profile record is parsed by stINFO_MINIPROFILE; R_INFO_MYPAGEREQ reads its first
		// record with stINFO_USERINFO instead, so the two replies do not share a layout here.
		this.stMYINFO.set(bBuffer);
		// [X]
		stMYLEVEL = new stINFO_CARDLEVEL();
		stMYLEVEL.set(bBuffer);
		// [X]
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
		//
		nCount = 0;
		// [X]
		lRANKLIST = new List<stINFO_RANKINFO>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_RANKINFO data = new stINFO_RANKINFO();
			data.set(bBuffer);
			lRANKLIST.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_CHANNELLIST data = new stINFO_CHANNELLIST();
			data.set(bBuffer);
			lCHANNELLIST.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lGOLDLIST = new List<stINFO_GOLDBOXMSG>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_GOLDBOXMSG data = new stINFO_GOLDBOXMSG();
			data.set(bBuffer);
			lGOLDLIST.Add(data);
		}
		// [X]
		stNOTICEINFO = new stINFO_NOTICEINFO();
		// The notice record is read between the gold list and the extended channel list with no
		// count, so it is present in every reply of this type.
		stNOTICEINFO.set(bBuffer);
		//
		nCount = 0;
		// [X]
		lCHANNELLISTEXT = new List<stINFO_CHANNELLISTEXT>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_CHANNELLISTEXT data = new stINFO_CHANNELLISTEXT();
			data.set(bBuffer);
			lCHANNELLISTEXT.Add(data);
		}
	}
	~R_INFO_MAININFOREQ()
	{
	}
	/// <summary>
	/// Assumes every member was created by the constructor: it calls clear() on the four single
	/// records and empties all four lists without null checks.
	/// </summary>
	public void clear()
	{
		this.stMYINFO.clear();
		stMYLEVEL.clear();
		stMYOPTION.clear();
		for (int i = 0; i < lRANKLIST.Count; i++)
		{
			stINFO_RANKINFO value = lRANKLIST[i];
			value.clear();
		}
		lRANKLIST.Clear();
		for (int i = 0; i < lCHANNELLIST.Count; i++)
		{
			stINFO_CHANNELLIST value = lCHANNELLIST[i];
			value.clear();
		}
		lCHANNELLIST.Clear();
		for (int i = 0; i < lGOLDLIST.Count; i++)
		{
			stINFO_GOLDBOXMSG value = lGOLDLIST[i];
			value.clear();
		}
		lGOLDLIST.Clear();
		stNOTICEINFO.clear();
		for (int i = 0; i < lCHANNELLISTEXT.Count; i++)
		{
			stINFO_CHANNELLISTEXT value = lCHANNELLISTEXT[i];
			value.clear();
		}
		lCHANNELLISTEXT.Clear();
	}
};
/*******************************************
 *		 REQERR			-- 공통에러
 *******************************************/
public class R_INFO_REQERR
{
	public int nPACKETNUM;													// [1]	/	
	public int nERRCODE;													// [1]	/	
	public string szERRMSG;													// [50]
	/// <summary>
	/// Reads the error reply as a get_Long value held in nPACKETNUM, a one-byte code and a message
	/// string, in that order.
	/// </summary>
	public R_INFO_REQERR(ByteBuffer[] bBuffer)
	{
		// [1]
		nPACKETNUM = PKMAKER.get_Long(bBuffer);
		// [1]
		nERRCODE = PKMAKER.get_Byte(bBuffer);
		// [50]
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INFO_REQERR()
	{
	}
	public void clear()
	{
		nPACKETNUM = 0;
		nERRCODE = 0;
		szERRMSG = string.Empty;
	}
};
/*******************************************
 *		 RANKINFOREQ	(4013)		-- 랭킹정보 요청 정보
 *******************************************/
public class S_INFO_RANKINFOREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szGAMECODE;													// [20]
	public S_INFO_RANKINFOREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Identical payload to S_INFO_MAININFOREQ; only packet id 4013 differs.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4013, b.array(), b._nAddPos);
	}
	~S_INFO_RANKINFOREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 RANKINFOREQ		-- 랭킹정보 요청 정보
 *******************************************/
public class R_INFO_RANKINFOREQ
{
	public List<stINFO_RANKINFO> lRANKLIST;									// [X]	/	구조체 Array
	/// <summary>
	/// Reads a single count-prefixed list of rank records; a count of 0 yields an empty, non-null
	/// list.
	/// </summary>
	public R_INFO_RANKINFOREQ(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [X]
		lRANKLIST = new List<stINFO_RANKINFO>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_RANKINFO data = new stINFO_RANKINFO();
			data.set(bBuffer);
			lRANKLIST.Add(data);
		}
	}
	~R_INFO_RANKINFOREQ()
	{
	}
	public void clear()
	{
		for (int i = 0; i < lRANKLIST.Count; i++)
		{
			stINFO_RANKINFO value = lRANKLIST[i];
			value.clear();
		}
		lRANKLIST.Clear();
	}
};
/*******************************************
 *		 CHANNELLIST	(4015)			-- 채널리스트 정보요청
 *******************************************/
public class S_INFO_CHANNELLISTREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szGAMECODE;												// [20]
	public S_INFO_CHANNELLISTREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Identical payload to S_INFO_MAININFOREQ; only packet id 4015 differs.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4015, b.array(), b._nAddPos);
	}
	~S_INFO_CHANNELLISTREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 MYPAGEREQ	(4016)			-- 마이페이지 정보요청 정보
 *******************************************/
public class S_INFO_MYPAGEREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szGAMECODE;												// [20]
	public S_INFO_MYPAGEREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Identical payload to S_INFO_MAININFOREQ; only packet id 4016 differs.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4016, b.array(), b._nAddPos);
	}
	~S_INFO_MYPAGEREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 MYPAGEREQ			-- 마이페이지 정보요청 정보
 *******************************************/
public class R_INFO_MYPAGEREQ
{
	public stINFO_USERINFO stMYINFO;											// [X]	/	자신의 캐릭터 정보
	public stINFO_CARDLEVEL stMYLEVEL;										// [X]	/	자신의 레벨 정보
	public stINFO_USEROPTION stMYOPTION;									// [X]	/	옵션
	public stINFO_PHOTOINFO stMYPHOTO;										// [X]	/	자신의 사진정보
	/// <summary>
	/// Four single records in fixed order with no lists and no counts, so the reply length depends
	/// only on what each set() consumes.
	/// </summary>
	public R_INFO_MYPAGEREQ(ByteBuffer[] bBuffer)
	{
		// [X]
		this.stMYINFO = new stINFO_USERINFO();
		this.stMYINFO.set(bBuffer);
		// [X]
		stMYLEVEL = new stINFO_CARDLEVEL();
		stMYLEVEL.set(bBuffer);
		// [X]
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
		// [X]
		stMYPHOTO = new stINFO_PHOTOINFO();
		stMYPHOTO.set(bBuffer);
	}
	~R_INFO_MYPAGEREQ()
	{
	}
	public void clear()
	{
		this.stMYINFO.clear();
		stMYLEVEL.clear();
		stMYOPTION.clear();
		stMYPHOTO.clear();
	}
};
/*******************************************
 *		 OPTIONCHANGE	(4018)		-- 옵션변경을 요청한다.
 *******************************************/
public class S_INFO_OPTIONCHANGE
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public int nRECMSG;														// [1]	/	
	public int nRECINVITEFRIEND;											// [1]	/1	초대받기거부	/0	초대허용
	public string szSTATUSMSG;												// [50]
	public S_INFO_OPTIONCHANGE()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		nRECMSG = 0;														// [1]	/	
		nRECINVITEFRIEND = 0;												// [1]	/1	초대받기거부	/0	초대허용
		szSTATUSMSG = string.Empty;											// [50]
	}
	/// <summary>
	/// Writes nRECMSG and nRECINVITEFRIEND as one byte each right after nLANG, then the status
	/// text. This request carries no szGAMECODE, unlike most others in this file.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_Byte(b, nRECMSG);//nRECMSG
		PKMAKER.make_Byte(b, nRECINVITEFRIEND);//nRECINVITEFRIEND
		PKMAKER.make_String(b, szSTATUSMSG);//szSTATUSMSG
		GameSocket.WritePacket(4018, b.array(), b._nAddPos);
	}
	~S_INFO_OPTIONCHANGE()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nRECMSG = 0;
		nRECINVITEFRIEND = 0;
		szSTATUSMSG = string.Empty;
	}
};
/*******************************************
 *		 OPTIONCHANGE		-- 옵션변경을 요청한다.
 *******************************************/
public class R_INFO_OPTIONCHANGE
{
	public stINFO_USEROPTION stMYOPTION;									// [X]	/	옵션
	/// <summary>
	/// The reply holds only the option record, read with the same stINFO_USEROPTION parser the
	/// main-info and my-page replies use.
	/// </summary>
	public R_INFO_OPTIONCHANGE(ByteBuffer[] bBuffer)
	{
		// [X]
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
	}
	~R_INFO_OPTIONCHANGE()
	{
	}
	public void clear()
	{
		stMYOPTION.clear();
	}
};
/*******************************************
 *		 PHOTOINFOREQ	(4020)		-- 본인 사진정보 요청
 *******************************************/
public class S_INFO_PHOTOINFOREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public S_INFO_PHOTOINFOREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
	}
	/// <summary>
	/// Sends only the three leading fields, with no game code; S_INFO_NEWSREQ and S_INFO_EVENTREQ
	/// have the same payload under other packet ids.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		GameSocket.WritePacket(4020, b.array(), b._nAddPos);
	}
	~S_INFO_PHOTOINFOREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
};
/*******************************************
 *		 PHOTOINFOREQ		-- 본인 사진정보 요청
 *******************************************/
public class R_INFO_PHOTOINFOREQ
{
	public stINFO_PHOTOINFO stMYPHOTO;										// [X]	/	자신의 사진정보
	/// <summary>
	/// A single photo record and nothing else, parsed by the same type as R_INFO_MYPAGEREQ's last
	/// field.
	/// </summary>
	public R_INFO_PHOTOINFOREQ(ByteBuffer[] bBuffer)
	{
		// [X]
		stMYPHOTO = new stINFO_PHOTOINFO();
		stMYPHOTO.set(bBuffer);
	}
	~R_INFO_PHOTOINFOREQ()
	{
	}
	public void clear()
	{
		stMYPHOTO.clear();
	}
};
/*******************************************
 *		 INTERWORK	(4022)			-- 낚시시즌2 간편가입을 요청한다
 *******************************************/
public class S_INFO_INTERWORK
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public int nPROVIDECODE;												// [1]	/	
	public string szPROVIDEID;												// [32]
	public string szPROVIDEPWD;												// [32]
	public string szGAMECODE;												// [20]
	public S_INFO_INTERWORK()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		nPROVIDECODE = 0;													// [1]	/	
		szPROVIDEID = string.Empty;											// [32]
		szPROVIDEPWD = string.Empty;										// [32]
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Writes seven fields in order: the three leading fields, the provider code as one byte, the
	/// provider id and password strings, then the game code.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_Byte(b, nPROVIDECODE);//nPROVIDECODE
		PKMAKER.make_String(b, szPROVIDEID);//szPROVIDEID
		PKMAKER.make_String(b, szPROVIDEPWD);//szPROVIDEPWD
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4022, b.array(), b._nAddPos);
	}
	~S_INFO_INTERWORK()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nPROVIDECODE = 0;
		szPROVIDEID = string.Empty;
		szPROVIDEPWD = string.Empty;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 INTERWORK			-- 낚시시즌2 간편가입을 요청한다
 *******************************************/
public class R_INFO_INTERWORK
{
	public string szSUCCESSMSG;												// [50]
	public stINFO_MINIPROFILE stMYPROFILE;									// [X]	/	자신의 캐릭터 정보
	public stINFO_USEROPTION stMYOPTION;									// [X]	/	옵션
	/// <summary>
	/// Reads the message string first, then the profile and option records; the string has no
	/// length field of its own here, so how far it consumes is up to PKMAKER.get_String.
	/// </summary>
	public R_INFO_INTERWORK(ByteBuffer[] bBuffer)
	{
		// [50]
		szSUCCESSMSG = PKMAKER.get_String(bBuffer);
		// [X]
		stMYPROFILE = new stINFO_MINIPROFILE();
		stMYPROFILE.set(bBuffer);
		// [X]
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
	}
	~R_INFO_INTERWORK()
	{
	}
	public void clear()
	{
		szSUCCESSMSG = string.Empty;
		stMYPROFILE.clear();
		stMYOPTION.clear();
	}
};
/*******************************************
 *		 SYNCADDRESSREADY	(4024)	-- 국가별 연동주소 전송 준비요청 정보
 *******************************************/
public class S_INFO_SYNCADDRESSREADY
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public int nTRANSMITCNT;												// [1]	/	총전송 횟수
	public S_INFO_SYNCADDRESSREADY()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		nTRANSMITCNT = 0;													// [1]	/	총전송 횟수
	}
	/// <summary>
	/// Announces the total number of transmissions as one byte after the leading fields, under
	/// packet id 4024.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_Byte(b, nTRANSMITCNT);//nTRANSMITCNT
		GameSocket.WritePacket(4024, b.array(), b._nAddPos);
	}
	~S_INFO_SYNCADDRESSREADY()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nTRANSMITCNT = 0;
	}
};
/*******************************************
 *		 SYNCADDRESSREADY	-- 국가별 연동주소 전송 준비요청 정보
 *******************************************/
public class R_INFO_SYNCADDRESSREADY
{
	public int nTRANSMITCNT;												// [1]	/	총전송 횟수
	/// <summary>
	/// The reply carries only the count, read with get_Byte to match the one byte written by the
	/// request.
	/// </summary>
	public R_INFO_SYNCADDRESSREADY(ByteBuffer[] bBuffer)
	{
		// [1]
		nTRANSMITCNT = PKMAKER.get_Byte(bBuffer);
	}
	~R_INFO_SYNCADDRESSREADY()
	{
	}
	public void clear()
	{
		nTRANSMITCNT = 0;
	}
};
/*******************************************
 *		 SYNCADDRESSDATA	(4026)	-- 국가별 연동주소를 전송한다.
 *******************************************/
public class S_INFO_SYNCADDRESSDATA
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public int nTRANSMITNUM;												// [1]	/	현재전송횟수
	public string szDATA;													// [5000]
	public string szGAMECODE;												// [20]
	public S_INFO_SYNCADDRESSDATA()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		nTRANSMITNUM = 0;													// [1]	/	현재전송횟수
		szDATA = null;														// [5000]
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Sends one transmission of the data under packet id 4026, with nTRANSMITNUM as one byte after
	/// nLANG and szGAMECODE last.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_Byte(b, nTRANSMITNUM);//nTRANSMITNUM
		// szDATA is the only field in this file encoded to UTF-8 first and written with
		// make_ByteArray rather than make_String. Byte length can exceed character length: "abc"
		// becomes 3 bytes, while a single Hangul syllable becomes 3 bytes on its own.
		PKMAKER.make_ByteArray(b, System.Text.Encoding.UTF8.GetBytes(szDATA));//szDATA
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4026, b.array(), b._nAddPos);
	}
	~S_INFO_SYNCADDRESSDATA()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nTRANSMITNUM = 0;
		szDATA = null;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 SYNCADDRESSOK	-- 국가별 연동주소 전송완료 정보
 *******************************************/
public class R_INFO_SYNCADDRESSOK
{
	public string szSUCCESSMSG;												// [50]
	public int nTRANSMITCNT;												// [1]	/	총전송 횟수
	public stINFO_USEROPTION stMYOPTION;									// [X]	/	옵션
	/// <summary>
	/// Reads the message string, then the total count as one byte, then the option record.
	/// </summary>
	public R_INFO_SYNCADDRESSOK(ByteBuffer[] bBuffer)
	{
		// [50]
		szSUCCESSMSG = PKMAKER.get_String(bBuffer);
		// [1]
		nTRANSMITCNT = PKMAKER.get_Byte(bBuffer);
		// [X]
		stMYOPTION = new stINFO_USEROPTION();
		stMYOPTION.set(bBuffer);
	}
	~R_INFO_SYNCADDRESSOK()
	{
	}
	public void clear()
	{
		szSUCCESSMSG = string.Empty;
		nTRANSMITCNT = 0;
		stMYOPTION.clear();
	}
};
/*******************************************
 *		 NEWSREQ	(4028)			-- 소식정보 정보요청
 *******************************************/
public class S_INFO_NEWSREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public S_INFO_NEWSREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
	}
	/// <summary>
	/// Identical payload to S_INFO_PHOTOINFOREQ; only packet id 4028 differs.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		GameSocket.WritePacket(4028, b.array(), b._nAddPos);
	}
	~S_INFO_NEWSREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
};
/*******************************************
 *		 NEWSREQ			-- 소식정보 정보요청
 *******************************************/
public class R_INFO_NEWSREQ
{
	public List<stINFO_NEWS> lNEWS;											// [X]	/	구조체 Array
	/// <summary>
	/// A single count-prefixed list of stINFO_NEWS records; R_INFO_EVENTREQ parses its reply with
	/// the same record type.
	/// </summary>
	public R_INFO_NEWSREQ(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [X]
		lNEWS = new List<stINFO_NEWS>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_NEWS data = new stINFO_NEWS();
			data.set(bBuffer);
			lNEWS.Add(data);
		}
	}
	~R_INFO_NEWSREQ()
	{
	}
	public void clear()
	{
		for (int i = 0; i < lNEWS.Count; i++)
		{
			stINFO_NEWS value = lNEWS[i];
			value.clear();
		}
		lNEWS.Clear();
	}
};
/*******************************************
 *		 EVENTREQ	(4030)			-- 이벤트 정보요청
 *******************************************/
public class S_INFO_EVENTREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public S_INFO_EVENTREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
	}
	/// <summary>
	/// Identical payload to S_INFO_NEWSREQ; only packet id 4030 differs.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		GameSocket.WritePacket(4030, b.array(), b._nAddPos);
	}
	~S_INFO_EVENTREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
};
/*******************************************
 *		 EVENTREQ			-- 이벤트 정보요청
 *******************************************/
public class R_INFO_EVENTREQ
{
	public List<stINFO_NEWS> lNEW;											// [X]	/	구조체 Array
	/// <summary>
	/// Same structure and record type as R_INFO_NEWSREQ, with the list held in a field named lNEW.
	/// </summary>
	public R_INFO_EVENTREQ(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [X]
		lNEW = new List<stINFO_NEWS>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_NEWS data = new stINFO_NEWS();
			data.set(bBuffer);
			lNEW.Add(data);
		}
	}
	~R_INFO_EVENTREQ()
	{
	}
	public void clear()
	{
		for (int i = 0; i < lNEW.Count; i++)
		{
			stINFO_NEWS value = lNEW[i];
			value.clear();
		}
		lNEW.Clear();
	}
};
/*******************************************
 *		 SHOPINFO	(4032)			-- 낚시상점 마트 정보 요청
 *******************************************/
public class S_INFO_SHOPINFO
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szGAMECODE;												// [20]
	public S_INFO_SHOPINFO()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szGAMECODE = string.Empty;											// [20]
	}
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		// Identical payload to S_INFO_MAININFOREQ; only packet id 4032 differs.
		GameSocket.WritePacket(4032, b.array(), b._nAddPos);
	}
	~S_INFO_SHOPINFO()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 SHOPINFO			-- 낚시상점 마트 정보 요청
 *******************************************/
public class R_INFO_SHOPINFO
{
	public int nHGOLD;														// [4]	/	현재 보유 하고
	public int nLGOLD;														// [4]	/	현재 보유 루비
	public List<stINFO_GOLDITEM> lGOLDITEM;									// [X]	/	구조체 Array
	public List<stINFO_PUZZLEITEM> lPUZZLEITEM;								// [X]	/	구조체 Array
	public List<stINFO_SMSONCASH> lSMSONCASH;								// [X]	/	구조체 Array
	public List<stINFO_TRANSACTION> lTRANSACTION;							// [X]	/	구조체 Array
	/// <summary>
	/// Two get_Long values come first, then four count-prefixed lists in fixed order: gold items,
	/// puzzle items, SMS cash entries, transactions. Counts of 1, 0, 2 and 0 read one gold item, no
	/// puzzle items and two SMS entries, and leave the transaction list empty.
	/// </summary>
	public R_INFO_SHOPINFO(ByteBuffer[] bBuffer)
	{
		//
		int nCount = 0;
		// [4]
		nHGOLD = PKMAKER.get_Long(bBuffer);
		// [4]
		nLGOLD = PKMAKER.get_Long(bBuffer);
		//
		nCount = 0;
		// [X]
		lGOLDITEM = new List<stINFO_GOLDITEM>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_GOLDITEM data = new stINFO_GOLDITEM();
			data.set(bBuffer);
			lGOLDITEM.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lPUZZLEITEM = new List<stINFO_PUZZLEITEM>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_PUZZLEITEM data = new stINFO_PUZZLEITEM();
			data.set(bBuffer);
			lPUZZLEITEM.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lSMSONCASH = new List<stINFO_SMSONCASH>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_SMSONCASH data = new stINFO_SMSONCASH();
			data.set(bBuffer);
			lSMSONCASH.Add(data);
		}
		//
		nCount = 0;
		// [X]
		lTRANSACTION = new List<stINFO_TRANSACTION>();
		// list count
		nCount = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCount; i++)
		{
			stINFO_TRANSACTION data = new stINFO_TRANSACTION();
			data.set(bBuffer);
			lTRANSACTION.Add(data);
		}
	}
	~R_INFO_SHOPINFO()
	{
	}
	/// <summary>
	/// Zeroes both amounts and empties all four lists; the lists must exist, which the constructor
	/// guarantees.
	/// </summary>
	public void clear()
	{
		nHGOLD = 0;
		nLGOLD = 0;
		for (int i = 0; i < lGOLDITEM.Count; i++)
		{
			stINFO_GOLDITEM value = lGOLDITEM[i];
			value.clear();
		}
		lGOLDITEM.Clear();
		for (int i = 0; i < lPUZZLEITEM.Count; i++)
		{
			stINFO_PUZZLEITEM value = lPUZZLEITEM[i];
			value.clear();
		}
		lPUZZLEITEM.Clear();
		for (int i = 0; i < lSMSONCASH.Count; i++)
		{
			stINFO_SMSONCASH value = lSMSONCASH[i];
			value.clear();
		}
		lSMSONCASH.Clear();
		for (int i = 0; i < lTRANSACTION.Count; i++)
		{
			stINFO_TRANSACTION value = lTRANSACTION[i];
			value.clear();
		}
		lTRANSACTION.Clear();
	}
};
/*******************************************
 *		 REFRESHMINIUSERINFO	(4034)	-- 리프레시 미니 유저정보
 *******************************************/
public class S_INFO_REFRESHMINIUSERINFO
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szNICK;													// [20]
	public string szGAMECODE;												// [20]
	public S_INFO_REFRESHMINIUSERINFO()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szNICK = string.Empty;												// [20]
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Writes szNICK between nLANG and szGAMECODE, so it is the fourth field on the wire.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szNICK);//szNICK
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4034, b.array(), b._nAddPos);
	}
	~S_INFO_REFRESHMINIUSERINFO()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szNICK = string.Empty;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 REFRESHMINIUSERINFO	-- 리프레시 미니 유저정보
 *******************************************/
public class R_INFO_REFRESHMINIUSERINFO
{
	public stINFO_MINIPROFILE stUSERINFO;									// [X]	/	유저정보
	/// <summary>
	/// The reply is one profile record parsed by stINFO_MINIPROFILE, the same type
	/// R_INFO_MAININFOREQ uses for stMYINFO.
	/// </summary>
	public R_INFO_REFRESHMINIUSERINFO(ByteBuffer[] bBuffer)
	{
		// [X]
		this.stUSERINFO = new stINFO_MINIPROFILE();
		this.stUSERINFO.set(bBuffer);
	}
	~R_INFO_REFRESHMINIUSERINFO()
	{
	}
	public void clear()
	{
		this.stUSERINFO.clear();
	}
};
/*******************************************
 *		 IAPCONFIRM	(4036)		-- IAP 하고에 대한 확인정보를 날린다
 *******************************************/
public class S_INFO_IAPCONFIRM
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szPRODUCTID;												// [24]
	public string szPURCHASEID;												// [80]
	public string szGAMECODE;												// [20]
	public S_INFO_IAPCONFIRM()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szPRODUCTID = string.Empty;											// [24]
		szPURCHASEID = string.Empty;										// [80]
		szGAMECODE = string.Empty;											// [20]
	}
	/// <summary>
	/// Writes the product id, then the purchase id, then the game code after the leading fields,
	/// under packet id 4036.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szPRODUCTID);//szPRODUCTID
		PKMAKER.make_String(b, szPURCHASEID);//szPURCHASEID
		PKMAKER.make_String(b, szGAMECODE);//szGAMECODE
		GameSocket.WritePacket(4036, b.array(), b._nAddPos);
	}
	~S_INFO_IAPCONFIRM()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szPRODUCTID = string.Empty;
		szPURCHASEID = string.Empty;
		szGAMECODE = string.Empty;
	}
};
/*******************************************
 *		 IAPCONFIRM		-- IAP 하고에 대한 확인정보를 날린다
 *******************************************/
public class R_INFO_IAPCONFIRM
{
	public int nISSUCCESS;													// [1]	/	성공여부
	public string szMSG;													// [80]
	/// <summary>
	/// Reads a one-byte success flag, then the message string.
	/// </summary>
	public R_INFO_IAPCONFIRM(ByteBuffer[] bBuffer)
	{
		// [1]
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		// [80]
		szMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INFO_IAPCONFIRM()
	{
	}
	public void clear()
	{
		nISSUCCESS = 0;
		szMSG = string.Empty;
	}
};
/*******************************************
 *		 VERSIONINFOREQ	(4038)		-- 본인버전
 *******************************************/
public class S_INFO_VERSIONINFOREQ
{
	public string szID;														// [18]
	public string szSID;
	public int nLANG;															// [1]	/	
	public string szVERSION;												// [4]
	public S_INFO_VERSIONINFOREQ()
	{
		szID = string.Empty;												// [18]
		szSID = string.Empty;
		nLANG = 0;															// [1]	/	
		szVERSION = string.Empty;											// [4]
	}
	/// <summary>
	/// szVERSION goes out as a string through make_String, not as a number, under packet id 4038.
	/// </summary>
	public void send()
	{
		ByteBuffer b = new ByteBuffer();

		PKMAKER.make_String(b, szID);//szID
		PKMAKER.make_String(b, szSID);
		PKMAKER.make_Byte(b, nLANG);//nLANG
		PKMAKER.make_String(b, szVERSION);//szVERSION
		GameSocket.WritePacket(4038, b.array(), b._nAddPos);
	}
	~S_INFO_VERSIONINFOREQ()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szVERSION = string.Empty;
	}
};
#endregion
