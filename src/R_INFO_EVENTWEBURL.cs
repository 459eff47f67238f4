/// <summary>
/// Event page push (4110): comma-separated game codes it is for, and the page URL.
/// </summary>
public class R_INFO_EVENTWEBURL
{
	public string szGAMECODES;
	public string szURL;

	public R_INFO_EVENTWEBURL(ByteBuffer[] bBuffer)
	{
		szGAMECODES = PKMAKER.get_String(bBuffer);
		szURL = PKMAKER.get_String(bBuffer);
	}
}
