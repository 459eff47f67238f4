/// <summary>
/// R_EVENT and R_EMOTICONSEND each fill their public fields in the constructor by reading from the
/// same ByteBuffer array through PKMAKER calls made in a fixed sequence, and clear() resets every
/// field to an empty string or zero; stBOOKING only holds a channel, SOUNDIDX, delay, loop flag,
/// time and play flag.
/// </summary>
public class R_EVENT
{
    public string szSZID;
    public int nTOTAL;
    public int nTODAY;
    public int nTODAY_MAX;
    public int nGAME;
    public int nGAME_MAX;
    public int nANI;

    public R_EVENT(ByteBuffer[] bBuffer)
    {
        // Every read passes the same buffer, so keep this call order.
        szSZID = PKMAKER.get_String(bBuffer);
        nTOTAL = PKMAKER.get_Long(bBuffer);
        nTODAY = PKMAKER.get_Long(bBuffer);
        nTODAY_MAX = PKMAKER.get_Long(bBuffer);
        nGAME = PKMAKER.get_Long(bBuffer);
        nGAME_MAX = PKMAKER.get_Long(bBuffer);
        // nANI is read with get_Byte, unlike the get_Long reads above.
        nANI = PKMAKER.get_Byte(bBuffer);
    }

    ~R_EVENT()
    {
    }

    public void clear()
    {
        szSZID = string.Empty;
        nTOTAL = 0;
        nTODAY = 0;
        nTODAY_MAX = 0;
        nGAME = 0;
        nGAME_MAX = 0;
        nANI = 0;
    }
}
public class R_EMOTICONSEND
{
    public string szID;
    public int nEINDEX;

    public R_EMOTICONSEND(ByteBuffer[] bBuffer)
    {
        this.szID = PKMAKER.get_String(bBuffer);
        // nEINDEX is also read with get_Byte.
        this.nEINDEX = PKMAKER.get_Byte(bBuffer);
    }

    ~R_EMOTICONSEND()
    {
    }

    public void clear()
    {
        this.szID = string.Empty;
        this.nEINDEX = 0;
    }
}
public class stBOOKING
{
    public int m_ch;
    public SOUNDIDX m_idx;
    public float m_delay;
    public bool m_loop;
    public float m_ftime;
    public bool m_isPlay;

    public stBOOKING()
    {
    }
};
