/// <summary>
/// Packet value sets.
/// </summary>
public class TKN
{
	/// <summary>
	/// stINFO_USERINFO.nISFRIEND: 0 not a friend, 1 a friend.
	/// </summary>
	public enum PT_USER_INFO_REQUEST_FRRIEND_TYPE
	{
		NOT_FRIEND = 0,
		FRIEND,
	}
}
