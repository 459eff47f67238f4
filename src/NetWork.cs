/*
 * Defines plain data records for a binary network protocol, each with public fields, a constructor
 * and clear() that reset them to zero, empty strings or null, a set() that fills the fields from a
 * ByteBuffer array through PKMAKER readers, and a get() that writes them to a ByteBuffer through
 * matching PKMAKER writers. Within each class, set and get walk the fields in the same order with
 * the same widths (byte, long, string or raw byte array), so the read and write sides agree field
 * for field. Larger records such as user, friend, blocked-friend and message info embed smaller
 * ones. They call the nested set, get and clear in a fixed order before handling their own
 * trailing fields. Values kept in two fields marked upper and lower are read and written as two
 * separate longs. News content and message text travel as UTF-8 byte arrays instead of PKMAKER
 * strings.
 */
using LitJson;
using System.Text;
using UnityEngine;

 
/// <summary>
/// Rank entry for one user: identity, photo name, gold split across two fields, gold rank, and a
/// gift-gold flag with its amount.
/// </summary>
public class stINFO_RANKINFO {
	public string	szID;				// ID
	public string	szNICK;				// 닉네임
	public int		nSEX;				// 성별 ( 0: Female 1: Male )
	public string	szPHOTO;			// 동적 비트맵에 대한 파일 명
	/// <summary>
	/// Gold travels as two separate longs, upper then lower; nothing in this class joins them, so
	/// code that needs one total must combine nHGOLD and nLGOLD itself.
	/// </summary>
	public int		nHGOLD;				// 골드 (상위 데이타)
	public int		nLGOLD;				// 골드 (하위 데이타)
	public int		nGOLDRANK;			// 골드 순위
	public int		nISSENDGOLD;		// 골드 선물을 할지 말지 판단 여부 ( 0 : 안함 1: 함 )
	public int		nSENDGOLD;			// 선물해줄 골드량
	public int		nISPHONEAUTH;		// 폰 인증여부

	public stINFO_RANKINFO()
	{
		szID = string.Empty;
		szNICK = string.Empty;
		nSEX = 0;
		szPHOTO = string.Empty;
		nHGOLD = 0;
		nLGOLD = 0;
		nGOLDRANK = 0;
		nISSENDGOLD = 0;
		nSENDGOLD = 0;
		nISPHONEAUTH = 0;
	}
	/// <summary>
	/// Empty finalizer; it releases nothing, but because it exists the garbage collector queues
	/// each instance for finalization.
	/// </summary>
	~stINFO_RANKINFO()
	{
	}

	/// <summary>
	/// Successive PKMAKER calls read successive values from the buffer array, so reordering these
	/// lines without the same change in get breaks the pairing.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szID		= PKMAKER.get_String(bBuffer);
		szNICK		= PKMAKER.get_String(bBuffer);
		// Sex arrives as a single byte (0 female, 1 male per the field comment) and is widened
		// into the int field.
		nSEX		= PKMAKER.get_Byte(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		// The upper and lower gold parts are two consecutive longs, upper first.
		nHGOLD		= PKMAKER.get_Long(bBuffer); 
		nLGOLD		= PKMAKER.get_Long(bBuffer); 
		nGOLDRANK	= PKMAKER.get_Long(bBuffer);
		// The gift flag is a byte, and nSENDGOLD is read right after it whatever the flag's value,
		// so the amount is always present on the wire.
		nISSENDGOLD	= PKMAKER.get_Byte(bBuffer);
		nSENDGOLD	= PKMAKER.get_Long(bBuffer);
		nISPHONEAUTH = PKMAKER.get_Byte(bBuffer);
	}

	/// <summary>
	/// Writes the same ten fields in the same order and widths that set reads, appending to a
	/// single buffer rather than an array.
	/// </summary>
	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, this.szID );
		PKMAKER.make_String( bBuffer, this.szNICK );
		PKMAKER.make_Byte( bBuffer, this.nSEX );
		PKMAKER.make_String( bBuffer, this.szPHOTO );
		PKMAKER.make_Long( bBuffer, this.nHGOLD );
		PKMAKER.make_Long( bBuffer, this.nLGOLD );
		PKMAKER.make_Long( bBuffer, this.nGOLDRANK );
		PKMAKER.make_Byte( bBuffer, this.nISSENDGOLD );
		PKMAKER.make_Long( bBuffer, this.nSENDGOLD );
		PKMAKER.make_Byte( bBuffer, this.nISPHONEAUTH );
	}

	/// <summary>
	/// Restores the constructor's defaults so an instance can be reused for another entry without
	/// stale values.
	/// </summary>
	public void clear()
	{
		this.szID = string.Empty;
		this.szNICK = string.Empty;
		nSEX = 0;
		szPHOTO = string.Empty;
		nHGOLD = 0;
		nLGOLD = 0;
		nGOLDRANK = 0;
		nISSENDGOLD = 0;
		nSENDGOLD = 0;
		nISPHONEAUTH = 0;

	}
};

