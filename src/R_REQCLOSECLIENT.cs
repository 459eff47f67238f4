/*
 * Reads one int with get_Long into nNOWTIME; clear() sets it to zero.
 */
using UnityEngine;

public class R_REQCLOSECLIENT
{
	public int         nNOWTIME;
	
	public R_REQCLOSECLIENT( ByteBuffer[] bBuffer)
	{
		nNOWTIME = PKMAKER.get_Long(bBuffer);
	}
	~R_REQCLOSECLIENT()
	{
	}
	public void clear()
	{
		nNOWTIME = 0;
	}
}
