/*
 * Reads a count and then that many stROOM_DETAIL entries into lROOMS in arrival order; clear()
 * resets every entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_ROOMDETAIL_LIST
{
	public List<stROOM_DETAIL>       lROOMS = new List<stROOM_DETAIL>();
	
	public R_ROOMDETAIL_LIST( ByteBuffer[] bBuffer)
	{
		int LOOPCNT = 0;
		lROOMS = new List<stROOM_DETAIL>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stROOM_DETAIL c = new stROOM_DETAIL();
			c.set(bBuffer);
			lROOMS.Add(c);
		}
	}
	~R_ROOMDETAIL_LIST()
	{
	}
	public void clear()
	{
		for(int i = 0; i < lROOMS.Count;++i)
		{
			stROOM_DETAIL t = lROOMS[i];
			t.clear();
		}
		lROOMS.Clear();
	}
}
