/*
 * Sends a seat-change request: a new request index, the user id string, and a get_Byte-sized
 * serial, written in that order.
 */
using UnityEngine;

// 0x05F7
public class S_USERPOSCHANGE
{
	public int nIDX;
	public string szID;
	public int nSERIAL;

	public S_USERPOSCHANGE()
	{
		nIDX = 0;
		szID = string.Empty;
		nSERIAL = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Byte(bBuffer, nSERIAL);

		GameSocket.WritePacket(1527, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_USERPOSCHANGE(){}

	public void clear()
	{
		nIDX = 0;
		szID = string.Empty;
		nSERIAL = 0;
	}
}
