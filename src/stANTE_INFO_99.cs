/// <summary>
/// One stake row of R_ANTE_99: the stANTE_INFO fields followed by blind and buy-in min/max as hi/lo pairs.
/// </summary>
public class stANTE_INFO_99 : stANTE_INFO
{
	public int nBLIND_H;
	public int nBLIND_L;
	public int nBUYIN_MIN_H;
	public int nBUYIN_MIN_L;
	public int nBUYIN_MAX_H;
	public int nBUYIN_MAX_L;

	public override void set(ByteBuffer[] bBuffer)
	{
		base.set(bBuffer);
		nBLIND_H = PKMAKER.get_Long(bBuffer);
		nBLIND_L = PKMAKER.get_Long(bBuffer);
		nBUYIN_MIN_H = PKMAKER.get_Long(bBuffer);
		nBUYIN_MIN_L = PKMAKER.get_Long(bBuffer);
		nBUYIN_MAX_H = PKMAKER.get_Long(bBuffer);
		nBUYIN_MAX_L = PKMAKER.get_Long(bBuffer);
	}

	public override void get(ByteBuffer bBuffer)
	{
		base.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nBLIND_H);
		PKMAKER.make_Long(bBuffer, nBLIND_L);
		PKMAKER.make_Long(bBuffer, nBUYIN_MIN_H);
		PKMAKER.make_Long(bBuffer, nBUYIN_MIN_L);
		PKMAKER.make_Long(bBuffer, nBUYIN_MAX_H);
		PKMAKER.make_Long(bBuffer, nBUYIN_MAX_L);
	}

	public override void clear()
	{
		base.clear();
		nBLIND_H = nBLIND_L = 0;
		nBUYIN_MIN_H = nBUYIN_MIN_L = 0;
		nBUYIN_MAX_H = nBUYIN_MAX_L = 0;
	}
}
