using UnityEngine;

/// <summary>
/// 스택 기록
/// </summary>
public class stHistory
{
	public int nFrom_Col; // 기존 x 위치 [TBSTACK]
	public int nFrom_Row; // 기존 y 위치 [TBSTACK]

	public int nTo_Col; // 새로운 x 위치  [TBSTACK]
	public int nTo_Row; // 새로운 y 위치 [TBSTACK]
	
	public int nEaten_Col; // 먹은 말의 원래 x 위치 (먹혀서 x 위치 저장) [TBSTACK]
	public int nEaten_Row; // 먹은 말의 원래 y 위치 (먹혀서 y 위치 저장) [TBSTACK]

	public int nCastlingTo_Col; // 캐슬링으로 이동한 수 x [TBSTACK]
	public int nCastlingTo_Row; // 캐슬링으로 이동한 수 y [TBSTACK]

	public int nCastlingFrom_Col; // 캐슬링으로 이동한 말의 원래 x [TBSTACK]
	public int nCastlingFrom_Row; // 캐슬링으로 이동한 말의 원래 y [TBSTACK]

	public CPIECE.PIECES enPromotion_Kind; // 프로모션으로 인해 기물이 변경된 종류 [TBSTACK]
	public CPIECE.CO_TEAM enPromotion_Team; // 프로모션으로 인해 기물이 변경된 팀 [TBSTACK]

	public int nCheck;

	public CPIECE.PIECES	enEat_Kind;
	public CPIECE.CO_TEAM	enEat_Team;
	public CPIECE.PIECES	enEaten_Kind;
	public CPIECE.CO_TEAM	enEaten_Team;

	public stHistory()
	{
		// A new record starts in the same empty state as one reused after Clear.
		Clear();
	}

	public void Clear()
	{
		// Every coordinate is set to -1 to mark that no square is recorded, so an empty record can
		// be told apart from a real move.
		nFrom_Col = -1;
		nFrom_Row = -1;

		nTo_Col = -1;
		nTo_Row = -1;
		
		nEaten_Col = -1;
		nEaten_Row = -1;

		nCastlingTo_Col = -1;
		nCastlingTo_Row = -1;

		nCastlingFrom_Col = -1;
		nCastlingFrom_Row = -1;

		nCheck = 0;

		enEat_Kind = CPIECE.PIECES.PS_NOTHING;
		enEat_Team = CPIECE.CO_TEAM.TEAM_NOTHING;
		enEaten_Kind = CPIECE.PIECES.PS_NOTHING;
		enEaten_Team = CPIECE.CO_TEAM.TEAM_NOTHING;
	}
}
