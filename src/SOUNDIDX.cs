/// <summary>
/// Sound indices from 0; NS_MAX is 34 and S_CNT follows it as 35.
/// </summary>
public enum SOUNDIDX
{
	NS_CLICK = 0,
	NS_PU_SHOW,
	NS_OUT_VOL,
	NS_OUT_CAN,
	NS_USER_JOIN,
	NS_USER_OUT,
	NS_DISCONNECT,
	NS_TICK,
	NS_CHECK,
	NS_CHECKMATE,
	NS_GAME_START,
	NS_PROMOTION,
	NS_PIECE_MOVE,
	NS_PIECE_EAT,
	NS_RANKING_CHANGE,
	NS_RECEIVE_GOLD,
	VS_M1_INTO,
	VS_W1_INTO,
	VS_WIN,
	VS_WIN_F,
	VS_LOSE,
	VS_LOSE_F,
	VS_DRAW,
	VS_DRAW_F,
	VS_TIME_OVER,
	VS_TIME_OVER_F,
	VS_COUNTDOWN,
	VS_COUNTDOWN_F,
	VS_LAST_TIME,
	VS_LAST_TIME_F,
	VS_START,
	VS_START_F,
	VS_CHECKMATE,
	VS_CHECKMATE_F,
	NS_MAX,
	S_CNT,
}

/// <summary>
/// Shares names with SOUNDIDX but not values: NS_RANKING_CHANGE is 0 here but 14 there.
/// </summary>
public enum MAIN_SOUNDIDX
{
	NS_RANKING_CHANGE = 0,
	NS_RECEIVE_GOLD,
	NS_GAGE,
	NS_MAX,
	S_CNT,
}
