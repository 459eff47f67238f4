/*
 * Reads a success byte, two strings and then two ints, nSENDGOLD_H before nSENDGOLD_L, each from
 * the next position in the buffer; clear() zeroes or empties every field.
 */
using UnityEngine;
using System;

public class R_REQ_USERGOLDGIFT
{
	public int      nISSUCCESS;
	public String      szTOID;
	public String      szRESULTMSG;
	public int         nSENDGOLD_H;
	public int         nSENDGOLD_L;
	
	public R_REQ_USERGOLDGIFT( ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
		szTOID = PKMAKER.get_String(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nSENDGOLD_H = PKMAKER.get_Long(bBuffer);
		nSENDGOLD_L = PKMAKER.get_Long(bBuffer);
	}
	~R_REQ_USERGOLDGIFT()
	{
	}
	public void clear()
	{
		nISSUCCESS = 0;
		szTOID = string.Empty;
		szRESULTMSG = string.Empty;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
	}
}
