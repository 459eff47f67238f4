/*
 * Sends a piece move: a new request index, the caller-set step, the piece, and its from and to
 * points, written in that order. Callers fill stPIECE, stFROM and stTO before calling send.
 */
using UnityEngine;

public class S_PIECEMOVE
{
	public int nIDX;
	public int nSTEP;
	public stPIECEINFO stPIECE;
	public stBOARDPOINT stFROM;
	public stBOARDPOINT stTO;

	public S_PIECEMOVE()
	{
		nIDX = 0;
		nSTEP = 0;
		stPIECE = new stPIECEINFO();
		stFROM = new stBOARDPOINT();
		stTO = new stBOARDPOINT();
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_Byte(bBuffer, nSTEP);
		// The piece and both points append themselves through their get methods, so the from point
		// always precedes the to point.
		stPIECE.get(bBuffer);
		stFROM.get(bBuffer);
		stTO.get(bBuffer);

		GameSocket.WritePacket(1540, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_PIECEMOVE(){}

	public void clear()
	{
		nIDX = 0;
		nSTEP = 0;
		stPIECE.clear();
		stFROM.clear();
		stTO.clear();
	}
}
