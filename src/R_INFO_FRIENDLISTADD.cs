/*
 * Wraps a single friend record that fills itself from the reply buffer, and clear passes the reset
 * on to that record.
 */
using UnityEngine;

public class R_INFO_FRIENDLISTADD
{
	public stINFO_FRIENDINFO stFRIEND;
    public R_INFO_FRIENDLISTADD(ByteBuffer[] bBuffer)
    {
		stFRIEND = new stINFO_FRIENDINFO();
		stFRIEND.set(bBuffer);
    }

    ~R_INFO_FRIENDLISTADD()
    {

    }

    public void clear()
    {
		stFRIEND.clear();
    }
}
