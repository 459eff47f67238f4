/*
 * Holds a single string read from the buffer at construction; clear() resets it to an empty
 * string.
 */
using UnityEngine;
using System;

public class R_LOBBYUSERINFOREQUESTERROR
{
	public String      szERRMSG;
	
	public R_LOBBYUSERINFOREQUESTERROR( ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}
	~R_LOBBYUSERINFOREQUESTERROR()
	{
	}
	public void clear()
	{
		szERRMSG = string.Empty;
	}
}
