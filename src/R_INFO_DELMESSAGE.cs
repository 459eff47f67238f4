/*
 * Reads two values with get_Long from the reply buffer, nHMSGIDX first and then nLMSGIDX; clear
 * sets both to zero.
 */
using UnityEngine;

public class R_INFO_DELMESSAGE
{
	public int nHMSGIDX;
	public int nLMSGIDX;
    public R_INFO_DELMESSAGE(ByteBuffer[] bBuffer)
    {
		nHMSGIDX = PKMAKER.get_Long(bBuffer);
		nLMSGIDX = PKMAKER.get_Long(bBuffer);
    }

    ~R_INFO_DELMESSAGE()
    {

    }

    public void clear()
    {
		nHMSGIDX = 0;
		nLMSGIDX = 0;
    }
}
