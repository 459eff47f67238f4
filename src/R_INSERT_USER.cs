/*
 * Fills one stCHATLIST_USER from the buffer; clear() hands the reset to that entry's clear().
 */
using UnityEngine;

public class R_INSERT_USER
{
	public stCHATLIST_USER       stUSER;
	
	public R_INSERT_USER( ByteBuffer[] bBuffer)
	{
		stUSER = new stCHATLIST_USER();
		stUSER.set(bBuffer);
	}
	~R_INSERT_USER()
	{
	}
	public void clear()
	{
		stUSER.clear();
	}
}
