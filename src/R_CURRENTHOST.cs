/*
 * Decodes a message holding one string, szHOSTID; clear resets it to empty.
 */
using UnityEngine;

public class R_CURRENTHOST
{
	public string szHOSTID;

	public R_CURRENTHOST(ByteBuffer[]	bBuffer)
	{
		szHOSTID = PKMAKER.get_String(bBuffer);

		return;
	}

	~R_CURRENTHOST(){}

	public void clear()
	{
		szHOSTID = string.Empty;

		return;
	}
}
