/*
 * Reads a count, then that many stGAMEROOMINFOEXT entries into lROOMS in arrival order; clear()
 * resets every entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_LOBBYROOMLISTEXT
{
	public List<stGAMEROOMINFOEXT>       lROOMS = new List<stGAMEROOMINFOEXT>();
	
	public R_LOBBYROOMLISTEXT( ByteBuffer[] bBuffer)
	{
		int LOOPCNT = 0;
		lROOMS = new List<stGAMEROOMINFOEXT>();
		// With a count of zero the list stays empty.
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stGAMEROOMINFOEXT c = new stGAMEROOMINFOEXT();
			c.set(bBuffer);
			lROOMS.Add(c);
		}
	}
	~R_LOBBYROOMLISTEXT()
	{
	}
	public void clear()
	{
		for(int i = 0; i < lROOMS.Count;++i)
		{
			stGAMEROOMINFOEXT t = lROOMS[i];
			t.clear();
		}
		lROOMS.Clear();
	}
}
