/*
 * Decodes a received change-sync message. It reads a get_Byte value into nCHANGECT, then a
 * get_Long count, then that many stCHANGEPOS entries, each parsing itself from the same buffer in
 * turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_CHANGESYNC
{
	public int nCHANGECT;
	public List<stCHANGEPOS> lCHANGE;

	public R_CHANGESYNC(ByteBuffer[]	bBuffer)
	{
		nCHANGECT = PKMAKER.get_Byte(bBuffer);

		int nChangeCnt = 0;

		lCHANGE = new List<stCHANGEPOS>();
		nChangeCnt = PKMAKER.get_Long(bBuffer);
		// A count of zero or less skips the loop and leaves lCHANGE empty; a count of 3 reads
		// three entries back to back.
		for (int i = 0; i < nChangeCnt; ++i)
		{
			stCHANGEPOS stChange = new stCHANGEPOS();
			stChange.set(bBuffer);
			lCHANGE.Add(stChange);
		}

		return;
	}

	~R_CHANGESYNC(){}

	public void clear()
	{
		nCHANGECT = 0;
		for (int i = 0; i < lCHANGE.Count; ++i )
		{
			stCHANGEPOS 	_stCHANGE = lCHANGE[i];
			_stCHANGE.clear();
		}
		lCHANGE.Clear();

		return;
	}
}