/// <summary>
/// Card level progress: the current level plus current points, the level's starting points and the
/// next level's threshold, each value split into upper and lower fields.
/// </summary>
public class stINFO_CARDLEVEL {
	public int		nCURLEVEL;			// 현재 레벨
	public int		nCURLVPOINT_H;		// 현재 카드 수치
	public int		nCURLVPOINT_L;		// 현재 카드 수치
	public int		nCURLVSTARTPOINT_H; // 현재 시작 카드수치
	public int		nCURLVSTARTPOINT_L; // 현재 시작 카드수치
	public int		nNEXTLVPOINT_H;		// 다음 레벨 수치
	public int		nNEXTLVPOINT_L;		// 다음 레벨 수치


	public stINFO_CARDLEVEL()
	{
		nCURLEVEL = 0;
		nCURLVPOINT_H = 0;
		nCURLVPOINT_L = 0;
		nCURLVSTARTPOINT_H = 0;
		nCURLVSTARTPOINT_L = 0;
		nNEXTLVPOINT_H = 0;
		nNEXTLVPOINT_L = 0;
	}
	~stINFO_CARDLEVEL()
	{
	}

	/// <summary>
	/// The level comes first as a byte, followed by six longs in H/L pairs: current points, level
	/// start points, then next-level points.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nCURLEVEL			= PKMAKER.get_Byte(bBuffer);
		nCURLVPOINT_H		= PKMAKER.get_Long(bBuffer); 
		nCURLVPOINT_L		= PKMAKER.get_Long(bBuffer); 
		nCURLVSTARTPOINT_H	= PKMAKER.get_Long(bBuffer); 
		nCURLVSTARTPOINT_L	= PKMAKER.get_Long(bBuffer); 
		nNEXTLVPOINT_H		= PKMAKER.get_Long(bBuffer); 
		nNEXTLVPOINT_L		= PKMAKER.get_Long(bBuffer); 
	}

	/// <summary>
	/// Mirror of set; the byte-then-six-longs layout must stay identical on both sides.
	/// </summary>
	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, this.nCURLEVEL );
		PKMAKER.make_Long( bBuffer, this.nCURLVPOINT_H );
		PKMAKER.make_Long( bBuffer, this.nCURLVPOINT_L );
		PKMAKER.make_Long( bBuffer, this.nCURLVSTARTPOINT_H );
		PKMAKER.make_Long( bBuffer, this.nCURLVSTARTPOINT_L );
		PKMAKER.make_Long( bBuffer, this.nNEXTLVPOINT_H );
		PKMAKER.make_Long( bBuffer, this.nNEXTLVPOINT_L );
	}

	public void clear()
	{
		nCURLEVEL = 0;
		nCURLVPOINT_H = 0;
		nCURLVPOINT_L = 0;
		nCURLVSTARTPOINT_H = 0;
		nCURLVSTARTPOINT_L = 0;
		nNEXTLVPOINT_H = 0;
		nNEXTLVPOINT_L = 0;
	}
}

/// <summary>
/// User option flags plus a free-text status message.
/// </summary>
public class stINFO_USEROPTION {
	public int		nRECMSG;			// 메시지 수신
	public int		nRECINVITEFRIEND;	// 친구 요청 수신
	public string	szSTATUSMSG;		// 상태 메시지
	public int		nAUTOSYNCADDRESS;	// 주소록 자동 동기화
	public int		nISCONFIRMPHONNUM;	// 수신 확인
	public int		nISINTEGONGAMEID;	// 원게임 아이디 통합
	public int		nISSYNCADDRESS;		// 주소록 동기화

	public stINFO_USEROPTION()
	{
		nRECMSG = 0;
		nRECINVITEFRIEND = 0;
		szSTATUSMSG = string.Empty;
		nAUTOSYNCADDRESS = 0;
		nISCONFIRMPHONNUM = 0;
		nISINTEGONGAMEID = 0;
		nISSYNCADDRESS = 0;
	}

	~stINFO_USEROPTION()
	{
	}

	/// <summary>
	/// Only the third item is a string and the rest are bytes, so a new field must be inserted at
	/// the same position in both set and get.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nRECMSG				= PKMAKER.get_Byte(bBuffer);
		nRECINVITEFRIEND	= PKMAKER.get_Byte(bBuffer);
		szSTATUSMSG			= PKMAKER.get_String(bBuffer);
		nAUTOSYNCADDRESS	= PKMAKER.get_Byte(bBuffer);
		nISCONFIRMPHONNUM	= PKMAKER.get_Byte(bBuffer);
		nISINTEGONGAMEID	= PKMAKER.get_Byte(bBuffer);
		nISSYNCADDRESS		= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, this.nRECMSG );
		PKMAKER.make_Byte( bBuffer, this.nRECINVITEFRIEND );
		PKMAKER.make_String( bBuffer, this.szSTATUSMSG );
		PKMAKER.make_Byte( bBuffer, this.nAUTOSYNCADDRESS );
		PKMAKER.make_Byte( bBuffer, this.nISCONFIRMPHONNUM );
		PKMAKER.make_Byte( bBuffer, this.nISINTEGONGAMEID );
		PKMAKER.make_Byte( bBuffer, this.nISSYNCADDRESS );
	}

	public void clear()
	{
		nRECMSG = 0;
		nRECINVITEFRIEND = 0;
		szSTATUSMSG = string.Empty;
		nAUTOSYNCADDRESS = 0;
		nISCONFIRMPHONNUM = 0;
		nISINTEGONGAMEID = 0;
		nISSYNCADDRESS = 0;
	}
}

