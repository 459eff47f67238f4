/*
 * Defines the message records for a two-seat board game session: pieces, board squares, moves,
 * match options, player profiles and result lines. Each record can fill itself from a received
 * buffer and write itself back. In every class, set(ByteBuffer[]) reads fields in a fixed order
 * through PKMAKER's get_ helpers, get(ByteBuffer) writes the same fields in the same order through
 * the make_ helpers, and clear() returns every field to zero or empty. Composite records such as
 * stGAMEDATA and stMATCHOPTION call set, get or clear on their nested records in declaration
 * order, so a message's byte layout is the concatenation of its parts. Lists go on the wire as a
 * Long count followed by that many element records.
 */
using System.Collections.Generic;

/// <summary>
/// A piece described by two integers, team and kind, read and written as two consecutive byte
/// fields. An all-zero instance is what clear() leaves, and every piece slot in a new stMOVEINFO
/// starts that way.
/// </summary>
public class stPIECEINFO
{
    public int nTEAM = 0;
    public int nKIND = 0;
        
    public stPIECEINFO() {}
	/// <summary>
	/// The empty finalizer does no cleanup; its only effect is that the runtime queues each
	/// instance for finalization.
	/// </summary>
	~stPIECEINFO() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nTEAM = PKMAKER.get_Byte(bBuffer);
		nKIND = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nTEAM);
		PKMAKER.make_Byte(bBuffer, nKIND);
	}
    /// <summary>
    /// Resets to the same zeros the field initializers give, so a cleared object serializes exactly
    /// like a new one.
    /// </summary>
    public void clear()
    {
        this.nTEAM = 0;
        this.nKIND = 0;
    }
}
//------------------------------------------------------------------------------
public class stBOARDDATA
{
    public List<stPIECEINFO> lVPIECE = new List<stPIECEINFO>();
        
    public stBOARDDATA() {}
	~stBOARDDATA() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		// Reads a Long count, then that many piece records. New pieces are appended to whatever
		// lVPIECE already holds, so reusing an object without clear() gives the old pieces
		// followed by the new ones. A count of zero or less adds nothing.
		int nCNT = 0;
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stPIECEINFO stOBJ = new stPIECEINFO();
			stOBJ.set(bBuffer);
			lVPIECE.Add(stOBJ);
		}
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		// The count comes from the list itself, so the prefix always matches the number of records
		// that follow. For three pieces this writes the count 3, then six byte fields.
		int nCNT = lVPIECE.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stPIECEINFO stOBJ = lVPIECE[ii];
			stOBJ.get(bBuffer);
		}
	}
    /// <summary>
    /// Zeroes each piece before dropping it from the list, so code that still holds a reference to
    /// one of those pieces sees team and kind reset to 0.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < this.lVPIECE.Count; i++)
        {
            stPIECEINFO info = this.lVPIECE[i];
            info.clear();
        }
        this.lVPIECE.Clear();
    }
}
//------------------------------------------------------------------------------
public class stBOARDPOINT
{
    public int nROW = 0;
    public int nCOL = 0;
        
    public stBOARDPOINT() {}
	~stBOARDPOINT() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nROW = PKMAKER.get_Byte(bBuffer);
		nCOL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nROW);
		PKMAKER.make_Byte(bBuffer, nCOL);
	}
    public void clear()
    {
        this.nROW = 0;
        this.nCOL = 0;
    }
        
}
//------------------------------------------------------------------------------
public class stMOVEPOINT
{
    public int nROW = 0;
    public int nCOL = 0;
    public int nEAT = 0;
        
    public stMOVEPOINT() {}
	~stMOVEPOINT() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nROW = PKMAKER.get_Byte(bBuffer);
		nCOL = PKMAKER.get_Byte(bBuffer);
		nEAT = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nROW);
		PKMAKER.make_Byte(bBuffer, nCOL);
		PKMAKER.make_Byte(bBuffer, nEAT);
	}
    public void clear()
    {
        this.nROW = 0;
        this.nCOL = 0;
        this.nEAT = 0;
    }
}
//------------------------------------------------------------------------------
public class stMOVEABLEPOINT
{
    public List<stMOVEPOINT> lVPOS = new List<stMOVEPOINT>();
        
