/// <summary>
/// A lobby room record with five fixed seats (photo and sex per seat); the non-EXT form of stGAMEROOMINFOEXT.
/// </summary>
public class stGAMEROOMINFO
{
	public int nNO;
	public string szNAME;
	public string szPWD;
	public int nCURCNT;
	public int nMAXCNT;
	public int nOPEN;
	public stPHOTO_INFO stPHOTO1;
	public stPHOTO_INFO stPHOTO2;
	public stPHOTO_INFO stPHOTO3;
	public stPHOTO_INFO stPHOTO4;
	public stPHOTO_INFO stPHOTO5;
	public int nSEX1;
	public int nSEX2;
	public int nSEX3;
	public int nSEX4;
	public int nSEX5;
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
	// 1: IP block on
	public int nIPBLOCK;

	public stGAMEROOMINFO()
	{
		stPHOTO1 = new stPHOTO_INFO();
		stPHOTO2 = new stPHOTO_INFO();
		stPHOTO3 = new stPHOTO_INFO();
		stPHOTO4 = new stPHOTO_INFO();
		stPHOTO5 = new stPHOTO_INFO();
		clear();
	}

	// Wire order: room, the five seat photos, the five seat sexes, then the rules and limits as in stGAMEROOMINFOEXT.
	public void set(ByteBuffer[] bBuffer)
	{
		nNO = PKMAKER.get_Long(bBuffer);
		szNAME = PKMAKER.get_String(bBuffer);
		szPWD = PKMAKER.get_String(bBuffer);
		nCURCNT = PKMAKER.get_Byte(bBuffer);
		nMAXCNT = PKMAKER.get_Byte(bBuffer);
		nOPEN = PKMAKER.get_Byte(bBuffer);
		stPHOTO1.set(bBuffer);
		stPHOTO2.set(bBuffer);
		stPHOTO3.set(bBuffer);
		stPHOTO4.set(bBuffer);
		stPHOTO5.set(bBuffer);
		nSEX1 = PKMAKER.get_Byte(bBuffer);
		nSEX2 = PKMAKER.get_Byte(bBuffer);
		nSEX3 = PKMAKER.get_Byte(bBuffer);
		nSEX4 = PKMAKER.get_Byte(bBuffer);
		nSEX5 = PKMAKER.get_Byte(bBuffer);
		nRULE1 = PKMAKER.get_Byte(bBuffer);
		nRULE2 = PKMAKER.get_Byte(bBuffer);
		nRULE3 = PKMAKER.get_Byte(bBuffer);
		nRULE4 = PKMAKER.get_Byte(bBuffer);
		nRULE5 = PKMAKER.get_Byte(bBuffer);
		nMIN_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		nMIN_LIMIT_LO = PKMAKER.get_Long(bBuffer);
		nMAX_LIMIT_HI = PKMAKER.get_Long(bBuffer);
		nMAX_LIMIT_LO = PKMAKER.get_Long(bBuffer);
		nHIPANMONEY = PKMAKER.get_Long(bBuffer);
		nLOPANMONEY = PKMAKER.get_Long(bBuffer);
		nCURVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		nMAXVIEWPEOPLE = PKMAKER.get_Byte(bBuffer);
		nJHMONEY = PKMAKER.get_Long(bBuffer);
		nJLMONEY = PKMAKER.get_Long(bBuffer);
		nIPBLOCK = PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nNO);
		PKMAKER.make_String(bBuffer, szNAME);
		PKMAKER.make_String(bBuffer, szPWD);
		PKMAKER.make_Byte(bBuffer, nCURCNT);
		PKMAKER.make_Byte(bBuffer, nMAXCNT);
		PKMAKER.make_Byte(bBuffer, nOPEN);
		stPHOTO1.get(bBuffer);
		stPHOTO2.get(bBuffer);
		stPHOTO3.get(bBuffer);
		stPHOTO4.get(bBuffer);
		stPHOTO5.get(bBuffer);
		PKMAKER.make_Byte(bBuffer, nSEX1);
		PKMAKER.make_Byte(bBuffer, nSEX2);
		PKMAKER.make_Byte(bBuffer, nSEX3);
		PKMAKER.make_Byte(bBuffer, nSEX4);
		PKMAKER.make_Byte(bBuffer, nSEX5);
		PKMAKER.make_Byte(bBuffer, nRULE1);
		PKMAKER.make_Byte(bBuffer, nRULE2);
		PKMAKER.make_Byte(bBuffer, nRULE3);
		PKMAKER.make_Byte(bBuffer, nRULE4);
		PKMAKER.make_Byte(bBuffer, nRULE5);
		PKMAKER.make_Long(bBuffer, nMIN_LIMIT_HI);
		PKMAKER.make_Long(bBuffer, nMIN_LIMIT_LO);
		PKMAKER.make_Long(bBuffer, nMAX_LIMIT_HI);
		PKMAKER.make_Long(bBuffer, nMAX_LIMIT_LO);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);
		PKMAKER.make_Byte(bBuffer, nCURVIEWPEOPLE);
		PKMAKER.make_Byte(bBuffer, nMAXVIEWPEOPLE);
		PKMAKER.make_Long(bBuffer, nJHMONEY);
		PKMAKER.make_Long(bBuffer, nJLMONEY);
		PKMAKER.make_Byte(bBuffer, nIPBLOCK);
	}

	public void clear()
	{
		nNO = 0;
		szNAME = string.Empty;
		szPWD = string.Empty;
		nCURCNT = 0;
		nMAXCNT = 0;
		nOPEN = 0;
		stPHOTO1.clear();
		stPHOTO2.clear();
		stPHOTO3.clear();
		stPHOTO4.clear();
		stPHOTO5.clear();
		nSEX1 = nSEX2 = nSEX3 = nSEX4 = nSEX5 = 0;
		nRULE1 = nRULE2 = nRULE3 = nRULE4 = nRULE5 = 0;
		nMIN_LIMIT_HI = nMIN_LIMIT_LO = nMAX_LIMIT_HI = nMAX_LIMIT_LO = 0;
		nHIPANMONEY = nLOPANMONEY = 0;
		nCURVIEWPEOPLE = nMAXVIEWPEOPLE = 0;
		nJHMONEY = nJLMONEY = 0;
		nIPBLOCK = 0;
	}
}
