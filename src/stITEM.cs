/// <summary>
/// A room item the user owns, as listed in the make-room dialogs; filled from stITEMLIST.
/// </summary>
public class stITEM
{
	// ITEM_TYPE code
	public int nCode;
	public bool bUse;
	// item sequence number (S_ITEMUSE.nITEMSEQ)
	public int nID;
	// time left
	public int nHour;
	public int nMin;
	public int nPlatinum;
	public string szLimitDate = string.Empty;
}
