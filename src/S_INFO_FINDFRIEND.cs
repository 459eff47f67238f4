/*
 * Holds a search request; send writes szID, szSID, nLANG with make_Byte, then szSEARCHNICK and
 * szGAMECODE, and submits the buffer with code 4052.
 */
using UnityEngine;

public class S_INFO_FINDFRIEND
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szSEARCHNICK;
	public string szGAMECODE;

	public S_INFO_FINDFRIEND()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szSEARCHNICK = string.Empty;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer kVBuf = new ByteBuffer();
		PKMAKER.make_String(kVBuf, szID);
		PKMAKER.make_String(kVBuf, szSID);
		PKMAKER.make_Byte(kVBuf, nLANG);
		PKMAKER.make_String(kVBuf, szSEARCHNICK);
		PKMAKER.make_String(kVBuf, szGAMECODE);

		GameSocket.WritePacket(4052, kVBuf.array(), kVBuf._nAddPos);
	}

	~S_INFO_FINDFRIEND()
	{

	}

	/// <summary>
	/// Restores the same empty defaults the constructor sets, so one instance can be refilled and
	/// sent again.
	/// </summary>
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szSEARCHNICK = string.Empty;
		szGAMECODE = string.Empty;
	}
}