/// <summary>
/// Date and time split into six separate components.
/// </summary>
public class stINFO_DATE {
	public int nYEAR;		// 년
	public int nMONTH;		// 월
	public int nDAY;		// 일
	public int nHOUR;		// 시
	public int nMIN;		// 분
	public int nSEC;		// 초

	public stINFO_DATE()
	{
		nYEAR = 0;
		nMONTH = 0;
		nDAY = 0;
		nHOUR = 0;
		nMIN = 0;
		nSEC = 0;
	}
	~stINFO_DATE()
	{
	}

	/// <summary>
	/// All six components, the year included, are read with get_Byte, so each part uses the same
	/// byte width on the wire.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nYEAR	= PKMAKER.get_Byte(bBuffer);
		nMONTH	= PKMAKER.get_Byte(bBuffer);
		nDAY	= PKMAKER.get_Byte(bBuffer);
		nHOUR	= PKMAKER.get_Byte(bBuffer);
		nMIN	= PKMAKER.get_Byte(bBuffer);
		nSEC	= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, this.nYEAR );
		PKMAKER.make_Byte( bBuffer, this.nMONTH );
		PKMAKER.make_Byte( bBuffer, this.nDAY );
		PKMAKER.make_Byte( bBuffer, this.nHOUR );
		PKMAKER.make_Byte( bBuffer, this.nMIN );
		PKMAKER.make_Byte( bBuffer, this.nSEC );
	}

	public void clear()
	{
		nYEAR = 0;
		nMONTH = 0;
		nDAY = 0;
		nHOUR = 0;
		nMIN = 0;
		nSEC = 0;
	}
};

/// <summary>
/// Full profile of one user: identity, card level and grade, photo name, split gold, status
/// message, like count and phone-authentication flag.
/// </summary>
public class stINFO_PROFILEINFO {
	public string	szID;				// id
	public string	szNICK;			// 닉네임
	public int		nSEX;				// 성별 (0: female 1: male )
	public int		nCARDLV;			// 카드 레벨
	public int		nGRADE;			// 등급
	public string	szPHOTO;			// hPhoto
	public int		nHGOLD;			// 골드(상위)
	public int		nLGOLD;			// 골드 (하위)
	public string	szSTATUSMSG;		// 상태메시지
	public int		nLIKECNT;			// 좋아요 숫자
	public int		nAUTHPHONE;		// 폰인증 여부

	public stINFO_PROFILEINFO()
	{
		szID		= string.Empty;
		szNICK		= string.Empty;
		nSEX		= 0;
		nCARDLV		= 0;
		nGRADE		= 0;
		szPHOTO		= string.Empty;
		nHGOLD		= 0;
		nLGOLD		= 0;
		szSTATUSMSG	= string.Empty;
		nLIKECNT	= 0;
		nAUTHPHONE	= 0;
	}
	~stINFO_PROFILEINFO()
	{
	}

	/// <summary>
	/// Three bytes (sex, card level, grade) sit between the nickname and photo strings, and the
	/// like count is a long between the status message and the final auth byte.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szID		= PKMAKER.get_String(bBuffer); 
		szNICK		= PKMAKER.get_String(bBuffer);
		nSEX		= PKMAKER.get_Byte(bBuffer);
		nCARDLV		= PKMAKER.get_Byte(bBuffer);
		nGRADE		= PKMAKER.get_Byte(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nHGOLD		= PKMAKER.get_Long(bBuffer); 
		nLGOLD		= PKMAKER.get_Long(bBuffer); 
		szSTATUSMSG	= PKMAKER.get_String(bBuffer);
		nLIKECNT	= PKMAKER.get_Long(bBuffer); 
		nAUTHPHONE	= PKMAKER.get_Byte(bBuffer);
	}//end set

