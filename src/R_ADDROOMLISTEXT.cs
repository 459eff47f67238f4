/*
 * Reads a count, then that many stGAMEROOMINFOEXT entries from the buffer into lROOMS; clear()
 * resets each entry before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_ADDROOMLISTEXT
{
	public List<stGAMEROOMINFOEXT>       lROOMS = new List<stGAMEROOMINFOEXT>();
	
	public R_ADDROOMLISTEXT( ByteBuffer[] bBuffer)
	{
		int LOOPCNT = 0;
		lROOMS = new List<stGAMEROOMINFOEXT>();
		// A count of zero or below skips the loop and leaves lROOMS empty.
		LOOPCNT = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < LOOPCNT; ++i)
		{
			stGAMEROOMINFOEXT c = new stGAMEROOMINFOEXT();
			c.set(bBuffer);
			lROOMS.Add(c);
		}
	}
	~R_ADDROOMLISTEXT()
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
