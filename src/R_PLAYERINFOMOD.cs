/*
 * Carries one stMATCHUSERINFO record, read in the constructor and reset in place by clear.
 */
using UnityEngine;

public class R_PLAYERINFOMOD
{
	public stMATCHUSERINFO	stUSER;

	public R_PLAYERINFOMOD(ByteBuffer[]	bBuffer)
	{
		stUSER = new stMATCHUSERINFO();
		stUSER.set(bBuffer);

		return;
	}

	~R_PLAYERINFOMOD(){}

	public void clear()
	{
		stUSER.clear();

		return;
	}
}