	/// <summary>
	/// Mirrors set field for field; stINFO_USERINFO writes a profile immediately followed by a
	/// record, so this layout fixes where the record begins.
	/// </summary>
	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, this.szID );
		PKMAKER.make_String( bBuffer, this.szNICK );
		PKMAKER.make_Byte( bBuffer, this.nSEX );
		PKMAKER.make_Byte( bBuffer, this.nCARDLV );
		PKMAKER.make_Byte( bBuffer, this.nGRADE );
		PKMAKER.make_String( bBuffer, this.szPHOTO );
		PKMAKER.make_Long( bBuffer, this.nHGOLD );
		PKMAKER.make_Long( bBuffer, this.nLGOLD );
		PKMAKER.make_String( bBuffer, this.szSTATUSMSG );
		PKMAKER.make_Long( bBuffer, this.nLIKECNT );
		PKMAKER.make_Byte( bBuffer, this.nAUTHPHONE );
	}//end get

	public void clear()
	{
		this.szID = string.Empty;
		this.szNICK = string.Empty;
		nSEX = 0;
		nCARDLV = 0;
		nGRADE = 0;
		szPHOTO = string.Empty;
		nHGOLD = 0;
		nLGOLD = 0;
		szSTATUSMSG = string.Empty;
		nLIKECNT = 0;
		nAUTHPHONE = 0;
	}
};

/// <summary>
/// Game counters and the highest gold held, the latter split into upper and lower fields.
/// </summary>
public class stINFO_USERRECORD {

	public int		nGAMECNT;		// 게임 횟수
	public int		nWIN;			// 승 회수
	public int		nLOSE;			// 패 회수
	public int		nMAXHGOLD;		// 최대 보유 골드(상위)
	public int		nMAXLGOLD;		// 최대 보유 골드(하위)

	public stINFO_USERRECORD()
	{
		nGAMECNT = 0;
		nWIN = 0;
		nLOSE = 0;
		nMAXHGOLD = 0;
		nMAXLGOLD = 0;
	}
	~stINFO_USERRECORD()
	{
	}

	/// <summary>
	/// Five longs in a row, with no strings or bytes.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		nGAMECNT	= PKMAKER.get_Long(bBuffer); 
		nWIN		= PKMAKER.get_Long(bBuffer); 
		nLOSE		= PKMAKER.get_Long(bBuffer); 
		nMAXHGOLD	= PKMAKER.get_Long(bBuffer); 
		nMAXLGOLD	= PKMAKER.get_Long(bBuffer); 
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Long( bBuffer, this.nGAMECNT );
		PKMAKER.make_Long( bBuffer, this.nWIN );
		PKMAKER.make_Long( bBuffer, this.nLOSE );
		PKMAKER.make_Long( bBuffer, this.nMAXHGOLD ); 
		PKMAKER.make_Long( bBuffer, this.nMAXLGOLD ); 
	}

	public void clear()
	{
		nGAMECNT = 0;
		nWIN = 0;
		nLOSE = 0;
		nMAXHGOLD = 0;
		nMAXLGOLD = 0;
	}
}

/// <summary>
/// Last and current connection details: game codes, channel name, channel and room numbers, and a
/// connected flag.
/// </summary>
public class stINFO_CONNECTINFO {
	public string	szLASTCONNECT;		// 마지막 접속
	public string	szLASTGAMECODE;		// 마지막 이용 게임
	public int		nISCONNECTED;		// 현재 접속 여부
	public string	szCURGAMECODE;		// 현재 이용 게임
	public string	szCURCHANNEL;		// 현재 채널
	public int		nCURCHNO;			// 현재 채널 번호
	public int		nCURROOMNO;		// 현재 룸 번호

	public stINFO_CONNECTINFO()
	{
		szLASTCONNECT = string.Empty;
		szLASTGAMECODE = string.Empty;
		nISCONNECTED = 0;
		szCURGAMECODE = string.Empty;
		szCURCHANNEL = string.Empty;
		nCURCHNO = 0;
		nCURROOMNO = 0;
	}
	~stINFO_CONNECTINFO()
	{
	}

	/// <summary>
	/// The connected flag is the only byte, placed between the last game code and the current game
	/// code; the channel and room numbers close the block as longs.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szLASTCONNECT	= PKMAKER.get_String(bBuffer); 
		szLASTGAMECODE	= PKMAKER.get_String(bBuffer); 
		nISCONNECTED	= PKMAKER.get_Byte(bBuffer);
		szCURGAMECODE	= PKMAKER.get_String(bBuffer); 
		szCURCHANNEL	= PKMAKER.get_String(bBuffer); 
		nCURCHNO		= PKMAKER.get_Long(bBuffer); 
		nCURROOMNO		= PKMAKER.get_Long(bBuffer); 
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, this.szLASTCONNECT ); 
		PKMAKER.make_String( bBuffer, this.szLASTGAMECODE ); 
		PKMAKER.make_Byte( bBuffer, this.nISCONNECTED );
		PKMAKER.make_String( bBuffer, this.szCURGAMECODE ); 
		PKMAKER.make_String( bBuffer, this.szCURCHANNEL ); 
		PKMAKER.make_Long( bBuffer, this.nCURCHNO ); 
		PKMAKER.make_Long( bBuffer, this.nCURROOMNO );
	}

	public void clear()
	{
		this.szLASTCONNECT = string.Empty;
		this.szLASTGAMECODE = string.Empty;
		nISCONNECTED = 0;
		this.szCURGAMECODE = string.Empty;
		this.szCURCHANNEL = string.Empty;
		nCURCHNO = 0;
		nCURROOMNO = 0;
	}
}
 
