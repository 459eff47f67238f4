/*
 * Reads nNOWTIME with get_Long and then nISNEWTIME as a byte; clear() zeroes both.
 */
using UnityEngine;

public class R_RETURNUSEDTIME
{
	public int         nNOWTIME;
	public int      nISNEWTIME;
	
	public R_RETURNUSEDTIME( ByteBuffer[] bBuffer)
	{
		nNOWTIME = PKMAKER.get_Long(bBuffer);
		nISNEWTIME = PKMAKER.get_Byte(bBuffer);
	}
	~R_RETURNUSEDTIME()
	{
	}
	public void clear()
	{
		nNOWTIME = 0;
		nISNEWTIME = 0;
	}
}
