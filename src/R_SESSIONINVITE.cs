using UnityEngine;

public class R_SESSIONINVITE
{
	public string szID;			// ID
	public stSR_LEVEL stLEVEL;		// 유저 레벨 정보
	public int nVIPTYPE;			// 아바타 VIP 정보
	public int nGAME;				// 게임 횟수
	public int nWIN;				// 승리 횟수
	public int nLOSE;				// 패배 횟수
	public int nHPOINT;			// 포인트(H) - 단위 점
	public int nLPOINT;			// 포인트(L) - 단위 억점
	public stROOMINFO stINFO;

	/// <summary>
	/// Inviter profile comes first; the room settings block is read last.
	/// </summary>
	public R_SESSIONINVITE(ByteBuffer[]	bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		// The level block sits between the ID and the VIP byte.
		stLEVEL = new stSR_LEVEL();
		stLEVEL.set(bBuffer);
		nVIPTYPE = PKMAKER.get_Byte(bBuffer);
		nGAME = PKMAKER.get_Long(bBuffer);
		nWIN = PKMAKER.get_Long(bBuffer);
		nLOSE = PKMAKER.get_Long(bBuffer);
		// Point halves arrive high before low.
		nHPOINT = PKMAKER.get_Long(bBuffer);
		nLPOINT = PKMAKER.get_Long(bBuffer);
		stINFO = new stROOMINFO();
		stINFO.set(bBuffer);

		return;
	}

	~R_SESSIONINVITE(){}

	public void clear()
	{
		szID = string.Empty;
		stLEVEL.clear();
		nVIPTYPE = 0;
		nGAME = 0;
		nWIN = 0;
		nLOSE = 0;
		nHPOINT = 0;
		nLPOINT = 0;
		stINFO.clear();

		return;
	}
}