/// <summary>
/// Composite user record that nests a profile, a game record and connection info, then adds a
/// friend flag.
/// </summary>
public class stINFO_USERINFO {
	public stINFO_PROFILEINFO	stPROFILE;		// 프로필 정보
	public stINFO_USERRECORD	stRECORD;		// 유저전적 정보
	public stINFO_CONNECTINFO	stCONNECTINFO;	// 현재 접속한 게임의 채널, 방번호 , 이용 게임
	public int				nISFRIEND;		// 친구인지 여부

	/// <summary>
	/// The nested records are allocated here so that set, get and clear can call into them
	/// directly.
	/// </summary>
	public stINFO_USERINFO()
	{
		stPROFILE = new stINFO_PROFILEINFO();
		stRECORD = new stINFO_USERRECORD();
		stCONNECTINFO = new stINFO_CONNECTINFO();
		nISFRIEND = 0;
	}
	~stINFO_USERINFO()
	{
	}

	/// <summary>
	/// The nested readers run in the order profile, record, connection, and each consumes its own
	/// fields from the shared buffer array before the trailing friend byte is read.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		stPROFILE.set(bBuffer);
		stRECORD.set(bBuffer);
		stCONNECTINFO.set(bBuffer);
		nISFRIEND = PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		stPROFILE.get(bBuffer);
		stRECORD.get(bBuffer);
		stCONNECTINFO.get(bBuffer);
		PKMAKER.make_Byte( bBuffer, nISFRIEND );
	}

	/// <summary>
	/// Clears the nested records in place rather than replacing them, so the same nested objects
	/// stay attached.
	/// </summary>
	public void clear()
	{
		stPROFILE.clear();
		stRECORD.clear();
		stCONNECTINFO.clear();
		nISFRIEND = 0;
	}
}

/// <summary>
/// Photo entry: a file name plus use and wait-state flags, each flag one byte.
/// </summary>
public class stINFO_PHOTOINFO {
	public string szPHOTO;			// hPhoto
	public int nUSE;				// 사용여부
	public int nWAITSTATE;			// 선택 상태

	public stINFO_PHOTOINFO()
	{
		szPHOTO = string.Empty;
		nUSE = 0;
		nWAITSTATE = 0;
	}
	~stINFO_PHOTOINFO()
	{
	}

	/// <summary>
	/// One string followed by two bytes; get writes them back in the same order.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nUSE		= PKMAKER.get_Byte(bBuffer);
		nWAITSTATE	= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, this.szPHOTO );
		PKMAKER.make_Byte( bBuffer, this.nUSE );
		PKMAKER.make_Byte( bBuffer, this.nWAITSTATE );
	}

	public void clear()
	{
		szPHOTO = string.Empty;
		nUSE = 0;
		nWAITSTATE = 0;
	}
};

/// <summary>
/// News item: type, index split into upper and lower fields, title, start and end dates as strings,
/// body, image link and target link.
/// </summary>
public class stINFO_NEWS {
	public int		nNEWSTYPE;		// 뉴스타입
	public int		nHNEWSIDX;		// 뉴스번호(상위데이터)
	public int		nLNEWIDX;		// 뉴스번호(하위데이터)
	public string	szNEWSTITLE;	// 뉴스제목
	public string	szSTARTDATE;	// 시작날짜
	public string	szENDDATE;		// 만료날짜
	public string	szNEWSCONTENT;	// 뉴스내용
	public string	szNEWSIMGURL;	// IMG 링크
	public string	szNEWSLINKURL;	// 링크


	public stINFO_NEWS()
	{
		nNEWSTYPE = 0;
		nHNEWSIDX = 0;
		nLNEWIDX = 0;
		szNEWSTITLE = string.Empty;
		szSTARTDATE = string.Empty;
		szENDDATE = string.Empty;
		// The body starts as null, unlike the other strings here, which start empty.
		szNEWSCONTENT = null;
		szNEWSIMGURL = string.Empty;
		szNEWSLINKURL = string.Empty;
	}
	~stINFO_NEWS()
	{
	}

