/// <summary>
/// Members start at 1, so a default zero matches none; the suit and NOENTRY group repeats for
/// suffixes 1 to 4.
/// </summary>
public enum RESULT
{
	B_OK = 1,
	I_RANK1,
	I_RANK2,
	I_RANK3,
	I_RANK4,
	I_2P_SPADE1,
	I_2P_CLOVER1,
	I_2P_DIAMOND1,
	I_2P_HEART1,
	I_P_NOENTRY1,
	I_2P_SPADE2,
	I_2P_CLOVER2,
	I_2P_DIAMOND2,
	I_2P_HEART2,
	I_P_NOENTRY2,
	I_2P_SPADE3,
	I_2P_CLOVER3,
	I_2P_DIAMOND3,
	I_2P_HEART3,
	I_P_NOENTRY3,
	I_2P_SPADE4,
	I_2P_CLOVER4,
	I_2P_DIAMOND4,
	I_2P_HEART4,
	I_P_NOENTRY4,
	A_POINT,
	I_MISSION_MULTI,
	I_SP_WIN,
}
