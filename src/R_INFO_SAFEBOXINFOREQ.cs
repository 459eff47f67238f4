using System.Collections.Generic;

/// <summary>
/// Safe box state (4112): result (as _rec_Info_SafeBoxInfoReq reads it: 0 the password box, 1 level limit, 2 count limit, 100 the set-password box), transfers left
/// today, pocket and safe gold as hi/lo pairs, the safe session id, then a counted list of preset amounts (IN/OUT).
/// </summary>
public class R_INFO_SAFEBOXINFOREQ
{
	public int nRESULT;
	public int nLIMITCOUNT;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public int nSAFEGOLD_H;
	public int nSAFEGOLD_L;
	public string szSAFESID;
	public List<stINFO_SAFEGOLDINFO> lITEMINFO = new List<stINFO_SAFEGOLDINFO>();

	public R_INFO_SAFEBOXINFOREQ(ByteBuffer[] bBuffer)
	{
		nRESULT = PKMAKER.get_Byte(bBuffer);
		nLIMITCOUNT = PKMAKER.get_Long(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_H = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_L = PKMAKER.get_Long(bBuffer);
		szSAFESID = PKMAKER.get_String(bBuffer);
		int nCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCnt; i++)
		{
			stINFO_SAFEGOLDINFO kTemp = new stINFO_SAFEGOLDINFO();
			kTemp.set(bBuffer);
			lITEMINFO.Add(kTemp);
		}
	}
}
