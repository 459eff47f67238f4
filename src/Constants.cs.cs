/// <summary>
/// Collects the shared compile-time values: user limits, the 8 by 8 board's origin and cell size,
/// bit flags for history playback controls, and fixed sprite sizes for pieces, markers and banners.
/// </summary>
internal static class Contants
{	
	public const int	MAX_USER				= 10;
	public const int	MAX_PLAY_USER			= 2;


	public const float _START_X		    = 21f;
	public const float _START_Y		    = 2f;
	public const float _BOX_W		    = 77f;
	public const float _BOX_H		    = 77f;
	public const int	_TABLE_WIDTH	    = 8;
	public const int	_TABLE_HEIGHT	    = 8;
		
	/// <summary>
	/// Each history flag is a distinct power of two, so flags can be combined with OR and tested
	/// with AND; for example, HISTORY_PREV | HISTORY_NEXT gives 0x06.
	/// </summary>
	public const int   HISTORY_PREV_START   = 0x01;
	public const int   HISTORY_PREV         = 0x02;
	public const int   HISTORY_NEXT         = 0x04;
	public const int   HISTORY_NEXT_END     = 0x08;
	public const int   HISTORY_AUTO_PLAY    = 0x10;
	public const int   HISTORY_AUTO_STOP    = 0x20;
		
	public const float _PIECE_SIZE_WIDTH	= 56.0f;
	public const float _PIECE_SIZE_HEIGHT	= 82.0f;
	public const float _MOVEPOINT_SIZE_WIDTH = 76.0f;
	public const float _MOVEPOINT_SIZE_HEIGHT= 76.0f;
	public const float _SELECT_SIZE_WIDTH	= 76.0f;
	public const float _SELECT_SIZE_HEIGHT   = 76.0f;
	
	public const float _HAND_SIZE_WIDTH  = 114.0f;
	public const float _HAND_SIZE_HEIGHT = 200.0f;

	public const float _Coord_SIZE_WIDTH	= 0.0f;
	public const float _Coord_SIZE_HEIGHT   = 0.0f;
	
	public const float _CHECK_SIZE_WIDTH    = 238.0f;
	public const float _CHECK_SIZE_HEIGHT   = 92.0f;
	
	public const float _CHECKMATE_SIZE_WIDTH    = 422.0f;
	public const float _CHECKMATE_SIZE_HEIGHT   = 90.0f;
}
