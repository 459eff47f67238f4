/*
 * Takes a buffer but reads nothing from it and holds no fields, so clear has nothing to reset.
 */
using UnityEngine;

public class R_RESULTSUM
{
	public R_RESULTSUM(ByteBuffer[]	bBuffer)
	{
		return;
	}

	~R_RESULTSUM(){}

	public void clear()
	{
		return;
	}
}
