/*
 * Defines the message classes exchanged with the game server, one class per message. Each R_ class
 * decodes an incoming message in its constructor by reading fields from the ByteBuffer array in a
 * fixed order through PKMAKER.get_ calls, and nested structures read their own fields through
 * set(bBuffer). Each S_ class is filled in by the caller and then encoded by send(), which takes
 * the next value of the shared counter GameSocket.__IDX, writes it first, appends the payload with
 * PKMAKER.make_ calls or a structure's get(b), and hands the bytes to GameSocket.WritePacket under
 * a fixed numeric packet id. Every clear() puts a message back to zeros, empty strings and empty
 * lists without dropping its nested objects.
 */
using System.Collections.Generic;

/// <summary>
/// Decoded form of an incoming message made of a byte field, a move structure and a trailing byte
/// field.
/// </summary>
public class R_PIECEMOVE
{
	public int nSTEP;
	public stMOVEINFO stPIECEMOVE;
	public int nSERIAL;

	/// <summary>
	/// The reads follow the message layout field by field, so their order must match the sender's:
	/// byte, then the whole stMOVEINFO, then byte.
	/// </summary>
	public R_PIECEMOVE(ByteBuffer[] bBuffer)
    {
		nSTEP = PKMAKER.get_Byte(bBuffer);
		// The nested structure reads its own fields from the same buffer array, so nSERIAL is read
		// only after stMOVEINFO has taken its share.
		stPIECEMOVE = new stMOVEINFO();
		stPIECEMOVE.set(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
	}
	~R_PIECEMOVE()
    {
	}
	/// <summary>
	/// Resets the scalars to 0 and clears the nested structure in place, keeping the same
	/// stMOVEINFO instance instead of replacing it.
	/// </summary>
	public void clear()
    {
		nSTEP = 0;
		stPIECEMOVE.clear();
		nSERIAL = 0;
		return;
	}
}
/// <summary>
/// Incoming message with a single byte-width field.
/// </summary>
public class R_PIECEMOVEERROR
{
	public int nINDEX;

	public R_PIECEMOVEERROR(ByteBuffer[] bBuffer)
    {
		nINDEX = PKMAKER.get_Byte(bBuffer);
	}
	~R_PIECEMOVEERROR()
    {
	}
	public void clear()
    {
		nINDEX = 0;
		return;
	}
}

/// <summary>
/// Outgoing message whose whole payload is the sequence index.
/// </summary>
public class S_GAMECHALLENGE
{
	public int nIDX;

	public S_GAMECHALLENGE()
    {
		nIDX = 0;
		return;
	}
	/// <summary>
	/// GameSocket.__IDX++ is a post-increment: if the counter holds 7, the message carries 7 and
	/// the counter is left at 8. Every call takes a new index, so sending the same object twice
	/// gives two different values.
	/// </summary>
	public void send()
    {
		nIDX = GameSocket.__IDX++;
		ByteBuffer b = new ByteBuffer();
		// The index is always written first with make_Long, ahead of any payload field.
		PKMAKER.make_Long(b, nIDX);
		// The message is sent with the bytes from b.array() together with b._nAddPos, which is the
		// position reached after the last write.
		GameSocket.WritePacket(1543, b.array(), b._nAddPos);
		return;
	}
	~S_GAMECHALLENGE()
    {
	}
	public void clear()
    {
		nIDX = 0;
		return;
	}

}

/// <summary>
/// Decoded message whose body begins with a whole stMATCHOPTION structure, followed by two
/// byte-width fields.
/// </summary>
public class R_GAMECHALLENGE
{
	public stMATCHOPTION stOPTION;

	public int nSERIAL;

	public int nTEXTMSG;

