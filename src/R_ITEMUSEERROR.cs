/*
 * Holds one string read from the buffer at construction; clear() sets it back to empty.
 */
using UnityEngine;
using System;

public class R_ITEMUSEERROR
{
	public String      szERRMSG;
	
	public R_ITEMUSEERROR( ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_ITEMUSEERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
}