    public stMOVEABLEPOINT() {}
	~stMOVEABLEPOINT() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		// Appends each decoded point to lVPOS without clearing it first. With a count of 2 this
		// consumes the Long and then six byte fields.
		int nCNT = 0;
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stMOVEPOINT stOBJ = new stMOVEPOINT();
			stOBJ.set(bBuffer);
			lVPOS.Add(stOBJ);
		}
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		int nCNT = lVPOS.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stMOVEPOINT stOBJ = lVPOS[ii];
			stOBJ.get(bBuffer);
		}
	}
    /// <summary>
    /// Resets every point and empties the list, after which get writes just a count of 0.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < this.lVPOS.Count; i++)
        {
            stMOVEPOINT point = this.lVPOS[i];
            point.clear();
        }
        this.lVPOS.Clear();
    }
}
//------------------------------------------------------------------------------
public class stMOVEINFO
{
    public stBOARDPOINT stFROM = new stBOARDPOINT();
    public stBOARDPOINT stTO = new stBOARDPOINT();
    public stPIECEINFO stEAT = new stPIECEINFO();
    public stPIECEINFO stEATEN = new stPIECEINFO();
    public stBOARDPOINT stEATENPOS = new stBOARDPOINT();
    public stPIECEINFO stCASTLING = new stPIECEINFO();
    public stBOARDPOINT stCASTLINGFROM = new stBOARDPOINT();
    public stBOARDPOINT stCASTLINGTO = new stBOARDPOINT();
    public stPIECEINFO stPROMOTION = new stPIECEINFO();
    public stBOARDPOINT stPROMOTIONPOS = new stBOARDPOINT();
    /// <summary>
    /// Initialized, and reset by clear(), to string.Empty rather than null.
    /// </summary>
    public string szHISTORY = string.Empty;
    /// <summary>
    /// Has no initializer but, as an int field, still starts at 0, matching what clear() sets.
    /// </summary>
    public int nJANG;
        
    public stMOVEINFO() {}
	~stMOVEINFO() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		stFROM.set(bBuffer);
		stTO.set(bBuffer);
		
		stEAT.set(bBuffer);
		stEATEN.set(bBuffer);
		
		stEATENPOS.set(bBuffer);
		
		stCASTLING.set(bBuffer);
		stCASTLINGFROM.set(bBuffer);
		stCASTLINGTO.set(bBuffer);
		
		stPROMOTION.set(bBuffer);
		stPROMOTIONPOS.set(bBuffer);
		
		szHISTORY = PKMAKER.get_String(bBuffer);
		nJANG = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		stFROM.get(bBuffer);
		stTO.get(bBuffer);
		
		stEAT.get(bBuffer);
		stEATEN.get(bBuffer);
		stEATENPOS.get(bBuffer);
		
		stCASTLING.get(bBuffer);
		stCASTLINGFROM.get(bBuffer);
		stCASTLINGTO.get(bBuffer);
		
		stPROMOTION.get(bBuffer);
		stPROMOTIONPOS.get(bBuffer);
		
		PKMAKER.make_String(bBuffer, szHISTORY);
		PKMAKER.make_Byte(bBuffer, nJANG);
	}
    /// <summary>
    /// Clears each nested record in place rather than replacing it, so the ten nested objects
    /// remain the same instances for the life of the move.
    /// </summary>
    public void clear()
    {
        this.stFROM.clear();
        this.stTO.clear();
        this.stEAT.clear();
        this.stEATEN.clear();
        this.stEATENPOS.clear();
        this.stCASTLING.clear();
        this.stCASTLINGFROM.clear();
        this.stCASTLINGTO.clear();
        this.stPROMOTION.clear();
        this.stPROMOTIONPOS.clear();
        this.szHISTORY = string.Empty;
        this.nJANG = 0;
    }
}
//------------------------------------------------------------------------------
public class stSR_BYTE
{
    public int nDATA = 0;
        
