/*
 * Reads szID as a string and then nEINDEX as a byte; clear() empties the string and zeroes the
 * index.
 */
using UnityEngine;
using System;

public class R_LOBBYEMOTICONSEND
{
	public String      szID;
	public int      nEINDEX;
	
	public R_LOBBYEMOTICONSEND( ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nEINDEX = PKMAKER.get_Byte(bBuffer);
	}
	~R_LOBBYEMOTICONSEND()
	{
	}
	public void clear()
	{
		szID = string.Empty;
		nEINDEX = 0;
	}
}