	public R_GAMECHALLENGE(ByteBuffer[] bBuffer)
    {
		this.stOPTION = new stMATCHOPTION();
		// stMATCHOPTION consumes its fields first, so the two byte fields that follow are read
		// only once it is done.
		this.stOPTION.set(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		nTEXTMSG = PKMAKER.get_Byte(bBuffer);
	}

	~R_GAMECHALLENGE()
    {
	}

	/// <summary>
	/// Clears the nested option structure in place; the object is created in the constructor, so it
	/// is never null here.
	/// </summary>
	public void clear()
    {
		this.stOPTION.clear();
		nSERIAL = 0;
		nTEXTMSG = 0;
		return;
	}
}
/// <summary>
/// Incoming message carrying a single string read with get_String.
/// </summary>
public class R_GAMECHALLENGEERROR
{
	public string szERRMSG;

	public R_GAMECHALLENGEERROR(ByteBuffer[] bBuffer)
    {
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_GAMECHALLENGEERROR()
    {
	}
	/// <summary>
	/// Sets the string to string.Empty instead of null, so callers can read it after clearing
	/// without a null check.
	/// </summary>
	public void clear()
    {
		szERRMSG = string.Empty;
		return;
	}

}

/// <summary>
/// Outgoing message that appends a stMATCHOPTIONSET after the index.
/// </summary>
public class S_GAMECHALLENGESET
{
	public int nIDX;

	public stMATCHOPTIONSET stOPTIONSET;

	public S_GAMECHALLENGESET()
    {
		nIDX = 0;
		// The structure is created here so callers can fill its fields before calling send().
		stOPTIONSET = new stMATCHOPTIONSET();
		return;
	}
	public void send()
    {
		nIDX = GameSocket.__IDX++;
		ByteBuffer b = new ByteBuffer();
		PKMAKER.make_Long(b, nIDX);
		// On outgoing messages get(b) appends the structure's fields to b, the opposite direction
		// from set(bBuffer) on incoming ones.
		stOPTIONSET.get(b);
		GameSocket.WritePacket(1546, b.array(), b._nAddPos);
		return;
	}
	~S_GAMECHALLENGESET()
    {
	}
	public void clear()
    {
		nIDX = 0;
		stOPTIONSET.clear();
		return;
	}

}

/// <summary>
/// Incoming message carrying a single string field.
/// </summary>
public class R_GAMECHALLENGESETERROR
{
	public string szERRMSG;

	public R_GAMECHALLENGESETERROR(ByteBuffer[] bBuffer)
    {
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_GAMECHALLENGESETERROR()
    {
	}
	public void clear()
    {
		szERRMSG = string.Empty;
		return;
	}

}

/// <summary>
/// Decoded message with three byte-width fields followed by three fields read with get_Long.
/// </summary>
public class R_GAMETURN
{
	public int nSTEP;

	public int nTURN;

	public int nMOVECNT;

	public int nTIME;

	public int nSECTIME;

	public int nSECCNT;

	public R_GAMETURN(ByteBuffer[] bBuffer)
    {
		// The first three reads are get_Byte and the last three get_Long; swapping a width would
		// misalign every later field.
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTURN = PKMAKER.get_Byte(bBuffer);
		nMOVECNT = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Long(bBuffer);
		nSECTIME = PKMAKER.get_Long(bBuffer);
		nSECCNT = PKMAKER.get_Long(bBuffer);
	}
	~R_GAMETURN()
    {
	}
	public void clear()
    {
		nSTEP = 0;
		nTURN = 0;
		nMOVECNT = 0;
		nTIME = 0;
		nSECTIME = 0;
		nSECCNT = 0;
		return;
	}

}

/// <summary>
/// Decoded message with two byte fields followed by a counted list of board points.
/// </summary>
public class R_JANGCHECK
{
	public int nSTEP;

	public int nTYPE;

	public List<stBOARDPOINT> lFROM;