    public stSR_BYTE() {}
	~stSR_BYTE() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nDATA = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nDATA);
	}
    public void clear()
    {
        this.nDATA = 0;
    }
}
//------------------------------------------------------------------------------
public class stSR_MONEY
{
    public int nHIMONEY = 0;
    public int nLOMONEY = 0;
        
    public stSR_MONEY() {}
	~stSR_MONEY() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nHIMONEY = PKMAKER.get_Long(bBuffer);
		nLOMONEY = PKMAKER.get_Long(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nHIMONEY);
		PKMAKER.make_Long(bBuffer, nLOMONEY);
	}
    public void clear()
    {
        this.nHIMONEY = 0;
        this.nLOMONEY = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHMONEY
{
    public List<stSR_MONEY> lMONEY = new List<stSR_MONEY>();
    public int nSEL = 0;    // 누적금액타입(기본: 0)
        
    public stMATCHMONEY() {}
	~stMATCHMONEY() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		// nSEL is read only after the whole list. A count that disagrees with the actual number of
		// money records therefore shifts nSEL and every later field in the enclosing
		// stMATCHOPTION.
		int nCNT = 0;
		
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_MONEY stOBJ = new stSR_MONEY();
			stOBJ.set(bBuffer);
			lMONEY.Add(stOBJ);
		}
		
		nSEL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		// Example: two money entries write Long 2, then four Longs (high, low, high, low), then
		// the nSEL byte.
		int nCNT = lMONEY.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_MONEY stOBJ = lMONEY[ii];
			stOBJ.get(bBuffer);
		}
		
		PKMAKER.make_Byte(bBuffer, nSEL);
	}
    public void clear()
    {
        for (int i = 0; i < this.lMONEY.Count; i++)
        {
            stSR_MONEY emoney = this.lMONEY[i];
            emoney.clear();
        }
        this.lMONEY.Clear();
        this.nSEL = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHTIME
{
    public List<stSR_BYTE> lTIME = new List<stSR_BYTE>();
    public int nSEL = 0;    // 제한시간타입(기본: 0)
        
    public stMATCHTIME() {}
	~stMATCHTIME() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		// Appends to lTIME without clearing it, like the other list readers here. A count of 3
		// consumes the Long, three byte fields and then the nSEL byte.
		int nCNT = 0;
		
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = new stSR_BYTE();
			stOBJ.set(bBuffer);
			lTIME.Add(stOBJ);
		}
		
		nSEL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		int nCNT = lTIME.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = lTIME[ii];
			stOBJ.get(bBuffer);
		}
		
		PKMAKER.make_Byte(bBuffer, nSEL);
	}
    public void clear()
    {
        for (int i = 0; i < this.lTIME.Count; i++)
        {
            stSR_BYTE sr_byte = this.lTIME[i];
            sr_byte.clear();
        }
        this.lTIME.Clear();
        this.nSEL = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHSECTIME
{
    public List<stSR_BYTE> lTIME = new List<stSR_BYTE>();
    public int nSEL = 0;    // 수당제한시간타입(기본: 0)
        
    public stMATCHSECTIME() {}
	~stMATCHSECTIME() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = new stSR_BYTE();
			stOBJ.set(bBuffer);
			lTIME.Add(stOBJ);
		}
		
		nSEL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		int nCNT = lTIME.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = lTIME[ii];
			stOBJ.get(bBuffer);
		}
		
		PKMAKER.make_Byte(bBuffer, nSEL);
	}
    /// <summary>
    /// Resets each element before emptying lTIME and sets nSEL back to 0, leaving a record that
    /// writes as a zero count and a zero byte.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < this.lTIME.Count; i++)
        {
            stSR_BYTE sr_byte = this.lTIME[i];
            sr_byte.clear();
        }
        this.lTIME.Clear();
        this.nSEL = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHSECTIMECNT
{
    public List<stSR_BYTE> lCNT = new List<stSR_BYTE>();
    public int nSEL = 0;
        
    public stMATCHSECTIMECNT() {}
	~stMATCHSECTIMECNT() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = new stSR_BYTE();
			stOBJ.set(bBuffer);
			lCNT.Add(stOBJ);
		}
		
		nSEL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		int nCNT = lCNT.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = lCNT[ii];
			stOBJ.get(bBuffer);
		}
		
		PKMAKER.make_Byte(bBuffer, nSEL);
	}
    public void clear()
    {
        for (int i = 0; i < this.lCNT.Count; i++)
        {
            stSR_BYTE sr_byte = this.lCNT[i];
            sr_byte.clear();
        }
        this.lCNT.Clear();
        this.nSEL = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHRETURNCNT
{
    public List<stSR_BYTE> lCNT = new List<stSR_BYTE>();
    public int nSEL = 0;    // 무르기가능횟수타입(기본: 0)
        
    public stMATCHRETURNCNT() {}
	~stMATCHRETURNCNT() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = new stSR_BYTE();
			stOBJ.set(bBuffer);
			lCNT.Add(stOBJ);
		}
		
		nSEL = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		// The count always comes from lCNT.Count, and nSEL is written after the elements even when
		// the list is empty.
		int nCNT = lCNT.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stSR_BYTE stOBJ = lCNT[ii];
			stOBJ.get(bBuffer);
		}
		
		PKMAKER.make_Byte(bBuffer, nSEL);
	}
    public void clear()
    {
        for (int i = 0; i < this.lCNT.Count; i++)
        {
            stSR_BYTE sr_byte = this.lCNT[i];
            sr_byte.clear();
        }
        this.lCNT.Clear();
        this.nSEL = 0;
    }
}
//------------------------------------------------------------------------------
public class stSR_LEVEL
{
    public int nLV = 0;
    public int nEXP = 0;
    public int nEXP_MIN = 0;
    public int nEXP_MAX = 0;
    
    
    public stSR_LEVEL() {}
	~stSR_LEVEL() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nLV = PKMAKER.get_Long(bBuffer);
		nEXP = PKMAKER.get_Long(bBuffer);
		nEXP_MIN = PKMAKER.get_Long(bBuffer);
		nEXP_MAX = PKMAKER.get_Long(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nLV);
		PKMAKER.make_Long(bBuffer, nEXP);
		PKMAKER.make_Long(bBuffer, nEXP_MIN);
		PKMAKER.make_Long(bBuffer, nEXP_MAX);
	}
    public void clear()
    {
        this.nLV = 0;
        this.nEXP = 0;
        this.nEXP_MIN = 0;
        this.nEXP_MAX = 0;
    }
}
//------------------------------------------------------------------------------
public class stSR_TEAM
{
    public int nTEAM_0 = 0;
    public int nTEAM_1 = 0;
    