	public void set( ByteBuffer[] bBuffer )
	{
		nNEWSTYPE		= PKMAKER.get_Byte(bBuffer);
		nHNEWSIDX		= PKMAKER.get_Long(bBuffer);
		nLNEWIDX		= PKMAKER.get_Long(bBuffer);
		szNEWSTITLE		= PKMAKER.get_String(bBuffer);
		szSTARTDATE		= PKMAKER.get_String(bBuffer);
		szENDDATE		= PKMAKER.get_String(bBuffer);

		// The body is not read with get_String: it arrives as a raw byte array and is decoded here
		// as UTF-8.
		szNEWSCONTENT	= System.Text.Encoding.UTF8.GetString(PKMAKER.get_ByteArray(bBuffer));
		szNEWSIMGURL	= PKMAKER.get_String(bBuffer);
		szNEWSLINKURL	= PKMAKER.get_String(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte(bBuffer, nNEWSTYPE);
		PKMAKER.make_Long( bBuffer, nHNEWSIDX );
		PKMAKER.make_Long( bBuffer, nLNEWIDX );
		PKMAKER.make_String( bBuffer, szNEWSTITLE );
		PKMAKER.make_String( bBuffer, szSTARTDATE );
		PKMAKER.make_String( bBuffer, szENDDATE );

		// Encoding.UTF8.GetBytes throws ArgumentNullException on a null string, so szNEWSCONTENT
		// must be assigned before get; after construction or clear it is null.
		PKMAKER.make_ByteArray( bBuffer, System.Text.Encoding.UTF8.GetBytes(szNEWSCONTENT));
		PKMAKER.make_String( bBuffer, szNEWSIMGURL );
		PKMAKER.make_String( bBuffer, szNEWSLINKURL );
	}

	public void clear()
	{
		nNEWSTYPE = 0;
		nHNEWSIDX = 0;
		nLNEWIDX = 0;
		szNEWSTITLE = string.Empty;
		szSTARTDATE = string.Empty;
		szENDDATE = string.Empty;
		// Returns the body to null, as the constructor does, so the requirement noted at get
		// applies again.
		szNEWSCONTENT = null;
		szNEWSIMGURL = string.Empty;
		szNEWSLINKURL = string.Empty;
	}
};

/// <summary>
/// Gold shop item: code, on-cash price, gold amount in upper and lower fields, and item type.
/// </summary>
public class stINFO_GOLDITEM {
	public string	szCODE;		// 아이템 코드
	public int		nONCASH;		// 온캐시 값
	public int		nHGOLD;		// 골드 값(상위 데이타)
	public int		nLGOLD;		// 골드 값(하위 데이타)
	public int		nITEMTYPE;	// 아이템 타입


	public stINFO_GOLDITEM()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		nITEMTYPE = 0;
	}
	~stINFO_GOLDITEM()
	{
	}

	/// <summary>
	/// One string, three longs, then the type byte; get writes the same sequence.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szCODE = PKMAKER.get_String(bBuffer);
		nONCASH = PKMAKER.get_Long(bBuffer);
		nHGOLD = PKMAKER.get_Long(bBuffer);
		nLGOLD = PKMAKER.get_Long(bBuffer);
		nITEMTYPE = PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, szCODE );
		PKMAKER.make_Long( bBuffer, nONCASH );
		PKMAKER.make_Long( bBuffer, nHGOLD );
		PKMAKER.make_Long( bBuffer, nLGOLD );
		PKMAKER.make_Byte( bBuffer, nITEMTYPE );
	}
	public void clear()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		nITEMTYPE = 0;
	}
};

/// <summary>
/// Puzzle item whose first four fields (code, on-cash, split gold) match the gold item, followed by
/// image URL, name, description and type.
/// </summary>
public class stINFO_PUZZLEITEM {
	public string	szCODE;			// 퍼즐아이템 코드
	public int		nONCASH;			// 온캐시 값
	public int		nHGOLD;			// 골드 값(상위 데이타)
	public int		nLGOLD;			// 골드 값(하위 데이타)
	public string	szIMGURL;		// 퍼즐 이미지 URL
	public string	szITEMNAME;		// 퍼즐이름
	public string	szITEMINFO;		// 퍼즐정보
	public int		nITEMTYPE;		// 퍼즐타입


	public stINFO_PUZZLEITEM()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		szIMGURL = string.Empty;
		szITEMNAME = string.Empty;
		szITEMINFO = string.Empty;
		nITEMTYPE = 0;
	}
	~stINFO_PUZZLEITEM()
	{
	}

	/// <summary>
	/// After the three longs come three strings and a final type byte.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szCODE		= PKMAKER.get_String(bBuffer);
		nONCASH		= PKMAKER.get_Long(bBuffer);
		nHGOLD		= PKMAKER.get_Long(bBuffer);
		nLGOLD		= PKMAKER.get_Long(bBuffer);
		szIMGURL	= PKMAKER.get_String(bBuffer);
		szITEMNAME	= PKMAKER.get_String(bBuffer);
		szITEMINFO	= PKMAKER.get_String(bBuffer);
		nITEMTYPE	= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, szCODE );
		PKMAKER.make_Long( bBuffer, nONCASH );
		PKMAKER.make_Long( bBuffer, nHGOLD );
		PKMAKER.make_Long( bBuffer, nLGOLD );
		PKMAKER.make_String( bBuffer, szIMGURL );
		PKMAKER.make_String( bBuffer, szITEMNAME );
		PKMAKER.make_String( bBuffer, szITEMINFO );
		PKMAKER.make_Byte( bBuffer, nITEMTYPE );
	}

	public void clear()
	{
		szCODE = string.Empty;
		nONCASH = 0;
		nHGOLD = 0;
		nLGOLD = 0;
		szIMGURL = string.Empty;
		szITEMNAME = string.Empty;
		szITEMINFO = string.Empty;
		nITEMTYPE = 0;
	}
};



