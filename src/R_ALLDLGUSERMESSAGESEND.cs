/// <summary>
/// Admin message shown to every user in a dialog (3008).
/// </summary>
public class R_ALLDLGUSERMESSAGESEND
{
	public string szMSG;

	public R_ALLDLGUSERMESSAGESEND(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
}
