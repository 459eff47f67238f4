/// <summary>
/// One stake row of R_ANTE: stake, minimum and maximum entry money as hi/lo pairs, index, x2 flag, default flag.
/// </summary>
public class stANTE_INFO
{
	public int nANTE_H;
	public int nANTE_L;
	public int nMIN_H;
	public int nMIN_L;
	public int nMAX_H;
	public int nMAX_L;
	public int nINDEX;
	public int nANTE_X2;
	// 1: the stake chosen by default
	public int nDEFAULT_ANTE;

	public stANTE_INFO()
	{
		clear();
	}
	public virtual void set(ByteBuffer[] bBuffer)
	{
		nANTE_H = PKMAKER.get_Long(bBuffer);
		nANTE_L = PKMAKER.get_Long(bBuffer);
		nMIN_H = PKMAKER.get_Long(bBuffer);
		nMIN_L = PKMAKER.get_Long(bBuffer);
		nMAX_H = PKMAKER.get_Long(bBuffer);
		nMAX_L = PKMAKER.get_Long(bBuffer);
		nINDEX = PKMAKER.get_Byte(bBuffer);
		nANTE_X2 = PKMAKER.get_Byte(bBuffer);
		nDEFAULT_ANTE = PKMAKER.get_Byte(bBuffer);
	}

	public virtual void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nANTE_H);
		PKMAKER.make_Long(bBuffer, nANTE_L);
		PKMAKER.make_Long(bBuffer, nMIN_H);
		PKMAKER.make_Long(bBuffer, nMIN_L);
		PKMAKER.make_Long(bBuffer, nMAX_H);
		PKMAKER.make_Long(bBuffer, nMAX_L);
		PKMAKER.make_Byte(bBuffer, nINDEX);
		PKMAKER.make_Byte(bBuffer, nANTE_X2);
		PKMAKER.make_Byte(bBuffer, nDEFAULT_ANTE);
	}

	public virtual void clear()
	{
		nANTE_H = nANTE_L = 0;
		nMIN_H = nMIN_L = 0;
		nMAX_H = nMAX_L = 0;
		nINDEX = 0;
		nANTE_X2 = 0;
		nDEFAULT_ANTE = 0;
	}
}