	public R_JANGCHECK(ByteBuffer[] bBuffer)
    {
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTYPE = PKMAKER.get_Byte(bBuffer);
		// A count is read with get_Long, then that many stBOARDPOINT structures are read back to
		// back. A count of 3 reads three points; a count of 0 or below skips the loop and leaves
		// the list empty.
		int num = 0;
		lFROM = new List<stBOARDPOINT>();
		num = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < num; i++)
        {
			// Each iteration builds a new instance, so every list entry is a separate object.
			stBOARDPOINT stBOARDPOINT = new stBOARDPOINT();
			stBOARDPOINT.set(bBuffer);
			lFROM.Add(stBOARDPOINT);
		}
	}
	~R_JANGCHECK()
    {
	}
	/// <summary>
	/// Clears every element first and then empties the list; the list object itself stays allocated
	/// and non-null.
	/// </summary>
	public void clear()
    {
		nSTEP = 0;
		nTYPE = 0;
		for (int i = 0; i < lFROM.Count; i++)
        {
			stBOARDPOINT stBOARDPOINT = lFROM[i];
			stBOARDPOINT.clear();
		}
		lFROM.Clear();
		return;
	}
}

/// <summary>
/// Outgoing message carrying the index and one byte-width value taken from nSERIAL.
/// </summary>
public class S_MATCHUSERCHANGE
{
	public int nIDX;

	public int nSERIAL;

	public S_MATCHUSERCHANGE()
    {
		nIDX = 0;
		nSERIAL = 0;
		return;
	}
	public void send()
    {
		nIDX = GameSocket.__IDX++;
		ByteBuffer b = new ByteBuffer();
		PKMAKER.make_Long(b, nIDX);
		// nSERIAL is written with make_Byte, so only values that fit the byte encoding come
		// through.
		PKMAKER.make_Byte(b, nSERIAL);
		GameSocket.WritePacket(1550, b.array(), b._nAddPos);
		return;
	}
	~S_MATCHUSERCHANGE()
    {
	}
	public void clear()
    {
		nIDX = 0;
		nSERIAL = 0;
		return;
	}

}

/// <summary>
/// Incoming message with no body: the constructor reads nothing from the buffer and the class holds
/// no fields.
/// </summary>
public class R_MATCHUSERCHANGE
{
	public R_MATCHUSERCHANGE(ByteBuffer[] bBuffer)
    {
	}
	~R_MATCHUSERCHANGE()
    {
	}
	public void clear()
    {
		return;
	}
}

/// <summary>
/// Outgoing message carrying the index followed by the byte-width nACCEPT.
/// </summary>
public class S_MATCHUSERCHANGERESULT
{
	public int nIDX;
	public int nACCEPT;
	public S_MATCHUSERCHANGERESULT()
    {
		nIDX = 0;
		nACCEPT = 0;
		return;
	}
	public void send()
    {
		nIDX = GameSocket.__IDX++;
		ByteBuffer b = new ByteBuffer();
		PKMAKER.make_Long(b, nIDX);
		PKMAKER.make_Byte(b, nACCEPT);
		GameSocket.WritePacket(1552, b.array(), b._nAddPos);
		return;
	}
	~S_MATCHUSERCHANGERESULT()
    {
	}
	public void clear()
    {
		nIDX = 0;
		nACCEPT = 0;
		return;
	}

}

/// <summary>
/// Decoded message that starts with a string and then holds three byte-width fields.
/// </summary>
public class R_MATCHUSERCHANGERESULT
{
	public string szID;

	public int nACCEPT;

	public int nNEWPLAYER;

	public int nOLDPLAYER;

	public R_MATCHUSERCHANGERESULT(ByteBuffer[] bBuffer)
    {
		// The string comes first here, so every byte field after it depends on get_String
		// consuming exactly the string's bytes.
		szID = PKMAKER.get_String(bBuffer);
		nACCEPT = PKMAKER.get_Byte(bBuffer);
		nNEWPLAYER = PKMAKER.get_Byte(bBuffer);
		nOLDPLAYER = PKMAKER.get_Byte(bBuffer);
	}
	~R_MATCHUSERCHANGERESULT()
    {
	}
	public void clear()
    {
		szID = string.Empty;
		nACCEPT = 0;
		nNEWPLAYER = 0;
		nOLDPLAYER = 0;
		return;
	}

}

/// <summary>
/// Incoming message with one byte field.
/// </summary>
public class R_GAMEOVER
{
	public int nSTEP;

	public R_GAMEOVER(ByteBuffer[] bBuffer)
    {
		nSTEP = PKMAKER.get_Byte(bBuffer);
	}
	~R_GAMEOVER()
    {
	}
	public void clear()
    {
		nSTEP = 0;
		return;
	}
}

/// <summary>
/// Outgoing message carrying the index and a byte-width nTYPE.
/// </summary>
public class S_CHALLENGECANCEL
{
	public int nIDX;
	public int nTYPE;

