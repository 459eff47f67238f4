/*
 * Reads a byte into nISSUCCESS, then two strings, szRESULTMSG and szSUCCESSID, in that order;
 * clear() zeroes the byte and empties both strings.
 */
using UnityEngine;
using System;

public class R_REQ_SENDLIKE
{
	public int      nISSUCCESS;
	public String      szRESULTMSG;
	public String      szSUCCESSID;
	
	public R_REQ_SENDLIKE( ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		szSUCCESSID = PKMAKER.get_String(bBuffer);
	}
	~R_REQ_SENDLIKE()
	{
	}
	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
		szSUCCESSID = string.Empty;
	}
}
