/*
 * Reads two strings in order, szTOID then szRESULTMSG; clear() resets both to empty strings.
 */
using UnityEngine;
using System;

public class R_REQ_SENDMESSAGE
{
	public String      szTOID;
	public String      szRESULTMSG;
	
	public R_REQ_SENDMESSAGE( ByteBuffer[] bBuffer)
	{
		szTOID = PKMAKER.get_String(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}
	~R_REQ_SENDMESSAGE()
	{
	}
	public void clear()
	{
		szTOID = string.Empty;
		szRESULTMSG = string.Empty;
	}
}
