/// <summary>
/// Whose turn it is on CBOARD, next to the local side's colour and seat position.
/// </summary>
public class CTURN
{
	private CPIECE.CO_TEAM	_enMy_Team	= CPIECE.CO_TEAM.TEAM_NOTHING;
	private CPIECE.CO_TEAM	_enTurn		= CPIECE.CO_TEAM.TEAM_NOTHING;
	private int				_nMyPos		= 0;

	public CTURN() { }

	public void Turn_Init(CPIECE.CO_TEAM enMyTeam, int nMyPos)
	{
		_enMy_Team = enMyTeam;
		_nMyPos = nMyPos;
		_enTurn = CPIECE.CO_TEAM.TEAM_NOTHING;
	}

	public void Set_Turn(CPIECE.CO_TEAM enTurn) { _enTurn = enTurn; }

	// no side to move, as after a result
	public void TurnClear() { _enTurn = CPIECE.CO_TEAM.TEAM_NOTHING; }

	public void Clear() { Turn_Init(CPIECE.CO_TEAM.TEAM_NOTHING, 0); }
}
