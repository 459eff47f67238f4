/*
 * Reads two strings in order, szMSGID then szMSG; clear() sets both back to empty strings.
 */
using UnityEngine;
using System;

public class R_CHAT
{
	public String      szMSGID;
	public String      szMSG;
	
	public R_CHAT( ByteBuffer[] bBuffer)
	{
		szMSGID = PKMAKER.get_String(bBuffer);
		szMSG = PKMAKER.get_String(bBuffer);
	}
	~R_CHAT()
	{
	}
	public void clear()
	{
		szMSGID = string.Empty;
		szMSG = string.Empty;
	}
}
