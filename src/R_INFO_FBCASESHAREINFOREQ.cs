/// <summary>
/// Facebook case-share text (4107): the case code and the text to post.
/// </summary>
public class R_INFO_FBCASESHAREINFOREQ
{
	public string szCASECD;
	public string szPOSTMSG;

	public R_INFO_FBCASESHAREINFOREQ(ByteBuffer[] bBuffer)
	{
		szCASECD = PKMAKER.get_String(bBuffer);
		szPOSTMSG = PKMAKER.get_String(bBuffer);
	}
}
