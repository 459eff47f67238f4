/*
 * Decodes a short sync message: a get_Byte step followed by a get_Long time value.
 */
using UnityEngine;

public class R_GAMESYNC
{
	public int nSTEP;
	public int nTIME;

	public R_GAMESYNC(ByteBuffer[]	bBuffer)
	{
		nSTEP = PKMAKER.get_Byte(bBuffer);
		nTIME = PKMAKER.get_Long(bBuffer);

		return;
	}

	~R_GAMESYNC(){}
		
	public void clear()
	{
		nSTEP = 0;
		nTIME = 0;

		return;
	}
}