    public stSR_TEAM() {}
	~stSR_TEAM() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nTEAM_0 = PKMAKER.get_Byte(bBuffer);
		nTEAM_1 = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nTEAM_0);
		PKMAKER.make_Byte(bBuffer, nTEAM_1);
	}
    public void clear()
    {
        this.nTEAM_0 = 0;
        this.nTEAM_1 = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHUSERINFO
{
    public int nSERIAL = 0;
    public string szID = string.Empty;
    public int nISHOST = 0;
    public stSR_LEVEL stLEVEL = new stSR_LEVEL();
    public stSR_MONEY stMONEY = new stSR_MONEY();
    public string szPHOTO = string.Empty;
    public int nPHOTOVER = 0;
    public int nAVTIDX = 0;
    public int nSEX = 0;
    public int nHPOINT = 0;
    public int nLPOINT = 0;
    public string szLEVEL = string.Empty;
    public int nGAME = 0;
    public int nWIN = 0;
    public int nLOSE = 0;
    public string szUSERIP = string.Empty;
    public int nADMIN = 0;
    public int nVIPTYPE = 0;
    public int nGAMETYPE = 0;
        
    public stMATCHUSERINFO() {}
	~stMATCHUSERINFO() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		szID = PKMAKER.get_String(bBuffer);
		nISHOST = PKMAKER.get_Byte(bBuffer);
		// The nested level and money records are read inline here, so their six Long fields sit
		// between nISHOST and szPHOTO in the message.
		this.stLEVEL.set(bBuffer);
		stMONEY.set(bBuffer);
		szPHOTO = PKMAKER.get_String(bBuffer);
		nPHOTOVER = PKMAKER.get_Long(bBuffer);
		nAVTIDX = PKMAKER.get_Byte(bBuffer);
		nSEX = PKMAKER.get_Byte(bBuffer);
		nHPOINT = PKMAKER.get_Long(bBuffer);
		nLPOINT = PKMAKER.get_Long(bBuffer);
		szLEVEL = PKMAKER.get_String(bBuffer);
		nGAME = PKMAKER.get_Long(bBuffer);
		nWIN = PKMAKER.get_Long(bBuffer);
		nLOSE = PKMAKER.get_Long(bBuffer);
		szUSERIP = PKMAKER.get_String(bBuffer);
		nADMIN = PKMAKER.get_Byte(bBuffer);
		nVIPTYPE = PKMAKER.get_Byte(bBuffer);
		nGAMETYPE = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nSERIAL);
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Byte(bBuffer, nISHOST);
		this.stLEVEL.get(bBuffer);
		stMONEY.get(bBuffer);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nPHOTOVER);
		PKMAKER.make_Byte(bBuffer, nAVTIDX);
		PKMAKER.make_Byte(bBuffer, nSEX);
		PKMAKER.make_Long(bBuffer, nHPOINT);
		PKMAKER.make_Long(bBuffer, nLPOINT);
		PKMAKER.make_String(bBuffer, szLEVEL);
		PKMAKER.make_Long(bBuffer, nGAME);
		PKMAKER.make_Long(bBuffer, nWIN);
		PKMAKER.make_Long(bBuffer, nLOSE);
		PKMAKER.make_String(bBuffer, szUSERIP);
		PKMAKER.make_Byte(bBuffer, nADMIN);
		PKMAKER.make_Byte(bBuffer, nVIPTYPE);
		PKMAKER.make_Byte(bBuffer, nGAMETYPE);
	}
    /// <summary>
    /// Resets the scalar fields, empties the strings and clears the nested level and money records
    /// in place.
    /// </summary>
    public void clear()
    {
        this.nSERIAL = 0;
        this.szID = string.Empty;
        this.nISHOST = 0;
        this.stLEVEL.clear();
        this.stMONEY.clear();
        this.szPHOTO = string.Empty;
        this.nPHOTOVER = 0;
        this.nAVTIDX = 0;
        this.nSEX = 0;
        this.nHPOINT = 0;
        this.nLPOINT = 0;
        this.szLEVEL = string.Empty;
        this.nGAME = 0;
        this.nWIN = 0;
        this.nLOSE = 0;
        this.szUSERIP = string.Empty;
        this.nADMIN = 0;
        this.nVIPTYPE = 0;
        this.nGAMETYPE = 0;
    }
}
//------------------------------------------------------------------------------
public class stMATCHOPTION
{
    public int nENABLESTART = 0;
    public stSR_TEAM stTEAM = new stSR_TEAM();
    public stMATCHTIME stLIMITTIME = new stMATCHTIME();
    public stMATCHMONEY stBET = new stMATCHMONEY();
    public stMATCHSECTIME stSECTIME = new stMATCHSECTIME();
    public stMATCHSECTIMECNT stSECCNT = new stMATCHSECTIMECNT();
    public stMATCHRETURNCNT stRETURNCNT = new stMATCHRETURNCNT();
    public int nISBACK = 0;
    public int nISHELP = 0;
    public stMATCHUSERINFO stPOS_0 = new stMATCHUSERINFO();
    public stMATCHUSERINFO stPOS_1 = new stMATCHUSERINFO();
        
