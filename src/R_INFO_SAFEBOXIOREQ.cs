/// <summary>
/// Result of a safe box deposit or withdrawal (4114): result (0 done, 1-7 refusals), transfers left today,
/// then pocket and safe gold as hi/lo pairs.
/// </summary>
public class R_INFO_SAFEBOXIOREQ
{
	public int nRESULT;
	public int nLIMITCOUNT;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public int nSAFEGOLD_H;
	public int nSAFEGOLD_L;

	public R_INFO_SAFEBOXIOREQ(ByteBuffer[] bBuffer)
	{
		nRESULT = PKMAKER.get_Byte(bBuffer);
		nLIMITCOUNT = PKMAKER.get_Long(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_H = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_L = PKMAKER.get_Long(bBuffer);
	}
}
