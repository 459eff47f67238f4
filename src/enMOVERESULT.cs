/// <summary>
/// nJANG of a move answer. 2 and 3 are check and evade; with checkmate (4) they are shown as
/// nJANG - 2 by CBOARD.Play_GameCheck.
/// </summary>
public enum enMOVERESULT
{
	MOVERESULT_OK				= 0,
	MOVERESULT_ERROR			= 1,
	MOVERESULT_GAMEOVER			= 4,
	MOVERESULT_CHANGEPROMOTION	= 5,
}