    public stMATCHOPTION() {}
	~stMATCHOPTION() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		nENABLESTART = PKMAKER.get_Byte(bBuffer);
		stTEAM.set(bBuffer);		
		stLIMITTIME.set(bBuffer);
		stBET.set(bBuffer);
		stSECTIME.set(bBuffer);
		stSECCNT.set(bBuffer);
		stRETURNCNT.set(bBuffer);
		nISBACK = PKMAKER.get_Byte(bBuffer);
		nISHELP = PKMAKER.get_Byte(bBuffer);
		stPOS_0.set(bBuffer);
		stPOS_1.set(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nENABLESTART);
		stTEAM.get(bBuffer);
		stLIMITTIME.get(bBuffer);
		stBET.get(bBuffer);
		stSECTIME.get(bBuffer);
		stSECCNT.get(bBuffer);
		stRETURNCNT.get(bBuffer);
		PKMAKER.make_Byte(bBuffer, nISBACK);
		PKMAKER.make_Byte(bBuffer, nISHELP);
		stPOS_0.get(bBuffer);
		stPOS_1.get(bBuffer);
	}
    /// <summary>
    /// Clears every nested record, including both seat profiles; the nested objects themselves are
    /// kept, not replaced.
    /// </summary>
    public void clear()
    {
        this.nENABLESTART = 0;
        this.stTEAM.clear();
        this.stLIMITTIME.clear();
        this.stBET.clear();
        this.stSECTIME.clear();
        this.stSECCNT.clear();
        this.stRETURNCNT.clear();
        this.nISBACK = 0;
        this.nISHELP = 0;
        this.stPOS_0.clear();
        this.stPOS_1.clear();
    }
}
//------------------------------------------------------------------------------
public class stMATCHOPTIONSET
{
    public stSR_TEAM stTEAM = new stSR_TEAM();
    public int nLIMITTIME_SET = 0;
    public int nBET_SET = 0;
    public int nSECTIME_SET = 0;
    public int nSECCNT_SET = 0;
    public int nRETURNCNT = 0;
    public int nISBACK = 0;
    public int nISHELP = 0;
        
