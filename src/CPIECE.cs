/*
 * Holds one chess piece's kind, board cell, selection flag, life state and UI sprite, and drives
 * its animations and sounds. Piece_Init must run first: it picks and loads the sprite for the
 * piece kind, places it on the board and sets its collider, and later calls such as Piece_Move,
 * Piece_Eat, Piece_Reset and Set_Start_Piacement act on that sprite. Board cells become screen
 * points only through Get_BoardPos, so moves and resets share the same grid. Move, eat and
 * placement animations are handed to GameMain._g_AniMgr, which runs them.
 */
using UnityEngine;

public class CPIECE
{
	public enum CO_TEAM
	{
		TEAM_NOTHING		= 0,
		TEAM_WHITE			,
		TEAM_BLACK
	} ;

	/// <summary>
	/// Black kinds come first, then PS_BOUNDARY, then the white kinds in the same order, so "&lt;
	/// PS_BOUNDARY" means black. Code that compares ranges, such as "&lt; PS_BL_ROOK1" for pawns or
	/// ROOK_P1..QUEEN_P8 for promoted pieces, depends on this order, so new members must not be
	/// inserted inside these runs.
	/// </summary>
	public enum PIECES
	{
		PS_NOTHING,
		PS_BL_PAWN1,
		PS_BL_PAWN2,
		PS_BL_PAWN3,
		PS_BL_PAWN4,
		PS_BL_PAWN5,
		PS_BL_PAWN6,
		PS_BL_PAWN7,
		PS_BL_PAWN8,
		PS_BL_ROOK1,
		PS_BL_ROOK2,
		PS_BL_BISHOP1,
		PS_BL_BISHOP2,
		PS_BL_KNIGHT1,
		PS_BL_KNIGHT2,
		PS_BL_QUEEN,
		PS_BL_KING,
		PS_BL_ROOK_P1, PS_BL_ROOK_P2, PS_BL_ROOK_P3, PS_BL_ROOK_P4, PS_BL_ROOK_P5, PS_BL_ROOK_P6, PS_BL_ROOK_P7, PS_BL_ROOK_P8,
		PS_BL_BISHOP_P1, PS_BL_BISHOP_P2, PS_BL_BISHOP_P3, PS_BL_BISHOP_P4, PS_BL_BISHOP_P5, PS_BL_BISHOP_P6, PS_BL_BISHOP_P7, PS_BL_BISHOP_P8,
		PS_BL_KNIGHT_P1, PS_BL_KNIGHT_P2, PS_BL_KNIGHT_P3, PS_BL_KNIGHT_P4, PS_BL_KNIGHT_P5, PS_BL_KNIGHT_P6, PS_BL_KNIGHT_P7, PS_BL_KNIGHT_P8,
		PS_BL_QUEEN_P1, PS_BL_QUEEN_P2, PS_BL_QUEEN_P3, PS_BL_QUEEN_P4, PS_BL_QUEEN_P5, PS_BL_QUEEN_P6, PS_BL_QUEEN_P7, PS_BL_QUEEN_P8,
		PS_BOUNDARY,
		PS_WH_PAWN1,
		PS_WH_PAWN2,
		PS_WH_PAWN3,
		PS_WH_PAWN4,
		PS_WH_PAWN5,
		PS_WH_PAWN6,
		PS_WH_PAWN7,
		PS_WH_PAWN8,
		PS_WH_ROOK1,
		PS_WH_ROOK2,
		PS_WH_BISHOP1,
		PS_WH_BISHOP2,
		PS_WH_KNIGHT1,
		PS_WH_KNIGHT2,
		PS_WH_QUEEN,
		PS_WH_KING,
		PS_WH_ROOK_P1, PS_WH_ROOK_P2, PS_WH_ROOK_P3, PS_WH_ROOK_P4, PS_WH_ROOK_P5, PS_WH_ROOK_P6, PS_WH_ROOK_P7, PS_WH_ROOK_P8,
		PS_WH_BISHOP_P1, PS_WH_BISHOP_P2, PS_WH_BISHOP_P3, PS_WH_BISHOP_P4, PS_WH_BISHOP_P5, PS_WH_BISHOP_P6, PS_WH_BISHOP_P7, PS_WH_BISHOP_P8,
		PS_WH_KNIGHT_P1, PS_WH_KNIGHT_P2, PS_WH_KNIGHT_P3, PS_WH_KNIGHT_P4, PS_WH_KNIGHT_P5, PS_WH_KNIGHT_P6, PS_WH_KNIGHT_P7, PS_WH_KNIGHT_P8,
		PS_WH_QUEEN_P1, PS_WH_QUEEN_P2, PS_WH_QUEEN_P3, PS_WH_QUEEN_P4, PS_WH_QUEEN_P5, PS_WH_QUEEN_P6, PS_WH_QUEEN_P7, PS_WH_QUEEN_P8,
	};
	
