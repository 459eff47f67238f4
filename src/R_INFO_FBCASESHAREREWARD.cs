/// <summary>
/// Result text of a case-share reward claim (4109).
/// </summary>
public class R_INFO_FBCASESHAREREWARD
{
	public string szRESULTMSG;

	public R_INFO_FBCASESHAREREWARD(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}
}