    public stMATCHOPTIONSET() {}
	~stMATCHOPTIONSET() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		stTEAM.set(bBuffer);
		nLIMITTIME_SET = PKMAKER.get_Byte(bBuffer);
		nBET_SET = PKMAKER.get_Byte(bBuffer);
		nSECTIME_SET = PKMAKER.get_Byte(bBuffer);
		nSECCNT_SET = PKMAKER.get_Byte(bBuffer);
		nRETURNCNT = PKMAKER.get_Byte(bBuffer);
		nISBACK = PKMAKER.get_Byte(bBuffer);
		nISHELP = PKMAKER.get_Byte(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		stTEAM.get(bBuffer);
		PKMAKER.make_Byte(bBuffer, nLIMITTIME_SET);
		PKMAKER.make_Byte(bBuffer, nBET_SET);
		PKMAKER.make_Byte(bBuffer, nSECTIME_SET);
		PKMAKER.make_Byte(bBuffer, nSECCNT_SET);
		PKMAKER.make_Byte(bBuffer, nRETURNCNT);
		PKMAKER.make_Byte(bBuffer, nISBACK);
		PKMAKER.make_Byte(bBuffer, nISHELP);
	}
    public void clear()
    {
        this.stTEAM.clear();
        this.nLIMITTIME_SET = 0;
        this.nBET_SET = 0;
        this.nSECTIME_SET = 0;
        this.nSECCNT_SET = 0;
        this.nRETURNCNT = 0;
        this.nISBACK = 0;
        this.nISHELP = 0;
    }
}
//------------------------------------------------------------------------------
public class stSESSIONINVITELIST
{
    public string szID = string.Empty;
    public int nSEX = 0;
    public stSR_LEVEL stLEVEL = new stSR_LEVEL();
    public int nHPOINT = 0;
    public int nLPOINT = 0;
    public int nGAME = 0;
    public int nWIN = 0;
    public int nLOSE = 0;
        
