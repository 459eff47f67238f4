/*
 * Holds one string read from the buffer as szWEBID; clear() resets it to empty.
 */
using UnityEngine;
using System;

public class R_WEBSESSION
{
	public String      szWEBID;
	
	public R_WEBSESSION( ByteBuffer[] bBuffer)
	{
		szWEBID = PKMAKER.get_String(bBuffer);
	}
	~R_WEBSESSION()
	{
	}
	public void clear()
	{
		szWEBID = string.Empty;
	}
}
