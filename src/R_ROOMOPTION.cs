/*
 * Reads the room number, then the option block, from the same buffers in that order; clear resets
 * both.
 */
using UnityEngine;

public class R_ROOMOPTION
{
	public int nROOMNO;					// 방 번호
	public stGAMEOPTION stOPTION;		// 방옵션
	
	public R_ROOMOPTION(ByteBuffer[] bBuffer)
	{
		nROOMNO = PKMAKER.get_Long(bBuffer);
		stOPTION = new stGAMEOPTION();
		stOPTION.set(bBuffer);
	}
	
	~R_ROOMOPTION() { }
	
	public void clear()
	{
		nROOMNO = 0;
		stOPTION.clear();
	}
};
