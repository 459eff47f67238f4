/*
 * Decodes a message that carries a single get_Byte value into nINDEX; clear zeroes it.
 */
using UnityEngine;

public class R_MOVEENABLEPOSERROR
{
	public int nINDEX;

	public R_MOVEENABLEPOSERROR(ByteBuffer[]	bBuffer)
	{
		nINDEX = PKMAKER.get_Byte(bBuffer);

		return;
	}

	~R_MOVEENABLEPOSERROR(){}

	public void clear()
	{
		nINDEX = 0;

		return;
	}
}
