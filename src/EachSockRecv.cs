/*
 * Defines the session-room packet classes. S_ classes fill their fields and call send(), which
 * writes the payload into a fresh ByteBuffer through PKMAKER.make_ calls and hands it to
 * GameSocket.WritePacket with a numeric packet code. R_ classes parse a received ByteBuffer array
 * in their constructors through successive PKMAKER.get_ calls, so the read order must match the
 * order the server wrote the fields. clear() resets the fields to zero, empty or null, and the
 * finalizers are empty.
 */
using System.Collections.Generic;
//---------------------------------------------------------------------
#region 세션룸 입장(1501)
public class S_INTOSESSIONROOM
{
	public int nIDX;
	public int nSESSIONINDEX;
	public string szPWD;

	public S_INTOSESSIONROOM()
	{
		nIDX = 0;
		nSESSIONINDEX = 0;
		szPWD = string.Empty;
	}

	public void send()
	{
		// Takes the shared GameSocket.__IDX value, then increments it, so each send across all S_
		// classes carries the next index. For example, if __IDX is 7, this packet sends 7 and the
		// next send uses 8.
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();
		// The wire layout for 1501 is the index, then the session index, then the password string.
		// The receiving side depends on this order.
		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_Long(bBuffer, nSESSIONINDEX);
		PKMAKER.make_String(bBuffer, szPWD);
		// Passes the bytes together with _nAddPos, the buffer position after the last make_ call,
		// as the length argument.
		GameSocket.WritePacket(1501, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_INTOSESSIONROOM()
	{
	}

	public void clear()
	{
		nIDX = 0;
		nSESSIONINDEX = 0;
		szPWD = string.Empty;
	}

};
//---------------------------------------------------------------------
#endregion

#region 세션룸 입장정보 수신(1503)
public class R_INTOSESSIONROOMOK
{
	public int nNO;
	public string szNAME;
	public string szPWD;
	public int nCURCNT;
	public int nMAXCNT;
	public int nOPEN;
	public int nSERIAL;
	public int nCURGAMECNT;
	public int nISVIRTUALROOM;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	public int nMIN_LIMIT_HI;
	public int nMIN_LIMIT_LO;
	public int nMAX_LIMIT_HI;
	public int nMAX_LIMIT_LO;
	public int nHIPANMONEY;
	public int nLOPANMONEY;
	public int nCURVIEWPEOPLE;
	public int nMAXVIEWPEOPLE;
	public int nJHMONEY;
	public int nJLMONEY;

	/// <summary>
	/// Reads fields in wire order with successive get_ calls on the same buffer. Counts, flags,
	/// rules and viewer numbers are get_Byte reads widened to int; the rest are get_Long.
	/// Reordering any line, or changing a Byte read to a Long read, shifts every later field.
	/// </summary>
	public R_INTOSESSIONROOMOK(ByteBuffer[] bBuffer)
	{
		nNO = PKMAKER.get_Long(bBuffer);
		szNAME = PKMAKER.get_String(bBuffer);
		szPWD = PKMAKER.get_String(bBuffer);
		nCURCNT = PKMAKER.get_Byte(bBuffer);
		nMAXCNT = PKMAKER.get_Byte(bBuffer);
		nOPEN = PKMAKER.get_Byte(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		nCURGAMECNT = PKMAKER.get_Long(bBuffer);
		nISVIRTUALROOM = PKMAKER.get_Byte(bBuffer);

		nRULE1 = PKMAKER.get_Byte(bBuffer);
		nRULE2 = PKMAKER.get_Byte(bBuffer);
		nRULE3 = PKMAKER.get_Byte(bBuffer);
		nRULE4 = PKMAKER.get_Byte(bBuffer);
		nRULE5 = PKMAKER.get_Byte(bBuffer);

		// Each minimum and maximum limit arrives as two separate Long reads, HI then LO. They are
		// stored as two fields and not combined here.
		nMIN_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		nMIN_LIMIT_LO = PKMAKER.get_Long(bBuffer);

		nMAX_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		nMAX_LIMIT_LO = PKMAKER.get_Long(bBuffer);

		// The money values are also HI/LO pairs, read in that order after the limits.
		nHIPANMONEY = PKMAKER.get_Long(bBuffer);
		nLOPANMONEY = PKMAKER.get_Long(bBuffer);

		nCURVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		nMAXVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);

		// These are the last two fields, so an error earlier in the order shows up here as wrong
		// values.
		nJHMONEY = PKMAKER.get_Long(bBuffer);
		nJLMONEY = PKMAKER.get_Long(bBuffer);
	}
	~R_INTOSESSIONROOMOK()
	{
	}

	public void clear()
	{
		nNO = 0;
		szNAME = string.Empty;
		szPWD = string.Empty;
		nCURCNT = 0;
		nMAXCNT = 0;
		nOPEN = 0;
		nSERIAL = 0;
		nCURGAMECNT = 0;
		nISVIRTUALROOM = 0;

		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;

		nMIN_LIMIT_HI = 0;
		nMIN_LIMIT_LO = 0;

		nMAX_LIMIT_HI = 0;
		nMAX_LIMIT_LO = 0;

		nHIPANMONEY = 0;
		nLOPANMONEY = 0;

		nCURVIEWPEOPLE = 0;
		nMAXVIEWPEOPLE = 0;

		nJHMONEY = 0;
		nJLMONEY = 0;
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임 사용자들 수신(1505)
public class R_GAMEUSERLIST
{
	public List<stMATCHUSERINFO> lUSERS;

	public R_GAMEUSERLIST(ByteBuffer[] bBuffer)
	{
		lUSERS = new List<stMATCHUSERINFO>();

		// A Long count precedes the user records. If the count is zero or negative, the loop does
		// not run and lUSERS stays empty.
		int nCnt = PKMAKER.get_Long(bBuffer);

		for (int i = 0; i < nCnt; ++i)
		{
			stMATCHUSERINFO stUser = new stMATCHUSERINFO();
			// Each set call reads one user record from the shared buffer. The next iteration
			// therefore starts at the following record, and records must be parsed strictly in
			// sequence.
			stUser.set(bBuffer);

			lUSERS.Add(stUser);
		}
	}
	~R_GAMEUSERLIST()
	{
	}

	public void clear()
	{
		// Clears each entry before emptying the list.
		for (int i = 0; i < lUSERS.Count; ++i)
		{
			stMATCHUSERINFO stUser = lUSERS[i];
			stUser.clear();
		}
		lUSERS.Clear();
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션룸 입장 실패(1316)
public class R_INTOSESSIONROOMERROR
{
	public string szERRMSG;

	public R_INTOSESSIONROOMERROR(ByteBuffer[] bBuffer)
	{
		// The payload is a single string.
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_INTOSESSIONROOMERROR()
	{
	}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region (1320)
public class R_OTHERPLAYERLEFT
{
	public string szOUTID;
	public string szHOSTID;

	public R_OTHERPLAYERLEFT(ByteBuffer[] bBuffer)
	{
		// Reads two strings in order: szOUTID first, then szHOSTID.
		szOUTID = PKMAKER.get_String(bBuffer);
		szHOSTID = PKMAKER.get_String(bBuffer);
	}
	~R_OTHERPLAYERLEFT()
	{
	}

	public void clear()
	{
		szOUTID = string.Empty;
		szHOSTID = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region 1507 요청 : 세션 게임 접속 해제(1507)
public class S_OUTTOSESSIONROOM
{
	public int nIDX;

	public S_OUTTOSESSIONROOM()
	{
		nIDX = 0;
	}

	public void send()
	{
		// Uses the same shared index counter as the other send methods. The 1507 payload holds
		// only this index.
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, nIDX);

		// Sends the buffer with its write position as the length, as in the other send methods.
		GameSocket.WritePacket(1507, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_OUTTOSESSIONROOM()
	{
	}

	public void clear()
	{
		nIDX = 0;
	}

};
//---------------------------------------------------------------------
#endregion

#region 1508 : 세션 게임 접속 해제 실패(1316)
public class R_OUTTOSESSIONROOMERROR
{
	public string szERRMSG;

	public R_OUTTOSESSIONROOMERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_OUTTOSESSIONROOMERROR()
	{
	}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 플레이 초대가능 리스트 요청(1509)
public class S_SESSIONINVITEREQUEST
{
	public int nIDX;

	public S_SESSIONINVITEREQUEST()
	{
		nIDX = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();
		// The 1509 request carries only the index. The reply is parsed by R_SESSIONINVITEREQUEST.
		PKMAKER.make_Long(bBuffer, nIDX);

		GameSocket.WritePacket(1509, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_SESSIONINVITEREQUEST()
	{
	}

	public void clear()
	{
		nIDX = 0;
	}

};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 플레이 초대가능 리스트 수신(1510)
public class R_SESSIONINVITEREQUEST
{
	public List<stSESSIONINVITELIST> lUSERS;

	public R_SESSIONINVITEREQUEST(ByteBuffer[] bBuffer)
	{
		lUSERS = new List<stSESSIONINVITELIST>();

		// Same count-then-records layout as R_GAMEUSERLIST. Each stSESSIONINVITELIST.set consumes
		// one record from the buffer.
		int nCnt = PKMAKER.get_Long(bBuffer);

		for (int i = 0; i < nCnt; ++i)
		{
			stSESSIONINVITELIST stil = new stSESSIONINVITELIST();
			stil.set(bBuffer);

			lUSERS.Add(stil);
		}
	}
	~R_SESSIONINVITEREQUEST()
	{
	}

	public void clear()
	{
		for (int i = 0; i < lUSERS.Count; ++i)
		{
			stSESSIONINVITELIST stil = lUSERS[i];
			stil.clear();
		}
		lUSERS.Clear();
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 플레이 초대 요청(1511)
public class S_SESSIONINVITE
{
	public int nIDX;
	public string szID;
	
	public S_SESSIONINVITE()
	{
		nIDX = 0;
		szID = string.Empty;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();
		// The 1511 payload is the index followed by the szID string.
		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szID);

		GameSocket.WritePacket(1511, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_SESSIONINVITE()
	{
	}

	public void clear()
	{
		nIDX = 0;
		szID = string.Empty;
	}

};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 플레이 초대 실패(1512)
public class R_SESSIONINVITEERROR
{
	public string szERRMSG;

	public R_SESSIONINVITEERROR(ByteBuffer[] bBuffer)
	{
		// The payload is a single string.
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_SESSIONINVITEERROR()
	{
	}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 게임데이터 송신(1514)
public class S_SESSIONGAMEDATA
{
	public int nIDX;
	public string szDATA;

	public S_SESSIONGAMEDATA()
	{
		nIDX = 0;
		// szDATA starts as null, and send passes it to Encoding.UTF8.GetBytes, which throws
		// ArgumentNullException on null. Set szDATA before calling send.
		szDATA = null;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, nIDX);
		// The text is UTF-8 encoded and written with make_ByteArray rather than make_String.
		// R_SESSIONGAMEDATA reverses this by reading a byte array and decoding it as UTF-8.
		PKMAKER.make_ByteArray(bBuffer, System.Text.Encoding.UTF8.GetBytes(szDATA));

		GameSocket.WritePacket(1514, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_SESSIONGAMEDATA()
	{
	}

	public void clear()
	{
		nIDX = 0;
		szDATA = null;
	}

};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 게임데이터 수신(1514)
public class R_SESSIONGAMEDATA
{
	public string szDATA;

	public R_SESSIONGAMEDATA(ByteBuffer[] bBuffer)
	{
		// Mirrors S_SESSIONGAMEDATA: the byte array is read first, then decoded as UTF-8. A string
		// field written by make_String would not be read correctly here.
		szDATA = System.Text.Encoding.UTF8.GetString(PKMAKER.get_ByteArray(bBuffer));
	}
	~R_SESSIONGAMEDATA()
	{
	}

	public void clear()
	{
		szDATA = null;
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸의 모든참가자 보냄(1516)
public class R_SESSIONALLMESSAGE
{
	public string szERRMSG;

	public R_SESSIONALLMESSAGE(ByteBuffer[] bBuffer)
	{
		// The payload is a single string, stored in szERRMSG.
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_SESSIONALLMESSAGE()
	{
	}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region 게임 에러, 게임 시작 전 호스트가 나갔을 때(1518)
public class R_GAMESTARTERROR
{
	public int nINDEX;

	public R_GAMESTARTERROR(ByteBuffer[] bBuffer)
	{
		// Reads a single byte and widens it to int.
		nINDEX = PKMAKER.get_Byte(bBuffer);
	}
	~R_GAMESTARTERROR()
	{
	}

	public void clear()
	{
		nINDEX = 0;
	}
};
//---------------------------------------------------------------------
#endregion

#region 세션게임룸 채팅내용(1521)
public class R_SESSIONCHATMSG
{
	public string szID;
	public string szCHATMSG;

	public R_SESSIONCHATMSG(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		szCHATMSG = PKMAKER.get_String(bBuffer);
	}
	~R_SESSIONCHATMSG()
	{
	}

	public void clear()
	{
		szID = string.Empty;
		szCHATMSG = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion

#region 예약금차감성공(2501)
public class R_EXITBOOKING
{
	public string szSZID;
	public int nEXIT;

	public R_EXITBOOKING(ByteBuffer[] bBuffer)
	{
		// Reads the string first, then a single byte stored in nEXIT.
		szSZID = PKMAKER.get_String(bBuffer);
		nEXIT = PKMAKER.get_Byte(bBuffer);
	}
	~R_EXITBOOKING()
	{
	}

	public void clear()
	{
		szSZID = string.Empty;
		nEXIT = 0;
	}
};
//---------------------------------------------------------------------
#endregion

#region 방장이 게임룸에서 퇴장명령(2503)
public class R_EXIT
{
	public string szSZID;

	public R_EXIT(ByteBuffer[] bBuffer)
	{
		// The payload is a single string.
		szSZID = PKMAKER.get_String(bBuffer);
	}
	~R_EXIT()
	{
	}

	public void clear()
	{
		szSZID = string.Empty;
	}
};
//---------------------------------------------------------------------
#endregion
