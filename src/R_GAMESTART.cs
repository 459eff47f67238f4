/*
 * Decodes a game-start message: two get_Byte fields, then an stMATCHOPTION block and an
 * stBOARDDATA block that each parse themselves from the same buffer, in that order.
 */
using UnityEngine;

public class R_GAMESTART
{
	public int nSTEP;
	public int nHOSTSERIAL;
	public stMATCHOPTION stOPTION;
	public stBOARDDATA stBOARD;

	public R_GAMESTART(ByteBuffer[]	bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nHOSTSERIAL = PKMAKER.get_Byte(bBuffer);
		stOPTION = new stMATCHOPTION();
		stOPTION.set(bBuffer);
		stBOARD = new stBOARDDATA();
		stBOARD.set(bBuffer);

		return;
	}

	~R_GAMESTART(){}

	public void clear()
	{
		nSTEP = 0;
		nHOSTSERIAL = 0;
		// The constructor always creates both nested objects, so clear can reset them in place.
		stOPTION.clear();
		stBOARD.clear();

		return;
	}
}
