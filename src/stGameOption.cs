/// <summary>
/// Holds six game option integers and moves them through a packet buffer, where set reads and get
/// writes them in the same fixed order, and the constructor and clear zero all six.
/// </summary>
public class stGAMEOPTION
{
    public int nTIME;
    public int nTIMECNT;
    public int nREWIND;
    public int nHELP;
    public int nMONEY_H;
    public int nMONEY_L;

    public stGAMEOPTION()
    {
        nTIME = 0;
        nTIMECNT = 0;

        nREWIND = 0;
        nHELP = 0;

        nMONEY_H = 0;
        nMONEY_L = 0;
    }

    ~stGAMEOPTION()
    {
    }

    //pragma mark - OPERATOR INTERFACES
    public void set(ByteBuffer[] bBuffer)
    {
        // This read order must match the write order in get, or values land in the wrong fields.
        nTIME = PKMAKER.get_Long(bBuffer);
        nTIMECNT = PKMAKER.get_Long(bBuffer);
        // nREWIND and nHELP use the byte reader, unlike the four long fields.
        nREWIND = PKMAKER.get_Byte(bBuffer);
        nHELP = PKMAKER.get_Byte(bBuffer);
        nMONEY_H = PKMAKER.get_Long(bBuffer);
        nMONEY_L = PKMAKER.get_Long(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Long(bBuffer, nTIME);
        PKMAKER.make_Long(bBuffer, nTIMECNT);
        PKMAKER.make_Byte(bBuffer, nREWIND);
        PKMAKER.make_Byte(bBuffer, nHELP);
        PKMAKER.make_Long(bBuffer, nMONEY_H);
        PKMAKER.make_Long(bBuffer, nMONEY_L);
    }

    public void clear()
    {
        // Same reset as the constructor.
        nTIME = 0;
        nTIMECNT = 0;

        nREWIND = 0;
        nHELP = 0;

        nMONEY_H = 0;
        nMONEY_L = 0;
    }

}
