/*
 * Fills a single stCHATLIST_USER from the buffer; clear() passes the reset on to that entry's own
 * clear().
 */
using UnityEngine;

public class R_DELETE_USER
{
	public stCHATLIST_USER       stUSER;
	
	public R_DELETE_USER( ByteBuffer[] bBuffer)
	{
		stUSER = new stCHATLIST_USER();
		stUSER.set(bBuffer);
	}
	~R_DELETE_USER()
	{
	}
	public void clear()
	{
		stUSER.clear();
	}
}