	public enum PIECE_STATE
	{
		STATE_ALIVE,
		STATE_MOVING,
		STATE_DYING,
		STATE_DEAD
	} ;

	/// <summary>
	/// Board cell as column in x and row in y, not a screen point; it is converted with
	/// Get_BoardPos.
	/// </summary>
	private Point		_ptMyPos;
	private PIECES		_PieceType;
	private bool		_bSelected;
	private PIECE_STATE	_State;
	private UISprite	_sprPiece;

	/// <summary>
	/// The last sprite Piece_Init created, kept so that a later Piece_Init, as in Promotion, can
	/// delete it when a new sprite replaces it.
	/// </summary>
	private UISprite	_sprOldPiece;

	public CPIECE()
	{
	}

	/// <summary>
	/// Returns false for PS_NOTHING, or when no branch matches, and then loads no sprite.
	/// _PieceType and _State are already overwritten before the sprite branches run, so a false
	/// result after that point still changes them.
	/// </summary>
	public bool Piece_Init(int nCol, int nRow, PIECES piece, bool bMyTeam)
	{
		if( piece == PIECES.PS_NOTHING )
			return false;

		_PieceType	= piece;
		_bSelected	= false;
		_State		= PIECE_STATE.STATE_ALIVE;

		// 56 by 82 is also the size onSelect restores when a piece is deselected.
		Point pt		= new Point();
		pt.x = 56f;
		pt.y = 82f;
		// Promoted kinds are tested first, because their values lie above the KING entries and
		// would otherwise not fall in any branch of the plain-kind tests below.
		if(((_PieceType >= PIECES.PS_BL_ROOK_P1) && (_PieceType <= PIECES.PS_BL_QUEEN_P8))
			||((_PieceType >= PIECES.PS_WH_ROOK_P1) && (_PieceType <= PIECES.PS_WH_QUEEN_P8)))
		{
			if(_PieceType < PIECES.PS_BOUNDARY)	// 검은색
			{
				if(((_PieceType >= PIECES.PS_BL_ROOK_P1) && (_PieceType <= PIECES.PS_BL_ROOK_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_ROOK",	"PIECE_BLACK_ROOK0",	10, false);
				else if(((_PieceType >= PIECES.PS_BL_BISHOP_P1) && (_PieceType <= PIECES.PS_BL_BISHOP_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_BISHOP",	"PIECE_BLACK_BISHOP0",	10, false);
				else if(((_PieceType >= PIECES.PS_BL_KNIGHT_P1) && (_PieceType <= PIECES.PS_BL_KNIGHT_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_KNIGHT",	"PIECE_BLACK_KNIGHT0",	10, false);
				else if(((_PieceType >= PIECES.PS_BL_QUEEN_P1) && (_PieceType <= PIECES.PS_BL_QUEEN_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_QUEEN",	"PIECE_BLACK_QUEEN0",	10, false);
				else
					return false;
			}
			else
			{
				if(((_PieceType >= PIECES.PS_WH_ROOK_P1) && (_PieceType <= PIECES.PS_WH_ROOK_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_ROOK",	"PIECE_WHITE_ROOK0",	10, false);
				else if(((_PieceType >= PIECES.PS_WH_BISHOP_P1) && (_PieceType <= PIECES.PS_WH_BISHOP_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_BISHOP",	"PIECE_WHITE_BISHOP0",	10, false);
				else if(((_PieceType >= PIECES.PS_WH_KNIGHT_P1) && (_PieceType <= PIECES.PS_WH_KNIGHT_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_KNIGHT",	"PIECE_WHITE_KNIGHT0",	10, false);
				else if(((_PieceType >= PIECES.PS_WH_QUEEN_P1) && (_PieceType <= PIECES.PS_WH_QUEEN_P8)))
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_QUEEN",	"PIECE_WHITE_QUEEN0",	10, false);
				else
					return false;
			}
		}
		else
		{
			if(_PieceType < PIECES.PS_BOUNDARY)	// 검은색
			{
				// PS_NOTHING was rejected above, so every black value below PS_BL_ROOK1 is one of
				// the eight pawns.
				if(_PieceType < PIECES.PS_BL_ROOK1)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_PAWN",	"PIECE_BLACK_PAWN0",	10, false);
				else if(_PieceType == PIECES.PS_BL_ROOK1 || _PieceType == PIECES.PS_BL_ROOK2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_ROOK",	"PIECE_BLACK_ROOK0",	10, false);
				else if(_PieceType == PIECES.PS_BL_BISHOP1 || _PieceType == PIECES.PS_BL_BISHOP2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_BISHOP",	"PIECE_BLACK_BISHOP0",	10, false);
				else if(_PieceType == PIECES.PS_BL_KNIGHT1 || _PieceType == PIECES.PS_BL_KNIGHT2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_KNIGHT",	"PIECE_BLACK_KNIGHT0",	10, false);
				else if(_PieceType == PIECES.PS_BL_QUEEN)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_QUEEN",	"PIECE_BLACK_QUEEN0",	10, false);
				else if(_PieceType == PIECES.PS_BL_KING)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_BLACK_KING",	"PIECE_BLACK_KING0",	10, false);
				else
					return false;
			}
			else
			{
				if(_PieceType < PIECES.PS_WH_ROOK1)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_PAWN",	"PIECE_WHITE_PAWN0",	10, false);
				else if(_PieceType == PIECES.PS_WH_ROOK1 || _PieceType == PIECES.PS_WH_ROOK2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_ROOK",	"PIECE_WHITE_ROOK0",	10, false);
				else if(_PieceType == PIECES.PS_WH_BISHOP1 || _PieceType == PIECES.PS_WH_BISHOP2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_BISHOP",	"PIECE_WHITE_BISHOP0",	10, false);
				else if(_PieceType == PIECES.PS_WH_KNIGHT1 || _PieceType == PIECES.PS_WH_KNIGHT2)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_KNIGHT",	"PIECE_WHITE_KNIGHT0",	10, false);
				else if(_PieceType == PIECES.PS_WH_QUEEN)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_QUEEN",	"PIECE_WHITE_QUEEN0",	10, false);
				else if(_PieceType == PIECES.PS_WH_KING)
					_sprPiece	= FUNCTION.Load_Piece(pt, 2, "PIECE_WHITE_KING",	"PIECE_WHITE_KING0",	10, false);
				else
					return false;
			}
		}

		// Only the player's own pieces get an active collider.
		if(bMyTeam)
			FUNCTION.Set_SprCollider(_sprPiece, true);
		else
			FUNCTION.Set_SprCollider(_sprPiece, false);
		
		_ptMyPos	= new Point(nCol, nRow);

		// The frame shown comes from the player's stored setting in gPTBuffer, not from the piece
		// kind.
		FUNCTION.Set_SprFrame(_sprPiece, gPTBuffer.stMyInfo.nPieceType);
		FUNCTION.Set_SprPos(_sprPiece, this.Get_BoardPos((float)nCol, (float)nRow));

		// The new sprite is created before the old one is deleted, and the new one becomes the
		// "old" one for the next call.
		if (this._sprOldPiece != null)
			FUNCTION.Del_spr(_sprOldPiece);

		_sprOldPiece = _sprPiece;

		return true;
	}

	/// <summary>
	/// The start point is read from _ptMyPos before it is overwritten with the target cell, so the
	/// 0.3 second slide runs from the old cell to the new one. The state is left at STATE_MOVING;
	/// nothing in this class sets it back.
	/// </summary>
	public bool Piece_Move(int nCol, int nRow)
	{
		AniLineMove ani = new AniLineMove();			
		Point start		= new Point();
		Point end		= new Point();

		Point pt		= this.Get_BoardPos((float)nCol, (float)nRow);

		start			= this.Get_BoardPos(_ptMyPos);
		end				= pt;

		ani.Setting(_sprPiece, start, end, 0.3f, true);
		ani.Start();
		GameMain._g_AniMgr.AddAni(_sprPiece, ani);

		_State			= PIECE_STATE.STATE_MOVING;
		_ptMyPos.x = nCol;
		_ptMyPos.y = nRow;

		SOUND.Instance.play(SOUNDIDX.NS_PIECE_MOVE, 0.3f, false);

		return true;
	}

	/// <summary>
	/// Moves like Piece_Move and also runs two scale steps on the same sprite: grow to twice the
	/// original size over 0.15 s, then shrink back starting at 0.15 s. With an original size of 56
	/// by 82, the sprite reaches 112 by 164 and then returns to 56 by 82.
	/// </summary>
	public bool Piece_Eat(int nCol, int nRow)
	{
		AniLineMove ani = new AniLineMove();			
		Point start		= new Point();
		Point end		= new Point();

		Point pt		= this.Get_BoardPos((float)nCol, (float)nRow);

		start			= this.Get_BoardPos(_ptMyPos);
		end				= pt;

		ani.Setting(_sprPiece, start, end, 0.3f, true);
		ani.Start();
		GameMain._g_AniMgr.AddAni(_sprPiece, ani);

		Point p1 = FUNCTION.Get_SprOriSize(this._sprPiece);
		AniScale aniScale = new AniScale();
		aniScale.Setting(this._sprPiece, p1.x, p1.y, p1.x * 2, p1.y * 2, 0.15f, (int)p1.x, (int)p1.y, false);
		aniScale.start(0f);

		AniScale aniScaleR = new AniScale();
		aniScaleR.Setting(this._sprPiece, p1.x * 2, p1.y * 2, p1.x, p1.y, 0.15f, (int)p1.x, (int)p1.y, false);
		aniScaleR.start(0.15f);

		GameMain._g_AniMgr.AddAni(this._sprPiece, aniScale, aniScaleR);

		_State			= PIECE_STATE.STATE_MOVING;
		_ptMyPos.x = nCol;
		_ptMyPos.y = nRow;

		SOUND.Instance.play(SOUNDIDX.NS_PIECE_MOVE, 0.3f, false);

		return true;
	}

	/// <summary>
	/// Only marks the piece as STATE_DYING and plays the eat sound; the sprite stays visible until
	/// Dead is called.
	/// </summary>
	public bool Piece_Eaten(bool bHistory)
	{
		_State	= PIECE_STATE.STATE_DYING;

		SOUND.Instance.play(SOUNDIDX.NS_PIECE_EAT, 0.3f, false);

		return true;
	}

	/// <summary>
	/// Puts the piece back at a cell with its sprite shown and at its original size. The collider
	/// is only switched on for the player's own pieces and is not switched off otherwise.
	/// </summary>
	public bool Piece_Reset(int nCol, int nRow, bool bMyTeam)
	{
		_bSelected = false;
		_State	= PIECE_STATE.STATE_ALIVE;

		_ptMyPos.x	= nCol;
		_ptMyPos.y	= nRow;

		FUNCTION.Set_SprPos(_sprPiece, new Point(Get_BoardPos(_ptMyPos.x, _ptMyPos.y).x, Get_BoardPos(_ptMyPos.x, _ptMyPos.y).y));

		_sprPiece.enabled	= true;

		if(bMyTeam)
			FUNCTION.Set_SprCollider(_sprPiece, true);

		FUNCTION.Set_SprSize(_sprPiece, FUNCTION.Get_SprOriSize(_sprPiece));

		return true;
	}

	/// <summary>
	/// Piece_Init reloads the sprite for the new kind at the given cell. The type is assigned again
	/// afterwards so it holds even when Piece_Init returns early for PS_NOTHING.
	/// </summary>
	public void Promotion(int nKind, bool bMyTeam, int posX, int posY)
	{
		this.Piece_Init(posX, posY, (PIECES)nKind, bMyTeam);

		_PieceType	= (PIECES)nKind;
	}

	/// <summary>
	/// The selected size is 10 units wider and taller than the normal 56 by 82.
	/// </summary>
	public void onSelect(bool bOn)
	{
		if (bOn)
		{
			FUNCTION.Set_SprSize(_sprPiece, new Point(66f, 92f));
		}
		else
		{
			FUNCTION.Set_SprSize(_sprPiece, new Point(56f, 82f));
		}
		_bSelected			= bOn;
	}

	/// <summary>
	/// Unlike Piece_Eaten, this hides the sprite and disables its collider.
	/// </summary>
	public void Dead()
	{
		_State				= PIECE_STATE.STATE_DEAD;
		FUNCTION.Set_SprCollider(_sprPiece, false);
		_sprPiece.enabled	= false;
	}

	/// <summary>
	/// The target point is read before the sprite is moved, so the animations end where the piece
	/// was placed by Piece_Init.
	/// </summary>
	public void Set_Start_Piacement(float fDeley, bool bMyTeam)
	{
		Point end = FUNCTION.Get_SprPos(_sprPiece);
		TweenAlpha tweenAlpha = _sprPiece.gameObject.GetComponent<TweenAlpha>();

		// Pawns of either color: black values below PS_BL_ROOK1, or white values between
		// PS_BOUNDARY and PS_WH_ROOK1.
		if (_PieceType < PIECES.PS_BL_ROOK1
			|| _PieceType > PIECES.PS_BOUNDARY && _PieceType < PIECES.PS_WH_ROOK1)
		{
			AniLineMove ani = new AniLineMove();
			AniAlpha aniAlpha = new AniAlpha();

			// The player's pawns are first moved to y 600 and the opponent's to y -100; all other
			// settings match.
			if (bMyTeam)
			{
				Point start = FUNCTION.Get_SprPos(_sprPiece);
				Point start2 = new Point(start.x, 600f);
				FUNCTION.Set_SprPos(_sprPiece, start2);

				ani.Setting(_sprPiece, start, end, 0.5f, false);
				aniAlpha.Setting(_sprPiece, 0, 255, 0.5f, 255, 255, 255);

				tweenAlpha.from = 0.196078435f;
				tweenAlpha.to = 1f;
				tweenAlpha.duration = 0.5f;
				tweenAlpha.delay = fDeley;
				tweenAlpha.enabled = true;

				ani.Start(fDeley);
				aniAlpha.Start(fDeley);
				GameMain._g_AniMgr.AddAni(_sprPiece, ani);
			}
			else
			{
				Point start = FUNCTION.Get_SprPos(_sprPiece);
				Point start2= new Point(start.x, -100f);
				FUNCTION.Set_SprPos(_sprPiece, start2);

				ani.Setting(_sprPiece, start, end, 0.5f, false);
				aniAlpha.Setting(_sprPiece, 0, 255, 0.5f, 255, 255, 255);

				tweenAlpha.from = 0.196078435f;
				tweenAlpha.to = 1f;
				tweenAlpha.duration = 0.5f;
				tweenAlpha.delay = fDeley;
				tweenAlpha.enabled = true;

				ani.Start(fDeley);
				aniAlpha.Start(fDeley);
				GameMain._g_AniMgr.AddAni(_sprPiece, ani);
			}
		}
		else
		{
			// Non-pawn pieces are not moved off the board first; they get a line animation on
			// their current position and the same alpha tween as the pawns.
			AniLineMove ani = new AniLineMove();
			Point start = FUNCTION.Get_SprPos(_sprPiece);
			Point start2 = new Point(start.x, start.y);

			ani.Setting(_sprPiece, start, end, 0.5f, false);

			ani.Start(fDeley);

			tweenAlpha.from = 0.196078435f;
			tweenAlpha.to = 1f;
			tweenAlpha.duration = 0.5f;
			tweenAlpha.delay = fDeley;
			tweenAlpha.enabled = true;

			GameMain._g_AniMgr.AddAni(_sprPiece, ani);
		}
	}

	/// <summary>
	/// Deletes the sprites only when both references are set, so it does nothing before Piece_Init
	/// has loaded a sprite.
	/// </summary>
	public void DestoryObject()
	{
		if (_sprPiece != null && _sprOldPiece != null)
		{
			FUNCTION.Del_spr(_sprPiece); 
			FUNCTION.Del_spr(_sprOldPiece);
		}
	}

	//-----------------------------------------------------SET FUNCTION
	public void Set_State(PIECE_STATE piece)  { _State	= piece; }
	/// <summary>
	/// Changes only the stored cell; the sprite is not moved.
	/// </summary>
	public void Set_Pos(int nCol, int nRow)  {
		Point pos = new Point(nCol, nRow);
		_ptMyPos = pos;
	}

	//-----------------------------------------------------GET FUNCTION
	public Point		Get_MyPos()		{ return _ptMyPos; }
	public PIECE_STATE	Get_State()		{ return _State; }
	public UISprite		Get_Sprite()	{ return _sprPiece; }
	public PIECES		Get_Type()		{ return _PieceType; }

	/// <summary>
	/// Maps a cell to a screen point with a 77-unit pitch plus fixed offsets of 21 in x and 2 in y.
	/// For example, column 3 and row 5 give x = 21 + 231 = 252 and y = 2 + 385 = 387.
	/// </summary>
	public Point Get_BoardPos(float nCol, float nRow)
	{
		Point resultPos = new Point();

		resultPos.x = 9 + 12 + 77f * nCol;
		resultPos.y = 2 + 77f * nRow;

		return resultPos;
	}

	/// <summary>
	/// Takes a Point holding a column and row, as in _ptMyPos, not a screen point.
	/// </summary>
	public Point Get_BoardPos(Point pos)
	{
		return Get_BoardPos(pos.x, pos.y);
	}
}
