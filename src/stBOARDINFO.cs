/*
 * Pairs a piece with a board point and moves both through a buffer together. The piece is always
 * handled before the point, whether reading, writing or clearing.
 */
using UnityEngine;

public class stBOARDINFO
{
	public stPIECEINFO	stPIECE;	// 기물 정보
	public stBOARDPOINT	stPOS;	// 보드 정보 

	public stBOARDINFO()
	{
		stPIECE = new stPIECEINFO();
		stPOS = new stBOARDPOINT();
	}

	~stBOARDINFO(){}

	/// <summary>
	/// Reads from an incoming buffer array; get does the reverse and writes into an outgoing
	/// buffer.
	/// </summary>
	public void set(ByteBuffer[]	bBuffer)
	{
		stPIECE.set(bBuffer);
		stPOS.set(bBuffer);

		return;
	}

	public void get(ByteBuffer	bBuffer)
	{
		stPIECE.get(bBuffer);
		stPOS.get(bBuffer);

		return;
	}

	public void clear()
	{
		stPIECE.clear();
		stPOS.clear();

		return;
	}
}
