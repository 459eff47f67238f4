/*
 * Reads a type byte, then a count and that many stANTE_INFO_99 entries; clear() zeroes the type
 * and resets each entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_ANTE_99
{
	public int nTYPE;
	public List<stANTE_INFO_99>       lANTE = new List<stANTE_INFO_99>();
	
	public R_ANTE_99( ByteBuffer[] bBuffer)
	{
		nTYPE = PKMAKER.get_Byte(bBuffer);
		int LOOPCNT = 0;
		lANTE = new List<stANTE_INFO_99>();
		// The count comes after the type byte, so these two reads must keep this order.
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stANTE_INFO_99 c = new stANTE_INFO_99();
			c.set(bBuffer);
			lANTE.Add(c);
		}
	}
	~R_ANTE_99()
	{
	}
	public void clear()
	{
		nTYPE = 0;
		for(int i = 0; i < lANTE.Count;++i)
		{
			stANTE_INFO_99 t = lANTE[i];
			t.clear();
		}
		lANTE.Clear();
	}
}
