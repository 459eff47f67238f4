/*
 * send() writes a counter value from GameSocket.__IDX, szTOID, then nSENDGOLD_H and nSENDGOLD_L as
 * two separate make_Long values in that order, and sends the buffer with code 1048; clear() zeroes
 * every field.
 */
using System;

public class S_REQ_USERGOLDGIFT
{
	public int nIDX;
	public String      szTOID;
	public int         nSENDGOLD_H;
	public int         nSENDGOLD_L;
	public S_REQ_USERGOLDGIFT()
	{
		this.nIDX = 0;
		szTOID = string.Empty;
		this.nSENDGOLD_H = 0;
		this.nSENDGOLD_L = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szTOID);
		PKMAKER.make_Long(bBuffer, nSENDGOLD_H);
		PKMAKER.make_Long(bBuffer, nSENDGOLD_L);
		GameSocket.WritePacket(1048, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_USERGOLDGIFT()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szTOID = string.Empty;
		this.nSENDGOLD_H = 0;
		this.nSENDGOLD_L = 0;
	}
}