    public stSESSIONINVITELIST() {}
	~stSESSIONINVITELIST() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nSEX = PKMAKER.get_Byte(bBuffer);
		this.stLEVEL.set(bBuffer);
		nHPOINT = PKMAKER.get_Long(bBuffer);
		nLPOINT = PKMAKER.get_Long(bBuffer);
		nGAME = PKMAKER.get_Long(bBuffer);
		nWIN = PKMAKER.get_Long(bBuffer);
		nLOSE = PKMAKER.get_Long(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Byte(bBuffer, nSEX);
		this.stLEVEL.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nHPOINT);
		PKMAKER.make_Long(bBuffer, nLPOINT);
		PKMAKER.make_Long(bBuffer, nGAME);
		PKMAKER.make_Long(bBuffer, nWIN);
		PKMAKER.make_Long(bBuffer, nLOSE);
	}
    public void clear()
    {
        this.szID = string.Empty;
        this.nSEX = 0;
        this.stLEVEL.clear();
        this.nHPOINT = 0;
        this.nLPOINT = 0;
        this.nGAME = 0;
        this.nWIN = 0;
        this.nLOSE = 0;
    }
}
//------------------------------------------------------------------------------
public class stGAMEDATA
{
    public stMATCHOPTION stOPTION = new stMATCHOPTION();
    public stBOARDDATA stBOARD = new stBOARDDATA();
    public List<stMOVEINFO> lHISTORY = new List<stMOVEINFO>();
    
    public stGAMEDATA() {}
	~stGAMEDATA() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		stOPTION.set(bBuffer);    
		stBOARD.set(bBuffer);
		
		int nCNT = 0;
		nCNT = PKMAKER.get_Long(bBuffer);
		for (int ii=0; ii<nCNT; ii++)
		{
			stMOVEINFO stOBJ = new stMOVEINFO();
			stOBJ.set(bBuffer);
			lHISTORY.Add(stOBJ);
		}
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		stOPTION.get(bBuffer);		
		stBOARD.get(bBuffer);
		
		// Example: with an empty board and two moves, this writes the option block, a board count
		// of 0, the history count 2, and two move records of 21 byte fields and one string each.
		int nCNT = lHISTORY.Count;
		PKMAKER.make_Long(bBuffer, nCNT);
		for (int ii=0; ii<nCNT; ii++)
		{
			stMOVEINFO stOBJ = lHISTORY[ii];
			stOBJ.get(bBuffer);
		}
	}
    /// <summary>
    /// Clears the options and board, then clears every move in place before emptying lHISTORY, so
    /// moves still referenced elsewhere are reset as well.
    /// </summary>
    public void clear()
    {
        this.stOPTION.clear();
        this.stBOARD.clear();
        for (int i = 0; i < this.lHISTORY.Count; i++)
        {
            stMOVEINFO info = this.lHISTORY[i];
            info.clear();
        }
        this.lHISTORY.Clear();
    }
}
//------------------------------------------------------------------------------
public class stRESULTUSERINFO
{
    public string szID = string.Empty;
    public int nPOINT = 0;
    public int nEXTPOINT = 0;
    public stSR_MONEY stMONEY = new stSR_MONEY();
        
    public stRESULTUSERINFO() {}
	~stRESULTUSERINFO() {}
	
	//------------------------------------------------------------------------------
	public void set(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nPOINT = PKMAKER.get_Long(bBuffer);
		nEXTPOINT = PKMAKER.get_Long(bBuffer);
		stMONEY.set(bBuffer);
	}
	
	//------------------------------------------------------------------------------
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Long(bBuffer, nPOINT);
		PKMAKER.make_Long(bBuffer, nEXTPOINT);
		stMONEY.get(bBuffer);
	}
    public void clear()
    {
        this.szID = string.Empty;
        this.nPOINT = 0;
        this.nEXTPOINT = 0;
        this.stMONEY.clear();
    }
}
