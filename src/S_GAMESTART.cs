/*
 * Builds and sends a message whose only payload is a fresh request index taken from the shared
 * GameSocket counter.
 */
using UnityEngine;

public class S_GAMESTART
{
	public int nIDX;

	public S_GAMESTART()
	{
		nIDX = 0;
	}

	public void send()
	{
		// Post-increment: if __IDX is 7, this packet carries 7 and the next send from any class
		// that uses the counter gets 8.
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);

		GameSocket.WritePacket(1518, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_GAMESTART(){}

	public void clear()
	{
		nIDX = 0;
	}
}
