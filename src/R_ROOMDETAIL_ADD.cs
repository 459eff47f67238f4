/*
 * Fills one stROOM_DETAIL from the buffer; clear() hands the reset to its own clear().
 */
using UnityEngine;

public class R_ROOMDETAIL_ADD
{
	public stROOM_DETAIL       stROOM;
	
	public R_ROOMDETAIL_ADD( ByteBuffer[] bBuffer)
	{
		stROOM = new stROOM_DETAIL();
		stROOM.set(bBuffer);
	}
	~R_ROOMDETAIL_ADD()
	{
	}
	public void clear()
	{
		stROOM.clear();
	}
}
