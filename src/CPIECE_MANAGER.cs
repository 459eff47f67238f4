using System.Collections.Generic;

/// <summary>
/// The pieces on CBOARD in screen orientation: making and clearing them, selection, moves,
/// captures and castling as the server reported them, take-backs, and which ones can be clicked.
/// </summary>
public class CPIECE_MANAGER
{
	private List<CPIECE>		_ListPiece;
	private CPIECE.CO_TEAM		_enMy_Team;
	private CPIECE.CO_TEAM		_enEaten_Team;
	private bool				_bMyTurn;
	private CPIECE				_pSelected;
	private Point				_ptSelected_Pos;
	private UISprite			_sprMoved;
	// captured pieces per team (CO_TEAM index)
	private int[]				_anEatenCnt = new int[3];

	public CPIECE_MANAGER()
	{
		this._ListPiece = new List<CPIECE>();
		this._ptSelected_Pos = new Point(-1, -1);
	}

	public void Init()
	{
		Pieces_Clear();
		_enMy_Team = CPIECE.CO_TEAM.TEAM_NOTHING;
		_enEaten_Team = CPIECE.CO_TEAM.TEAM_NOTHING;
		_bMyTurn = false;
		PieceCntClear();
	}

	public void Pieces_Clear()
	{
		SelectClear();
		Chk_MovedPiece(false, -1, -1);
		for (int i = 0; i < _ListPiece.Count; i++)
			_ListPiece[i].DestoryObject();
		_ListPiece.Clear();
	}

	/// <summary>
	/// Once a piece's move animation is over it is alive again; captured pieces disappear when no
	/// piece is moving any more.
	/// </summary>
	public void Process()
	{
		bool bMoving = false;
		for (int i = 0; i < _ListPiece.Count; i++)
		{
			CPIECE pPiece = _ListPiece[i];
			if (pPiece.Get_State() != CPIECE.PIECE_STATE.STATE_MOVING) continue;
			if (GameMain._g_AniMgr.IsPlaying(pPiece.Get_Sprite()))
				bMoving = true;
			else
				pPiece.Set_State(CPIECE.PIECE_STATE.STATE_ALIVE);
		}
		if (bMoving) return;

		for (int i = 0; i < _ListPiece.Count; i++)
		{
			if (_ListPiece[i].Get_State() == CPIECE.PIECE_STATE.STATE_DYING)
				_ListPiece[i].Dead();
		}
	}

	public bool MakePiece(int nCol, int nRow, CPIECE.PIECES enKind)
	{
		CPIECE pPiece = new CPIECE();
		if (pPiece.Piece_Init(nCol, nRow, enKind, isMyTeam(enKind)) == false)
			return false;

		_ListPiece.Add(pPiece);
		return true;
	}

	// piece skin, frame n of every piece sprite
	public void SetPieceType(int nType)
	{
		for (int i = 0; i < _ListPiece.Count; i++)
			FUNCTION.Set_SprFrame(_ListPiece[i].Get_Sprite(), nType);
	}

	/// <summary>
	/// Remembers the square of the living piece drawn by sprFind. A miss keeps the last selection,
	/// as a click on a move point is tested here first.
	/// </summary>
	public bool Find_Image(UISprite sprFind)
	{
		for (int i = 0; i < _ListPiece.Count; i++)
		{
			if (_isAlive(_ListPiece[i]) && _ListPiece[i].Get_Sprite() == sprFind)
			{
				_ptSelected_Pos = _ListPiece[i].Get_MyPos();
				return true;
			}
		}
		return false;
	}

	public Point Get_SelectedPos() { return _ptSelected_Pos; }

	public CPIECE Find_Piece(int nCol, int nRow)
	{
		for (int i = 0; i < _ListPiece.Count; i++)
		{
			CPIECE pPiece = _ListPiece[i];
			if (_isAlive(pPiece) && (int)pPiece.Get_MyPos().x == nCol && (int)pPiece.Get_MyPos().y == nRow)
				return pPiece;
		}
		return null;
	}

	// enlarges the piece on (nCol, nRow); false only drops the old selection
	public void Chk_SelectPiece(bool bOn, int nCol, int nRow)
	{
		if (_pSelected != null)
		{
			_pSelected.onSelect(false);
			_pSelected = null;
		}
		if (bOn == false) return;

		_pSelected = Find_Piece(nCol, nRow);
		if (_pSelected == null) return;

		_pSelected.onSelect(true);
		_ptSelected_Pos = new Point(nCol, nRow);
	}

	public void SelectClear()
	{
		Chk_SelectPiece(false, -1, -1);
		_ptSelected_Pos = new Point(-1, -1);
	}

