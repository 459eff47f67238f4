/*
 * Holds one seat-change entry: a user id and a serial. It reads them from a buffer array and
 * writes them to a buffer in the same string-then-byte order.
 */
using UnityEngine;

public class stCHANGEPOS
{
	public string szUSERID;		// 자리바뀐 유저 ID
	public int nUSERSERIAL;		// 자리바뀐 유저 자리, 1 = 백, 2 = 흑

	public stCHANGEPOS()
	{
		szUSERID = string.Empty;
		nUSERSERIAL = 0;
	}

	~stCHANGEPOS(){}

	public void set(ByteBuffer[]	bBuffer)
	{
		szUSERID = PKMAKER.get_String(bBuffer);
		nUSERSERIAL = PKMAKER.get_Byte(bBuffer);

		return;
	}

	/// <summary>
	/// Mirrors set: writes the same two fields in the same order, so a round trip keeps the layout.
	/// </summary>
	public void get(ByteBuffer	bBuffer)
	{
		PKMAKER.make_String(bBuffer, szUSERID);
		PKMAKER.make_Byte(bBuffer, nUSERSERIAL);

		return;
	}

	public void clear()
	{
		szUSERID = string.Empty;
		nUSERSERIAL = 0;
	}
}
