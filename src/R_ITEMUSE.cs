/*
 * Reads the same layout as R_ITEMLIST: a type byte, a session string, then a count followed by
 * that many stITEMLIST entries; clear() zeroes the scalars and resets every item before emptying
 * lITEMS.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class R_ITEMUSE
{
	public int              nTYPE;
	public String      szWEBSESSIONID;
	public List<stITEMLIST>       lITEMS = new List<stITEMLIST>();
	
	public R_ITEMUSE( ByteBuffer[] bBuffer)
	{
		nTYPE = PKMAKER.get_Byte(bBuffer);
		szWEBSESSIONID = PKMAKER.get_String(bBuffer);
		int LOOPCNT = 0;
		lITEMS = new List<stITEMLIST>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stITEMLIST c = new stITEMLIST();
			c.set(bBuffer);
			lITEMS.Add(c);
		}
	}
	~R_ITEMUSE()
	{
	}
	public void clear()
	{
		nTYPE = 0;
		szWEBSESSIONID = string.Empty;
		for(int i = 0; i < lITEMS.Count;++i)
		{
			stITEMLIST t = lITEMS[i];
			t.clear();
		}
		lITEMS.Clear();
	}
}