	// mark on the square the last move went to
	public void Chk_MovedPiece(bool bOn, int nCol, int nRow)
	{
		FUNCTION.Del_spr(_sprMoved);
		_sprMoved = null;
		if (bOn == false || _isBoard(nCol, nRow) == false) return;

		_sprMoved = FUNCTION.Load_Image(new Point(76f, 76f), (int)TYPE_SPRITE.TP_OBJECT, "S_Move_Point", "S_Move_Point", 4, false);
		Point pos = FUNCTION.Get_BoardPos(nCol, nRow);
		FUNCTION.Set_SprPos(_sprMoved, new Point(pos.x - 9, pos.y + 10));
	}

	// start of a game: the pieces come in one after another
	public void Set_Placement()
	{
		for (int i = 0; i < _ListPiece.Count; i++)
			_ListPiece[i].Set_Start_Piacement(0.05f * i, isMyTeam(_ListPiece[i].Get_Type()));
	}

	/// <summary>
	/// Lower rows are drawn over higher ones (pieces are taller than a square); the piece on
	/// (nCol, nRow), if any, is drawn over all.
	/// </summary>
	public void SetPieceLayer(bool bOn, int nCol, int nRow)
	{
		for (int i = 0; i < _ListPiece.Count; i++)
		{
			CPIECE pPiece = _ListPiece[i];
			if (_isAlive(pPiece) == false) continue;

			int nDepth = bOn ? 10 + (int)pPiece.Get_MyPos().y : 10;
			if ((int)pPiece.Get_MyPos().x == nCol && (int)pPiece.Get_MyPos().y == nRow) nDepth = 30;
			pPiece.Get_Sprite().depth = nDepth;
		}
	}

	// nobody can pick a piece (spectator, history replay)
	public void SetWatcher()
	{
		for (int i = 0; i < _ListPiece.Count; i++)
			if (_isAlive(_ListPiece[i])) FUNCTION.Set_SprCollider(_ListPiece[i].Get_Sprite(), false);
	}

	public void SetMyTurn(bool bMyTurn)
	{
		_bMyTurn = bMyTurn;
		for (int i = 0; i < _ListPiece.Count; i++)
		{
			CPIECE pPiece = _ListPiece[i];
			if (_isAlive(pPiece) && isMyTeam(pPiece.Get_Type()))
				FUNCTION.Set_SprCollider(pPiece.Get_Sprite(), _bMyTurn);
		}
	}

	/// <summary>
	/// Applies one move of the history: capture (on the captured square, else the target),
	/// the move, the castling rook and a promotion it carries. bHistory places the pieces at once
	/// (replay, spectator catch-up) instead of animating them.
	/// </summary>
	public bool Move_Piece(stHistory pHis, bool bHistory)
	{
		CPIECE pMover = Find_Piece(pHis.nFrom_Col, pHis.nFrom_Row);
		if (pMover == null) return false;

		bool bEat = false;
		if (pHis.enEaten_Kind != CPIECE.PIECES.PS_NOTHING)
		{
			CPIECE pEaten = _isBoard(pHis.nEaten_Col, pHis.nEaten_Row) ? Find_Piece(pHis.nEaten_Col, pHis.nEaten_Row) : null;
			if (pEaten == null || pEaten == pMover) pEaten = Find_Piece(pHis.nTo_Col, pHis.nTo_Row);
			if (pEaten != null && pEaten != pMover)
			{
				bEat = true;
				_anEatenCnt[(int)_teamOf(pEaten.Get_Type())]++;
				if (bHistory) pEaten.Dead();
				else pEaten.Piece_Eaten(false);
			}
		}

		_move(pMover, pHis.nTo_Col, pHis.nTo_Row, bHistory, bEat);

		if (_isBoard(pHis.nCastlingFrom_Col, pHis.nCastlingFrom_Row) && _isBoard(pHis.nCastlingTo_Col, pHis.nCastlingTo_Row))
		{
			CPIECE pRook = Find_Piece(pHis.nCastlingFrom_Col, pHis.nCastlingFrom_Row);
			if (pRook != null) _move(pRook, pHis.nCastlingTo_Col, pHis.nCastlingTo_Row, bHistory, false);
		}

		if (pHis.enPromotion_Kind != CPIECE.PIECES.PS_NOTHING)
			pMover.Promotion((int)pHis.enPromotion_Kind, isMyTeam(pHis.enPromotion_Kind), pHis.nTo_Col, pHis.nTo_Row);

		Chk_MovedPiece(true, pHis.nTo_Col, pHis.nTo_Row);
		return true;
	}

