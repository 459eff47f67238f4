/*
 * Reads a count and then that many stCHATLIST_USER entries into lUSERLIST, in the order they
 * arrive; clear() resets each entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_LOBBYUSERLIST
{
	public List<stCHATLIST_USER>       lUSERLIST = new List<stCHATLIST_USER>();
	
	public R_LOBBYUSERLIST( ByteBuffer[] bBuffer)
	{
		int LOOPCNT = 0;
		lUSERLIST = new List<stCHATLIST_USER>();
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stCHATLIST_USER c = new stCHATLIST_USER();
			c.set(bBuffer);
			lUSERLIST.Add(c);
		}
	}
	~R_LOBBYUSERLIST()
	{
	}
	public void clear()
	{
		for(int i = 0; i < lUSERLIST.Count;++i)
		{
			stCHATLIST_USER t = lUSERLIST[i];
			t.clear();
		}
		lUSERLIST.Clear();
	}
}
