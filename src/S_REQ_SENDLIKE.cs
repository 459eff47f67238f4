/*
 * send() writes the next GameSocket.__IDX value and szREQID into a fresh buffer and sends it with
 * code 1028; clear() resets both fields.
 */
using System;

public class S_REQ_SENDLIKE
{
	public int nIDX;
	public String      szREQID;
	public S_REQ_SENDLIKE()
	{
		this.nIDX = 0;
		szREQID = string.Empty;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szREQID);
		GameSocket.WritePacket(1028, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_SENDLIKE()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szREQID = string.Empty;
	}
}