	public S_CHALLENGECANCEL()
    {
		nIDX = 0;
		nTYPE = 0;
		return;
	}
	public void send()
    {
		nIDX = GameSocket.__IDX++;
		ByteBuffer b = new ByteBuffer();
		PKMAKER.make_Long(b, nIDX);
		PKMAKER.make_Byte(b, nTYPE);
		GameSocket.WritePacket(1555, b.array(), b._nAddPos);
		return;
	}
	~S_CHALLENGECANCEL()
    {
	}
	public void clear()
    {
		nIDX = 0;
		nTYPE = 0;
		return;
	}

}

/// <summary>
/// Decoded message with a leading string and one trailing byte field.
/// </summary>
public class R_CHALLENGECANCEL
{
	public string szID;

	public int nSERIAL;

	public R_CHALLENGECANCEL(ByteBuffer[] bBuffer)
    {
		szID = PKMAKER.get_String(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
	}
	~R_CHALLENGECANCEL()
    {
	}
	public void clear()
    {
		szID = string.Empty;
		nSERIAL = 0;
		return;
	}

}
/// <summary>
/// Outgoing message whose payload is only the sequence index.
/// </summary>
public class S_RETURNREQUEST
{
    public int nIDX;
    public S_RETURNREQUEST()
    {
        nIDX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        GameSocket.WritePacket(1557, b.array(), b._nAddPos);
        return;
    }
    ~S_RETURNREQUEST()
    {
    }
    public void clear()
    {
        nIDX = 0;
        return;
    }
}
/// <summary>
/// Decoded message with a byte, then a string, then a byte; the string sits between the two
/// numbers.
/// </summary>
public class R_RETURNREQUEST
{
    public int nSERIAL;
    public string szID;
    public int nCNT;
    public R_RETURNREQUEST(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_RETURNREQUEST()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        szID = string.Empty;
        nCNT = 0;
        return;
    }

}
/// <summary>
/// Outgoing message carrying the index followed by nACCEPT as a byte.
/// </summary>
public class S_RETURNRESULT
{
    public int nIDX;
    public int nACCEPT;
    public S_RETURNRESULT()
    {
        nIDX = 0;
        nACCEPT = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        PKMAKER.make_Byte(b, nACCEPT);
        GameSocket.WritePacket(1559, b.array(), b._nAddPos);
        return;
    }
    ~S_RETURNRESULT()
    {
    }
    public void clear()
    {
        nIDX = 0;
        nACCEPT = 0;
        return;
    }

}
/// <summary>
/// Decoded message: byte, string, then two byte-width fields.
/// </summary>
public class R_RETURNRESULTCANCEL
{
    public int nSERIAL;
    public string szID;
    public int nDRAWCNT;
    public int nRETURNCNT;
    public R_RETURNRESULTCANCEL(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nDRAWCNT = PKMAKER.get_Byte(bBuffer);
        nRETURNCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_RETURNRESULTCANCEL()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        szID = string.Empty;
        nDRAWCNT = 0;
        nRETURNCNT = 0;
        return;
    }

}
/// <summary>
/// Decoded message with two leading bytes, a string, then three byte fields.
/// </summary>
public class R_RETURNRESULTOK
{
    public int nSTEP;
    public int nSERIAL;
    public string szID;
    public int nRMOVE_CNT;
    public int nDRAWCNT;
    public int nRETURNCNT;
    public R_RETURNRESULTOK(ByteBuffer[] bBuffer)
    {
        // Reading order is nSTEP, nSERIAL, szID, nRMOVE_CNT, nDRAWCNT, nRETURNCNT; the string
        // position fixes where the last three fields begin.
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nRMOVE_CNT = PKMAKER.get_Byte(bBuffer);
        nDRAWCNT = PKMAKER.get_Byte(bBuffer);
        nRETURNCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_RETURNRESULTOK()
    {
    }
    public void clear()
    {
        nSTEP = 0;
        nSERIAL = 0;
        szID = string.Empty;
        nRMOVE_CNT = 0;
        nDRAWCNT = 0;
        nRETURNCNT = 0;
        return;
    }

}
/// <summary>
/// Outgoing message whose only payload is the index.
/// </summary>
public class S_DRAWREQUEST
{
    public int nIDX;
    public S_DRAWREQUEST()
    {
        nIDX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        GameSocket.WritePacket(1562, b.array(), b._nAddPos);
        return;
    }
    ~S_DRAWREQUEST()
    {
    }
    public void clear()
    {
        nIDX = 0;
        return;
    }
}
/// <summary>
/// Decoded message laid out byte, string, byte.
/// </summary>
public class R_DRAWREQUEST
{
    public int nSERIAL;
    public string szID;
    public int nCNT;
    public R_DRAWREQUEST(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_DRAWREQUEST()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        szID = string.Empty;
        nCNT = 0;
        return;
    }

}
/// <summary>
/// Outgoing message carrying the index followed by nACCEPT as a byte.
/// </summary>
public class S_DRAWRESULT
{
    public int nIDX;
    public int nACCEPT;
    public S_DRAWRESULT()
    {
        nIDX = 0;
        nACCEPT = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        PKMAKER.make_Byte(b, nACCEPT);
        GameSocket.WritePacket(1564, b.array(), b._nAddPos);
        return;
    }
    ~S_DRAWRESULT()
    {
    }
    public void clear()
    {
        nIDX = 0;
        nACCEPT = 0;
        return;
    }

}
/// <summary>
/// Decoded message: byte, string, then two byte-width fields.
/// </summary>
public class R_DRAWRESULT
{
    public int nSERIAL;
    public string szID;
    public int nDRAWCNT;
    public int nRETURNCNT;
    public R_DRAWRESULT(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nDRAWCNT = PKMAKER.get_Byte(bBuffer);
        nRETURNCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_DRAWRESULT()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        szID = string.Empty;
        nDRAWCNT = 0;
        nRETURNCNT = 0;
        return;
    }

}
/// <summary>
/// Outgoing message carrying only the index.
/// </summary>
public class S_GIVEUPMATCH
{
    public int nIDX;
    public S_GIVEUPMATCH()
    {
        nIDX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        GameSocket.WritePacket(1566, b.array(), b._nAddPos);
        return;
    }
    ~S_GIVEUPMATCH()
    {
    }
    public void clear()
    {
        nIDX = 0;
        return;
    }
}
/// <summary>
/// Decoded message with a string followed by two byte fields.
/// </summary>
public class R_TIMEMSG
{
    public string szID;
    public int nTYPE;
    public int nCNT;
    public R_TIMEMSG(ByteBuffer[] bBuffer)
    {
        szID = PKMAKER.get_String(bBuffer);
        nTYPE = PKMAKER.get_Byte(bBuffer);
        nCNT = PKMAKER.get_Byte(bBuffer);
    }
    ~R_TIMEMSG()
    {
    }
    public void clear()
    {
        szID = string.Empty;
        nTYPE = 0;
        nCNT = 0;
        return;
    }

}
/// <summary>
/// Decoded message laid out byte, string, byte.
/// </summary>
public class R_RESULTSYNC
{
    public int nSTEP;
    public string szID;
    public int nTYPE;
    public R_RESULTSYNC(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        nTYPE = PKMAKER.get_Byte(bBuffer);
    }
    ~R_RESULTSYNC()
    {
    }
    public void clear()
    {
        nSTEP = 0;
        szID = string.Empty;
        nTYPE = 0;
        return;
    }

}
/// <summary>
/// Outgoing message in which every field, including nTYPE and nINDEX, is written with make_Long
/// instead of make_Byte.
/// </summary>
public class S_GAMEOPTION
{
    public int nIDX;
    public int nTYPE;
    public int nINDEX;
    public S_GAMEOPTION()
    {
        nIDX = 0;
        nTYPE = 0;
        nINDEX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        // The long width of nTYPE and nINDEX matches the get_Long reads in R_GAMEOPTION.
        PKMAKER.make_Long(b, nTYPE);
        PKMAKER.make_Long(b, nINDEX);
        GameSocket.WritePacket(1570, b.array(), b._nAddPos);
        return;
    }
    ~S_GAMEOPTION()
    {
    }
    public void clear()
    {
        nIDX = 0;
        nTYPE = 0;
        nINDEX = 0;
        return;
    }

}
/// <summary>
/// Decoded message with three fields, all read with get_Long.
/// </summary>
public class R_GAMEOPTION
{
    public int nSERIAL;
    public int nTYPE;
    public int nINDEX;
    public R_GAMEOPTION(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Long(bBuffer);
        nTYPE = PKMAKER.get_Long(bBuffer);
        nINDEX = PKMAKER.get_Long(bBuffer);
    }
    ~R_GAMEOPTION()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        nTYPE = 0;
        nINDEX = 0;
        return;
    }

}
/// <summary>
/// Outgoing message carrying only the index.
/// </summary>
public class S_READY
{
    public int nIDX;
    public S_READY()
    {
        nIDX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        GameSocket.WritePacket(1572, b.array(), b._nAddPos);
        return;
    }
    ~S_READY()
    {
    }
    public void clear()
    {
        nIDX = 0;
        return;
    }

}
/// <summary>
/// Decoded message holding two pairs, each a get_Long field followed by a byte field.
/// </summary>
public class R_READY
{
    public int nSERIAL1;
    public int nREADY1;
    public int nSERIAL2;
    public int nREADY2;
    public R_READY(ByteBuffer[] bBuffer)
    {
        // The nSERIAL fields here are read with get_Long, unlike the byte-width nSERIAL fields in
        // the other messages; keep the widths as they are.
        nSERIAL1 = PKMAKER.get_Long(bBuffer);
        nREADY1 = PKMAKER.get_Byte(bBuffer);
        nSERIAL2 = PKMAKER.get_Long(bBuffer);
        nREADY2 = PKMAKER.get_Byte(bBuffer);
    }
    ~R_READY()
    {
    }
    public void clear()
    {
        nSERIAL1 = 0;
        nREADY1 = 0;
        nSERIAL2 = 0;
        nREADY2 = 0;
        return;
    }

}
/// <summary>
/// Incoming message with no body; its constructor, finalizer and clear() have nothing to do.
/// </summary>
public class R_READYCANCEL
{
    public R_READYCANCEL(ByteBuffer[] bBuffer) { }
    ~R_READYCANCEL() { }
    public void clear() { }
}
/// <summary>
/// Incoming message carrying a single string.
/// </summary>
public class R_READY_KICKOUT
{
    public string szMESSAGE;
    public R_READY_KICKOUT(ByteBuffer[] bBuffer)
    {
        szMESSAGE = PKMAKER.get_String(bBuffer);
    }
    ~R_READY_KICKOUT()
    {
    }
    public void clear()
    {
        szMESSAGE = string.Empty;
        return;
    }

}
/// <summary>
/// Decoded message with a fixed header (string, long, piece, point) followed by a counted list of
/// pieces.
/// </summary>
public class R_PROMOTION
{
    public string szID;
    public int nTIME;
    public stPIECEINFO stFROM;
    public stBOARDPOINT stPOS;
    public List<stPIECEINFO> lPIECE;
    public R_PROMOTION(ByteBuffer[] bBuffer)
    {
        szID = PKMAKER.get_String(bBuffer);
        nTIME = PKMAKER.get_Long(bBuffer);
        stFROM = new stPIECEINFO();
        stFROM.set(bBuffer);
        stPOS = new stBOARDPOINT();
        stPOS.set(bBuffer);
        // After the header, a get_Long count sets how many stPIECEINFO structures follow. A count
        // of 2 reads two pieces in order; zero or less leaves lPIECE empty.
        int num = 0;
        lPIECE = new List<stPIECEINFO>();
        num = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < num; i++)
        {
            stPIECEINFO stPIECEINFO = new stPIECEINFO();
            stPIECEINFO.set(bBuffer);
            lPIECE.Add(stPIECEINFO);
        }
    }
    ~R_PROMOTION()
    {
    }
    /// <summary>
    /// Clears the header structures and each list element in place, then empties the list, so the
    /// object can be reused without new allocations.
    /// </summary>
    public void clear()
    {
        szID = string.Empty;
        nTIME = 0;
        stFROM.clear();
        stPOS.clear();
        for (int i = 0; i < lPIECE.Count; i++)
        {
            stPIECEINFO stPIECEINFO = lPIECE[i];
            stPIECEINFO.clear();
        }
        lPIECE.Clear();
        return;
    }

}
/// <summary>
/// Outgoing message carrying the index followed by one stPIECEINFO appended through get(b).
/// </summary>
public class S_PROMOTION_SET
{
    public int nIDX;
    public stPIECEINFO stPIECE;
    public S_PROMOTION_SET()
    {
        nIDX = 0;
        // The piece structure exists from construction, so callers set its fields directly before
        // send().
        stPIECE = new stPIECEINFO();
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        stPIECE.get(b);
        GameSocket.WritePacket(1577, b.array(), b._nAddPos);
        return;
    }
    ~S_PROMOTION_SET()
    {
    }
    public void clear()
    {
        nIDX = 0;
        stPIECE.clear();
        return;
    }

}
/// <summary>
/// Decoded message: string, byte, two piece structures, a board point, then a final byte.
/// </summary>
public class R_PROMOTION_SET
{
    public string szID;
    public int nSTEP;
    public stPIECEINFO stFROM;
    public stPIECEINFO stTO;
    public stBOARDPOINT stPOS;
    public int nJANG;
    public R_PROMOTION_SET(ByteBuffer[] bBuffer)
    {
        szID = PKMAKER.get_String(bBuffer);
        nSTEP = PKMAKER.get_Byte(bBuffer);
        // stFROM and stTO are read in this order from consecutive bytes, so exchanging the two
        // assignments would swap their contents.
        stFROM = new stPIECEINFO();
        stFROM.set(bBuffer);
        stTO = new stPIECEINFO();
        stTO.set(bBuffer);
        stPOS = new stBOARDPOINT();
        stPOS.set(bBuffer);
        // nJANG is the last field and is read only after all three nested structures have consumed
        // their bytes.
        nJANG = PKMAKER.get_Byte(bBuffer);
    }
    ~R_PROMOTION_SET()
    {
    }
    public void clear()
    {
        szID = string.Empty;
        nSTEP = 0;
        stFROM.clear();
        stTO.clear();
        stPOS.clear();
        nJANG = 0;
        return;
    }

}
/// <summary>
/// Incoming message carrying a single string.
/// </summary>
public class R_PROMOTION_ERROR
{
    public string szMESSAGE;
    public R_PROMOTION_ERROR(ByteBuffer[] bBuffer)
    {
        szMESSAGE = PKMAKER.get_String(bBuffer);
    }
    ~R_PROMOTION_ERROR()
    {
    }
    public void clear()
    {
        szMESSAGE = string.Empty;
        return;
    }

}
/// <summary>
/// Decoded message that is only a counted list of stBOARDINFO structures.
/// </summary>
public class R_BOARDINFO
{
    public List<stBOARDINFO> lBOARD;
    public R_BOARDINFO(ByteBuffer[] bBuffer)
    {
        int num = 0;
        lBOARD = new List<stBOARDINFO>();
        // The count comes first as a long; each stBOARDINFO then reads itself from the buffer
        // array in turn.
        num = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < num; i++)
        {
            stBOARDINFO stBOARDINFO = new stBOARDINFO();
            stBOARDINFO.set(bBuffer);
            lBOARD.Add(stBOARDINFO);
        }
    }
    ~R_BOARDINFO()
    {
    }
    /// <summary>
    /// Clears each stBOARDINFO before emptying the list, which stays usable for reuse.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < lBOARD.Count; i++)
        {
            stBOARDINFO stBOARDINFO = lBOARD[i];
            stBOARDINFO.clear();
        }
        lBOARD.Clear();
        return;
    }

}
/// <summary>
/// Incoming message carrying one string field, szGIBO.
/// </summary>
public class R_GIBO
{
    public string szGIBO;
    public R_GIBO(ByteBuffer[] bBuffer)
    {
        szGIBO = PKMAKER.get_String(bBuffer);
    }
    ~R_GIBO()
    {
    }
    public void clear()
    {
        szGIBO = string.Empty;
        return;
    }

}
/// <summary>
/// Outgoing message with a string between the index and a byte-width value.
/// </summary>
public class S_EMOTICONSEND
{
    public int nIDX;
    public string szID;
    public int nEINDEX;
    public S_EMOTICONSEND()
    {
        nIDX = 0;
        // szID starts as string.Empty rather than null before it is handed to make_String.
        szID = string.Empty;
        nEINDEX = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        // The string is written between the long index and the byte field, so the receiver must
        // read it in that same position.
        PKMAKER.make_String(b, szID);
        PKMAKER.make_Byte(b, nEINDEX);
        GameSocket.WritePacket(1582, b.array(), b._nAddPos);
        return;
    }
    ~S_EMOTICONSEND()
    {
    }
    public void clear()
    {
        nIDX = 0;
        szID = string.Empty;
        nEINDEX = 0;
        return;
    }

}
/// <summary>
/// Outgoing message: index, byte-width nSERIAL, then the fields of a stOPTION structure.
/// </summary>
public class S_OPTION_CHANGE
{
    public int nIDX;
    public int nSERIAL;
    public stOPTION stOPTION;
    public S_OPTION_CHANGE()
    {
        nIDX = 0;
        nSERIAL = 0;
        stOPTION = new stOPTION();
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        PKMAKER.make_Byte(b, nSERIAL);
        // stOPTION appends its own fields last, after the serial byte.
        stOPTION.get(b);
        GameSocket.WritePacket(1584, b.array(), b._nAddPos);
        return;
    }
    ~S_OPTION_CHANGE()
    {
    }
    public void clear()
    {
        nIDX = 0;
        nSERIAL = 0;
        stOPTION.clear();
        return;
    }

}
/// <summary>
/// Decoded message whose whole body is one stOPTION structure.
/// </summary>
public class R_CHANGE_REQUEST
{
    public stOPTION stOPTION;
    public R_CHANGE_REQUEST(ByteBuffer[] bBuffer)
    {
        stOPTION = new stOPTION();
        stOPTION.set(bBuffer);
    }
    ~R_CHANGE_REQUEST()
    {
    }
    public void clear()
    {
        stOPTION.clear();
        return;
    }

}
/// <summary>
/// Outgoing message carrying the index and a byte-width nTYPE.
/// </summary>
public class S_CHANGE_AGREE
{
    public int nIDX;
    public int nTYPE;
    public S_CHANGE_AGREE()
    {
        nIDX = 0;
        nTYPE = 0;
        return;
    }
    public void send()
    {
        nIDX = (GameSocket.__IDX++);
        ByteBuffer b = new ByteBuffer();
        PKMAKER.make_Long(b, nIDX);
        PKMAKER.make_Byte(b, nTYPE);
        GameSocket.WritePacket(1586, b.array(), b._nAddPos);
        return;
    }
    ~S_CHANGE_AGREE()
    {
    }
    public void clear()
    {
        nIDX = 0;
        nTYPE = 0;
        return;
    }

}
/// <summary>
/// Decoded message: byte, stOPTION structure, then byte.
/// </summary>
public class R_OPTION_CHANGE
{
    public int nSERIAL;
    public stOPTION stOPTION;
    public int nAGREETYPE;
    public R_OPTION_CHANGE(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        stOPTION = new stOPTION();
        // The nested option fields sit between the two byte fields, so nAGREETYPE is read only
        // after stOPTION has finished reading.
        stOPTION.set(bBuffer);
        nAGREETYPE = PKMAKER.get_Byte(bBuffer);
    }
    ~R_OPTION_CHANGE()
    {
    }
    public void clear()
    {
        nSERIAL = 0;
        stOPTION.clear();
        nAGREETYPE = 0;
        return;
    }

}