	/// <summary>
	/// Takes one move back: the piece returns to its square, the castling rook to its own and a
	/// captured piece comes back where it was taken.
	/// </summary>
	public bool Reset_Piece(stHistory pHis)
	{
		CPIECE pMover = Find_Piece(pHis.nTo_Col, pHis.nTo_Row);
		if (pMover == null) return false;

		if (_isBoard(pHis.nCastlingFrom_Col, pHis.nCastlingFrom_Row) && _isBoard(pHis.nCastlingTo_Col, pHis.nCastlingTo_Row))
		{
			CPIECE pRook = Find_Piece(pHis.nCastlingTo_Col, pHis.nCastlingTo_Row);
			if (pRook != null) pRook.Piece_Reset(pHis.nCastlingFrom_Col, pHis.nCastlingFrom_Row, isMyTeam(pRook.Get_Type()));
		}

		pMover.Piece_Reset(pHis.nFrom_Col, pHis.nFrom_Row, isMyTeam(pMover.Get_Type()));

		if (pHis.enEaten_Kind != CPIECE.PIECES.PS_NOTHING)
		{
			bool bPos = _isBoard(pHis.nEaten_Col, pHis.nEaten_Row);
			int nCol = bPos ? pHis.nEaten_Col : pHis.nTo_Col;
			int nRow = bPos ? pHis.nEaten_Row : pHis.nTo_Row;
			for (int i = _ListPiece.Count - 1; i >= 0; i--)
			{
				CPIECE pEaten = _ListPiece[i];
				if (_isAlive(pEaten) || pEaten.Get_Type() != pHis.enEaten_Kind) continue;
				if ((int)pEaten.Get_MyPos().x != nCol || (int)pEaten.Get_MyPos().y != nRow) continue;

				pEaten.Piece_Reset(nCol, nRow, isMyTeam(pEaten.Get_Type()));
				_anEatenCnt[(int)_teamOf(pEaten.Get_Type())]--;
				break;
			}
		}
		return true;
	}

	public bool isMyTeam(CPIECE.PIECES enKind)
	{
		return enKind != CPIECE.PIECES.PS_NOTHING && _teamOf(enKind) == _enMy_Team;
	}

	// a short pulse on the promoted piece
	public void PromotionAni(CPIECE pPiece)
	{
		UISprite spr = pPiece.Get_Sprite();
		Point size = FUNCTION.Get_SprOriSize(spr);

		AniScale aniUp = new AniScale();
		aniUp.Setting(spr, size.x, size.y, size.x * 1.5f, size.y * 1.5f, 0.2f, 0, 0, false);
		aniUp.start(0f);

		AniScale aniDown = new AniScale();
		aniDown.Setting(spr, size.x * 1.5f, size.y * 1.5f, size.x, size.y, 0.2f, (int)size.x, (int)size.y, false);
		aniDown.start(0.2f);

		GameMain._g_AniMgr.AddAni(spr, aniUp, aniDown);
	}

	public void SetTeam(CPIECE.CO_TEAM enTeam) { _enMy_Team = enTeam; }

	public void Set_EatenPiece_Team(CPIECE.CO_TEAM enTeam) { _enEaten_Team = enTeam; }

	public void PieceCntClear()
	{
		for (int i = 0; i < _anEatenCnt.Length; i++)
			_anEatenCnt[i] = 0;
	}

	//------------------------------------------------------------ private
	private void _move(CPIECE pPiece, int nCol, int nRow, bool bAtOnce, bool bEat)
	{
		if (bAtOnce)
		{
			pPiece.Set_Pos(nCol, nRow);
			FUNCTION.Set_SprPos(pPiece.Get_Sprite(), pPiece.Get_BoardPos((float)nCol, (float)nRow));
		}
		else if (bEat)
			pPiece.Piece_Eat(nCol, nRow);
		else
			pPiece.Piece_Move(nCol, nRow);
	}

	private bool _isAlive(CPIECE pPiece)
	{
		return pPiece.Get_State() != CPIECE.PIECE_STATE.STATE_DEAD && pPiece.Get_State() != CPIECE.PIECE_STATE.STATE_DYING;
	}

	private bool _isBoard(int nCol, int nRow)
	{
		return nCol >= 0 && nCol < 8 && nRow >= 0 && nRow < 8;
	}

	// black kinds lie below PS_BOUNDARY, white above
	private CPIECE.CO_TEAM _teamOf(CPIECE.PIECES enKind)
	{
		return enKind < CPIECE.PIECES.PS_BOUNDARY ? CPIECE.CO_TEAM.TEAM_BLACK : CPIECE.CO_TEAM.TEAM_WHITE;
	}
}
