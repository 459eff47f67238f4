/*
 * Reads six strings in a fixed order, from szMSGIDX to szCASENAME, each call taking the next
 * string from the buffer; clear() resets all six to empty.
 */
using UnityEngine;
using System;

public class R_FBCASE_SHARE
{
	public String      szMSGIDX;
	public String      szCASECD;
	public String      szSHAREMSG;
	public String      szIMGURL;
	public String      szPOSTINGMSG;
	public String      szCASENAME;
	
	public R_FBCASE_SHARE( ByteBuffer[] bBuffer)
	{
		// Reordering these reads would shift every later field onto the wrong value.
		szMSGIDX = PKMAKER.get_String(bBuffer);
		szCASECD = PKMAKER.get_String(bBuffer);
		szSHAREMSG = PKMAKER.get_String(bBuffer);
		szIMGURL = PKMAKER.get_String(bBuffer);
		szPOSTINGMSG = PKMAKER.get_String(bBuffer);
		szCASENAME = PKMAKER.get_String(bBuffer);
	}
	~R_FBCASE_SHARE()
	{
	}
	public void clear()
	{
		szMSGIDX = string.Empty;
		szCASECD = string.Empty;
		szSHAREMSG = string.Empty;
		szIMGURL = string.Empty;
		szPOSTINGMSG = string.Empty;
		szCASENAME = string.Empty;
	}
}
