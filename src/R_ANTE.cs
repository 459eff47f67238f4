/*
 * Reads a type byte, then a count followed by that many stANTE_INFO entries, in that order;
 * clear() zeroes the type and resets each entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_ANTE
{
	public int nTYPE;
	public List<stANTE_INFO>       lANTE = new List<stANTE_INFO>();
	
	public R_ANTE( ByteBuffer[] bBuffer)
	{
		nTYPE = PKMAKER.get_Byte(bBuffer);
		int LOOPCNT = 0;
		lANTE = new List<stANTE_INFO>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stANTE_INFO c = new stANTE_INFO();
			c.set(bBuffer);
			lANTE.Add(c);
		}
	}
	~R_ANTE()
	{
	}
	public void clear()
	{
		nTYPE = 0;
		for(int i = 0; i < lANTE.Count;++i)
		{
			stANTE_INFO t = lANTE[i];
			t.clear();
		}
		lANTE.Clear();
	}
}
