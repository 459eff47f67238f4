/*
 * Serializes the next GameSocket.__IDX value, szID as a string and nEINDEX as a byte, in that
 * order, and writes the buffer with code 1061; clear() resets the fields for reuse.
 */
using System;

public class S_LOBBYEMOTICONSEND
{
	public int nIDX;
	public String      szID;
	public int nEINDEX;
	public S_LOBBYEMOTICONSEND()
	{
		this.nIDX = 0;
		szID = string.Empty;
		this.nEINDEX = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Byte(bBuffer, nEINDEX);
		GameSocket.WritePacket(1061, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_LOBBYEMOTICONSEND()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szID = string.Empty;
		this.nEINDEX = 0;
	}
}
