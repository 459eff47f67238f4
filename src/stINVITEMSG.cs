/// <summary>
/// A received room invitation (copied from R_GAMEROOMINVITE) as PANInviteMsg shows it.
/// </summary>
public class stINVITEMSG
{
	// inviter
	public string szID = string.Empty;
	public int nSEX;
	public stLEVEL stLV = new stLEVEL();
	public stPHOTO_INFO stPHOTO = new stPHOTO_INFO();
	public int nGAME;
	public int nWIN;
	public int nLOSE;
	public int nHPOINT;
	public int nLPOINT;
	// room
	public int nNO;
	public string szPWD = string.Empty;
	public int nHIPANMONEY;
	public int nLOPANMONEY;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
}
