/*
 * Sends a request for a piece and its starting point, prefixed by a new index from the shared
 * counter.
 */
using UnityEngine;

public class S_MOVEENABLEPOS
{
	public int nIDX;
	public stPIECEINFO stPIECE;
	public stBOARDPOINT stFROM;

	public S_MOVEENABLEPOS()
	{
		nIDX = 0;
		stPIECE = new stPIECEINFO();
		stFROM = new stBOARDPOINT();
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		// Here get serializes: it writes the object's fields into the buffer, the reverse of set,
		// which reads them from an incoming buffer.
		stPIECE.get(bBuffer);
		stFROM.get(bBuffer);

		GameSocket.WritePacket(1537, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_MOVEENABLEPOS(){}

	public void clear()
	{
		nIDX = 0;
		stPIECE.clear();
		stFROM.clear();
	}
}
