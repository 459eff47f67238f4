/*
 * Decodes a seat-change message: a user id, two get_Byte values, a get_Long count, then that many
 * stJOINORDER entries parsed in turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_USERPOSCHANGE
{
	public string szID;
	public int nSERIAL;
	public int nSTATE;
	public List<stJOINORDER> lORDER;

	public R_USERPOSCHANGE(ByteBuffer[]	bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		nSTATE = PKMAKER.get_Byte(bBuffer);

		int nOrderCnt = 0;

		lORDER = new List<stJOINORDER>();
		nOrderCnt = PKMAKER.get_Long(bBuffer);
		// A count of zero or less leaves lORDER empty.
		for (int i = 0; i < nOrderCnt; ++i)
		{
			stJOINORDER stJOIN = new stJOINORDER();
			stJOIN.set(bBuffer);
			lORDER.Add(stJOIN);
		}

		return;
	}

	~R_USERPOSCHANGE(){}

	public void clear()
	{
		szID = string.Empty;
		nSERIAL = 0;
		nSTATE = 0;

		// Each entry is reset before the list is emptied.
		for ( int i = 0; i < lORDER.Count; ++i )
		{
			stJOINORDER 	_stJOIN = lORDER[i];
			_stJOIN.clear();
		}
		lORDER.Clear();

		return;
	}
}
