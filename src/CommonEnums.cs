/// <summary>
/// Plain enumerations shared across the program; several end with a sentinel member whose value
/// equals the count of members before it.
/// </summary>
public enum LinkageType
{
	NONE = 0,
	PHONE,
	ADDRESS,
	CYDAZO,
	FACEBOOK,
	END,
}

public enum NUMBERSTYLE
{
	RESULT_MONEY = 0,
	PENALTY_MONEY,
	NORMAL,
}

public enum OPTION
{
	OP_REWIND = 0,
	OP_HELP,
	OP_ANTE,
	OP_TIME,
	OP_TIMECOUNT,
	/// <summary>
	/// OP_MAX is 5, one past OP_TIMECOUNT, the last real option.
	/// </summary>
	OP_MAX,
}

public enum ProcessingType
{
	None = 0,
	OnlyResolutionRevision,
	OnlyNguiKindsProcessing,
	All,
}

public enum QA_ACK
{
	YES = 0,
	NO,
	OK,
	END,
}

public enum RankingBarMode
{
	ReqLinkMessage = 0,
	RankingInfo,
	GoldBox,
	End,
}

public enum RecommendListType
{
	SMS = 0,
	FACEBOOK,
	EMAIL,
}

public enum SHIFTDIRECTION
{
	LEFT = 0,
	RIGHT,
	CENTER,
}

public enum UseNguiFunction_e
{
	None = 0,
	TweenPosition,
	Clipping,
}
