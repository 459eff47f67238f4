/*
 * Fills one stLOBBYUSERINFO from the buffer; clear() hands the reset to its own clear().
 */
using UnityEngine;

public class R_LOBBYUSERINFO
{
	public stLOBBYUSERINFO       stUSER;
	
	public R_LOBBYUSERINFO( ByteBuffer[] bBuffer)
	{
		stUSER = new stLOBBYUSERINFO();
		stUSER.set(bBuffer);
	}
	~R_LOBBYUSERINFO()
	{
	}
	public void clear()
	{
		stUSER.clear();
	}
}
