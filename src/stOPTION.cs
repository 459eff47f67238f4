/*
 * Holds match options as four get_Long values and two get_Byte values. set and get use the same
 * field order, so a written block reads back identically.
 */
using UnityEngine;

public class stOPTION
{
	public int nTIME;
	public int nTIMECNT;
	public int nREWIND;
	public int nHELP;
	public int nMONEY_H;
	public int nMONEY_L;

	public stOPTION()
	{
		nTIME = 0;
		nTIMECNT = 0;
		nREWIND = 0;
		nHELP = 0;
		nMONEY_H = 0;
		nMONEY_L = 0;
	}

	~stOPTION(){}

	/// <summary>
	/// Layout: time and time count as longs, rewind and help as bytes, then the two money fields as
	/// longs.
	/// </summary>
	public void set(ByteBuffer[]	bBuffer)
	{
		nTIME = PKMAKER.get_Long(bBuffer);
		nTIMECNT = PKMAKER.get_Long(bBuffer);
		nREWIND = PKMAKER.get_Byte(bBuffer);
		nHELP = PKMAKER.get_Byte(bBuffer);
		nMONEY_H = PKMAKER.get_Long(bBuffer);
		nMONEY_L = PKMAKER.get_Long(bBuffer);

		return;
	}

	/// <summary>
	/// Must stay in step with set; changing the order here without changing set breaks decoding on
	/// the receiving side.
	/// </summary>
	public void get(ByteBuffer	bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nTIME);
		PKMAKER.make_Long(bBuffer, nTIMECNT);
		PKMAKER.make_Byte(bBuffer, nREWIND);
		PKMAKER.make_Byte(bBuffer, nHELP);
		PKMAKER.make_Long(bBuffer, nMONEY_H);
		PKMAKER.make_Long(bBuffer, nMONEY_L);

		return;
	}

	public void clear()
	{
		nTIME = 0;
		nTIMECNT = 0;
		nREWIND = 0;
		nHELP = 0;
		nMONEY_H = 0;
		nMONEY_L = 0;

		return;
	}
}
