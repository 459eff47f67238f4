/*
 * Sends a result request made of a new request index from the shared counter and the caller-set
 * nSTEP.
 */
using UnityEngine;

public class S_RESULTINFO
{
	public int nIDX;
	public int nSTEP;

	public S_RESULTINFO()
	{
		nIDX = 0;
		nSTEP = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_Byte(bBuffer, nSTEP);

		GameSocket.WritePacket(1530, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_RESULTINFO(){}

	public void clear()
	{
		nIDX = 0;
		nSTEP = 0;
	}
}
