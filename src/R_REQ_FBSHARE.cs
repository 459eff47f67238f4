/*
 * Holds one string read from the buffer; clear() resets it to an empty string.
 */
using UnityEngine;
using System;

public class R_REQ_FBSHARE
{
	public String      szRESULTMSG;
	
	public R_REQ_FBSHARE( ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}
	~R_REQ_FBSHARE()
	{
	}
	public void clear()
	{
		szRESULTMSG = string.Empty;
	}
}
