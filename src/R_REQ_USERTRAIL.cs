/*
 * Reads a count and then that many stUSER_TRAIL entries into lUSERS; clear() resets each entry
 * through its own clear() before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_REQ_USERTRAIL
{
	public List<stUSER_TRAIL>       lUSERS = new List<stUSER_TRAIL>();
	
	public R_REQ_USERTRAIL( ByteBuffer[] bBuffer)
	{
		int LOOPCNT = 0;
		lUSERS = new List<stUSER_TRAIL>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stUSER_TRAIL c = new stUSER_TRAIL();
			c.set(bBuffer);
			lUSERS.Add(c);
		}
	}
	~R_REQ_USERTRAIL()
	{
	}
	public void clear()
	{
		for(int i = 0; i < lUSERS.Count;++i)
		{
			stUSER_TRAIL t = lUSERS[i];
			t.clear();
		}
		lUSERS.Clear();
	}
}
