/*
 * Decodes a reply about a piece: an stPIECEINFO, its starting stBOARDPOINT, then an
 * stMOVEABLEPOINT block. Each part parses itself in sequence from the same buffer.
 */
using UnityEngine;

public class R_MOVEENABLEPOS
{
	public stPIECEINFO stPIECE;
	public stBOARDPOINT stFROM;
	public stMOVEABLEPOINT stMVPOINT;

	public R_MOVEENABLEPOS(ByteBuffer[]	bBuffer)
	{
		stPIECE = new stPIECEINFO();
		stPIECE.set(bBuffer);
		stFROM = new stBOARDPOINT();
		stFROM.set(bBuffer);
		stMVPOINT = new stMOVEABLEPOINT();
		stMVPOINT.set(bBuffer);

		return;
	}

	~R_MOVEENABLEPOS(){}

	public void clear()
	{
		stPIECE.clear();
		stFROM.clear();
		stMVPOINT.clear();

		return;
	}
}
