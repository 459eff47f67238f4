/*
 * Decodes a game-state message: step, host id and turn, then a board block parsed by stGAMEDATA,
 * then two groups of three get_Long values marked by the suffixes 1 and 2.
 */
using UnityEngine;

public class R_GAMESTATEDATA
{
	public int nSTEP;
	public string szHOSTID;
	public int nTURN;
	public stGAMEDATA stBOARD;
	public int nTIME1;
	public int nSECTIME1;
	public int nSECCNT1;
	public int nTIME2;
	public int nSECTIME2;
	public int nSECCNT2;

	public R_GAMESTATEDATA(ByteBuffer[]	bBuffer)
	{
		// Keep this exact read order: each call consumes the next value from bBuffer, and the
		// board block sits between the header fields and the six values that follow it.
		nSTEP = PKMAKER.get_Byte(bBuffer);
		szHOSTID = PKMAKER.get_String(bBuffer);
		nTURN = PKMAKER.get_Byte(bBuffer);
		stBOARD = new stGAMEDATA();
		stBOARD.set(bBuffer);
		nTIME1 = PKMAKER.get_Long(bBuffer);
		nSECTIME1 = PKMAKER.get_Long(bBuffer);
		nSECCNT1 = PKMAKER.get_Long(bBuffer);
		nTIME2 = PKMAKER.get_Long(bBuffer);
		nSECTIME2 = PKMAKER.get_Long(bBuffer);
		nSECCNT2 = PKMAKER.get_Long(bBuffer);

		return;
	}

	~R_GAMESTATEDATA(){}

	public void clear()
	{
		nSTEP = 0;
		szHOSTID = string.Empty;
		nTURN = 0;
		stBOARD.clear();
		nTIME1 = 0;
		nSECTIME1 = 0;
		nSECCNT1 = 0;
		nTIME2 = 0;
		nSECTIME2 = 0;
		nSECCNT2 = 0;

		return;
	}
}