/// <summary>
/// SMS purchase option: number, text, sale value and on-cash amount.
/// </summary>
public class stINFO_SMSONCASH {
	public string	szSMSNUM;		// 문자 번호
	public string	szSMSTEXT;		// 문자 내용
	public int		nSALEVALUE;		// 판매 값
	public int		nONCASH;		// 온캐시 값


	public stINFO_SMSONCASH()
	{
		szSMSNUM		= string.Empty;
		szSMSTEXT		= string.Empty;
		nSALEVALUE		= 0;
		nONCASH			= 0;
	}
	~stINFO_SMSONCASH()
	{
	}

	/// <summary>
	/// Two strings followed by two longs.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szSMSNUM	= PKMAKER.get_String(bBuffer);
		szSMSTEXT	= PKMAKER.get_String(bBuffer);
		nSALEVALUE	= PKMAKER.get_Long(bBuffer);
		nONCASH		= PKMAKER.get_Long(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, szSMSNUM );
		PKMAKER.make_String( bBuffer, szSMSTEXT );
		PKMAKER.make_Long( bBuffer, nSALEVALUE );
		PKMAKER.make_Long( bBuffer, nONCASH );
	}

	public void clear()
	{
		szSMSNUM = string.Empty;
		szSMSTEXT = string.Empty;
		nSALEVALUE = 0;
		nONCASH = 0;
	}
};

/// <summary>
/// Short profile nested in friend, blocked-friend and message records: identity strings, sex and
/// phone-auth flag.
/// </summary>
public class stINFO_LISTPROFILE {
	public string szID;				// id
	public string szNICK;			// 닉네임
	public string szPHOTO;			// hPhoto
	public int nSEX;				// 성별
	public int nAUTHPHONE;			// 폰인증 여부

	public stINFO_LISTPROFILE()
	{
		szID		= string.Empty;
		szNICK		= string.Empty;
		szPHOTO		= string.Empty;
		nSEX		= 0;
		nAUTHPHONE	= 0;
	}
	~stINFO_LISTPROFILE()
	{
	}

	/// <summary>
	/// Unlike stINFO_PROFILEINFO, all three strings come first, so the photo name precedes the sex
	/// byte here.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		szID		= PKMAKER.get_String(bBuffer); 
		szNICK		= PKMAKER.get_String(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nSEX		= PKMAKER.get_Byte(bBuffer);
		nAUTHPHONE	= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_String( bBuffer, this.szID );
		PKMAKER.make_String( bBuffer, this.szNICK );
		PKMAKER.make_String( bBuffer, this.szPHOTO );
		PKMAKER.make_Byte( bBuffer, this.nSEX );
		PKMAKER.make_Byte( bBuffer, this.nAUTHPHONE ); 
	}

	public void clear()
	{
		szID = string.Empty;
		szNICK = string.Empty;
		szPHOTO = string.Empty;
		nSEX = 0;
		nAUTHPHONE = 0;
	}
}

/// <summary>
/// Three one-byte flags recording how a friend is linked: by phone, by Facebook or through ONGAME.
/// </summary>
public class stINFO_FRIENDTYPE {
	public int	nISPHONE;		// 폰연동친구 여부
	public int	nISFACEBOOK;	// 페이스북친구 여부
	public int	nISONGAME;		// 온게임친구 여부

	public stINFO_FRIENDTYPE()
	{
		nISPHONE	= 0;
		nISFACEBOOK = 0;
		nISONGAME	= 0;
	}
	~stINFO_FRIENDTYPE()
	{
	}

	public void set( ByteBuffer[] bBuffer )
	{
		nISPHONE	= PKMAKER.get_Byte(bBuffer);
		nISFACEBOOK	= PKMAKER.get_Byte(bBuffer);
		nISONGAME	= PKMAKER.get_Byte(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		PKMAKER.make_Byte( bBuffer, this.nISPHONE );
		PKMAKER.make_Byte( bBuffer, this.nISFACEBOOK );
		PKMAKER.make_Byte( bBuffer, this.nISONGAME );
	}

	public void clear()
	{
		nISPHONE = 0;
		nISFACEBOOK = 0;
		nISONGAME = 0;
	}
}

/// <summary>
/// Friend entry made of a short profile, connection info, friend-type flags and a phone number
/// string.
/// </summary>
public class stINFO_FRIENDINFO {
	public stINFO_LISTPROFILE	stFRIENDPROFILE;		// 친구 정보
	public stINFO_CONNECTINFO	stCONNECTINFO;		// 현재 접속한 게임의 채널, 방번호 , 이용 게임
	public stINFO_FRIENDTYPE	stTYPE;				// 친구 타입
	public string	szPHONENUM;					// 폰 번호

