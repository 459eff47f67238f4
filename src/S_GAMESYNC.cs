/*
 * Sends a sync message holding a new request index from GameSocket.__IDX and the caller-set nSTEP.
 */
using UnityEngine;

public class S_GAMESYNC
{
	public int nIDX;
	public int nSTEP;

	public S_GAMESYNC()
	{
		nIDX = 0;
		nSTEP = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		// The step is written after the index, and the receiver must read the fields in that same
		// order.
		PKMAKER.make_Byte(bBuffer, nSTEP);

		GameSocket.WritePacket(1525, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_GAMESYNC(){}

	public void clear()
	{
		nIDX = 0;
		nSTEP = 0;
	}
}
