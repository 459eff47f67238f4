/*
 * Decodes a match-result message. It reads a step, then two user records each followed by a
 * get_Byte team value, then nWIN, then two stRESULTUSERINFO records for the winning and losing
 * sides.
 */
using UnityEngine;

public class R_RESULTINFO
{
	public int nSTEP;
	public stMATCHUSERINFO stUSER1;
	public int nTEAM1;
	public stMATCHUSERINFO stUSER2;
	public int nTEAM2;
	public int nWIN;
	public stRESULTUSERINFO stWIN_USER;
	public stRESULTUSERINFO stLOSE_USER;

	public R_RESULTINFO(ByteBuffer[]	bBuffer)
	{
		// The order must match the wire layout exactly, because each team byte directly follows
		// its own user record.
		nSTEP = PKMAKER.get_Byte(bBuffer);
		stUSER1 = new stMATCHUSERINFO();
		stUSER1.set(bBuffer);
		nTEAM1 = PKMAKER.get_Byte(bBuffer);
		stUSER2 = new stMATCHUSERINFO();
		stUSER2.set(bBuffer);
		nTEAM2 = PKMAKER.get_Byte(bBuffer);
		nWIN = PKMAKER.get_Byte(bBuffer);
		stWIN_USER = new stRESULTUSERINFO();
		stWIN_USER.set(bBuffer);
		stLOSE_USER = new stRESULTUSERINFO();
		stLOSE_USER.set(bBuffer);

		return;
	}

	~R_RESULTINFO(){}

	public void clear()
	{
		nSTEP = 0;
		stUSER1.clear();
		nTEAM1 = 0;
		stUSER2.clear();
		nTEAM2 = 0;
		nWIN = 0;
		stWIN_USER.clear();
		stLOSE_USER.clear();

		return;
	}
}
