/*
 * Reads a single value with get_Byte into nINDEX; clear sets it back to zero.
 */
using UnityEngine;

public class R_INFO_VERSIONINFOREQ
{
    public int nINDEX;
    public R_INFO_VERSIONINFOREQ(ByteBuffer[] bBuffer)
    {
        nINDEX = PKMAKER.get_Byte(bBuffer);
    }

    ~R_INFO_VERSIONINFOREQ()
    {

    }

    public void clear()
    {
        nINDEX = 0;
    }

}