	public stINFO_FRIENDINFO()
	{
		stFRIENDPROFILE = new stINFO_LISTPROFILE();
		stCONNECTINFO = new stINFO_CONNECTINFO();
		stTYPE = new stINFO_FRIENDTYPE();
		szPHONENUM = string.Empty;
	}
	~stINFO_FRIENDINFO()
	{
	}

	/// <summary>
	/// Reads in the order profile, connection, type flags, then the phone string; get writes in the
	/// same order.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		stFRIENDPROFILE.set(bBuffer);
		stCONNECTINFO.set(bBuffer);
		stTYPE.set(bBuffer);
		szPHONENUM = PKMAKER.get_String(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		stFRIENDPROFILE.get(bBuffer);
		stCONNECTINFO.get(bBuffer);
		stTYPE.get(bBuffer);
		PKMAKER.make_String( bBuffer, szPHONENUM );
	}

	public void clear()
	{
		stFRIENDPROFILE.clear();
		stCONNECTINFO.clear();
		stTYPE.clear();
		szPHONENUM = string.Empty;
	}
}

/// <summary>
/// Blocked-friend entry: a short profile, friend-type flags and a time value split into upper and
/// lower fields.
/// </summary>
public class stINFO_BLOCKFRIEND {
	public stINFO_LISTPROFILE stPROFILE;		// 친구
	public stINFO_FRIENDTYPE	stFRIENDTYPE;		// 친구 정보
	public int	nHIDX;					// 시간(상위)
	public int	nLIDX;					// 시간(하위)

	public stINFO_BLOCKFRIEND()
	{
		stPROFILE = new stINFO_LISTPROFILE();
		stFRIENDTYPE = new stINFO_FRIENDTYPE();
		nHIDX = 0;
		nLIDX = 0;
	}
	~stINFO_BLOCKFRIEND()
	{
	}

	/// <summary>
	/// The profile and type flags come first, then the two time longs, upper before lower.
	/// </summary>
	public void set( ByteBuffer[] bBuffer )
	{
		stPROFILE.set(bBuffer);
		stFRIENDTYPE.set(bBuffer);
		nHIDX = PKMAKER.get_Long(bBuffer);
		nLIDX = PKMAKER.get_Long(bBuffer);
	}

	public void get( ByteBuffer bBuffer )
	{
		stPROFILE.get(bBuffer);
		stFRIENDTYPE.get(bBuffer);
		PKMAKER.make_Long( bBuffer, nHIDX );
		PKMAKER.make_Long( bBuffer, nLIDX );
	}

	public void clear()
	{
		stPROFILE.clear();
		stFRIENDTYPE.clear();
		nHIDX = 0;
		nLIDX = 0;
	}
}


/// <summary>
/// Message entry: sender's short profile, date string, message index in upper and lower fields,
/// type byte and text.
/// </summary>
public class stINFO_MESSAGE {
	public stINFO_LISTPROFILE	stFROMPROFILE;	// 자신정보
	public string	szDATE;				// 시간
	public int		nHMSGIDX;				// 메세지 고유번호 상위데이타
	public int		nLMSGIDX;				// 메세지 고유번호 하위데이타
	public int		nMSGTYPE;				// 메세지 타입
	public string	szMSG;				// 메세지

	public stINFO_MESSAGE()
	{
		stFROMPROFILE = new stINFO_LISTPROFILE();
		szDATE = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0; 
		nMSGTYPE = 0; 
		// The text starts as null, so get on a fresh instance fails until szMSG is assigned.
		szMSG = null;
	}
	~stINFO_MESSAGE()
	{
	}
	public void set( ByteBuffer[] bBuffer )
	{
		stFROMPROFILE.set(bBuffer);
		szDATE	= PKMAKER.get_String(bBuffer);
		nHMSGIDX = PKMAKER.get_Long(bBuffer); 
		nLMSGIDX = PKMAKER.get_Long(bBuffer); 
		nMSGTYPE = PKMAKER.get_Byte(bBuffer);
		// Like the news body, the text arrives as a raw byte array decoded as UTF-8 rather than
		// through get_String.
		szMSG = System.Text.Encoding.UTF8.GetString(PKMAKER.get_ByteArray(bBuffer));
	}
	public void get( ByteBuffer bBuffer )
	{
		stFROMPROFILE.get(bBuffer);
		PKMAKER.make_String( bBuffer, szDATE );
		PKMAKER.make_Long( bBuffer, nHMSGIDX );
		PKMAKER.make_Long( bBuffer, nLMSGIDX );
		PKMAKER.make_Byte( bBuffer, nMSGTYPE );
		// GetBytes throws ArgumentNullException when szMSG is null, which is its value after
		// construction or clear.
		PKMAKER.make_ByteArray( bBuffer, System.Text.Encoding.UTF8.GetBytes(szMSG));
 
	}
	/// <summary>
	/// Resets the nested profile in place and returns szMSG to null.
	/// </summary>
	public void clear()
	{
		stFROMPROFILE.clear();
		szDATE = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0; 
		nMSGTYPE = 0; 
		szMSG = null;
	}
};
