/*
 * Keeps the client-side state of a networked chess match. It holds an 8x8 table of piece kinds in
 * the local player's view, the seated players and watchers, the match options and a move history,
 * and drives the piece, move-point and history managers from them. Server packets enter through
 * Start and the Set_ methods, which convert server coordinates with Get_SyncPoint_Server, update
 * _enTable and the managers, and advance _Board_Step. User taps enter through Select_Proc, which
 * sends requests back in server coordinates, and Board_Proc is the per-frame tick. Init must run
 * first because it fetches the scene sprites and labels the other methods touch.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBOARD
{
    /// <summary>
    /// Steps of the board's play cycle; isHelp compares them with &gt;, so the declared order
    /// matters.
    /// </summary>
    public enum BOARD_STEP {
        PLAY_STOP = 0
       ,PLAY_START_WAIT					// 시작 기러리기
       ,PLAY_TURN_WAIT					// 차례 기러리기
       ,PLAY_REG								// 말두기
       ,PLAY_REG_WAIT						// 말 두기 기다리기
       ,PLAY_MOVE_WAIT					// 말 두기 기다리기
       ,PLAY_RESULT_WAIT					// 결과 기다리기
       ,PLAY_RESULT						// 결과
       ,PLAY_REPONSE_WAIT				// 서버 응답 기다리기
	};
    
    // -------- [member] --------
    private BOARD_STEP _Board_Step = BOARD_STEP.PLAY_STOP;
    /// <summary>
    /// Step to return to when Rec_Response ends a PLAY_REPONSE_WAIT; Step_Response_Wait saves it.
    /// </summary>
    private BOARD_STEP _Prev_Step = BOARD_STEP.PLAY_STOP;

    /// <summary>
    /// Piece kinds indexed [row, col] in this client's view, which Get_SyncPoint_Server mirrors for
    /// the black side; GetPieces and GetTeam take (col, row) and swap the order when indexing.
    /// </summary>
    private CPIECE.PIECES[,] _enTable = new CPIECE.PIECES[8, 8];
    /// <summary>
    /// Layout as last loaded by Set_Table; Set_HistoryTable copies it back so a history replay
    /// starts from it.
    /// </summary>
    private CPIECE.PIECES[,] _enTable_Tmp = new CPIECE.PIECES[8, 8];

    // 서버로 부터 받은 유저 리스으
    private List<CPLAYER> _ListPlayer = new List<CPLAYER>();
    // 나간 유저들 리스트
    private List<CPLAYER> _ListOutPlayer = new List<CPLAYER>();

    /// <summary>
    /// ID-keyed lookup over the active players, used by the string overload of _find_Player;
    /// _add_Player and _del_Player keep it in step with _ListPlayer.
    /// </summary>
    private Dictionary<string, CPLAYER> _mpPlayer = new Dictionary<string, CPLAYER>();                  // 유저 리스트
    
    // 나의 플레이어 객체 포인터
    private CPLAYER _MyPlayerInfo = new CPLAYER();

    // 말 객체 매니져
    private CPIECE_MANAGER _Pieces_Mgr = new CPIECE_MANAGER();

    // 움직일 수 있는 포인트 객체 매니져
    private CMOVEPOINT_MANAGER _MovePoint_Mgr = new CMOVEPOINT_MANAGER();

    // 히스토리 기록 객체 매니져
    private CHISTORY_MANAGER _History_Mgr = new CHISTORY_MANAGER();

    private CTURN _Turn = new CTURN();

    // 매치 옵션
    private stMATCHOPTION _stMatchOption = new stMATCHOPTION();

    /// <summary>
    /// Team whose view the board shows: my own team when seated, the host's team when watching, as
    /// set by Set_Match and reset_userpos.
    /// </summary>
    private CPIECE.CO_TEAM _enMy_Team = CPIECE.CO_TEAM.TEAM_NOTHING;      // 내 팀 색깔
    /// <summary>
    /// Team of each seat, indexed by serial 0 or 1 and filled from the match options.
    /// </summary>
    private CPIECE.CO_TEAM[] _aTeam = new CPIECE.CO_TEAM[2];

    private UISprite _sprCheck;
    private UISprite _sprCheckMate;
    private UISprite _sprCheckEvade;


    /// <summary>
    /// Index 0 holds the column coordinate strip and index 1 the row strip, one pair per side.
    /// </summary>
    private UISprite[] _sprCoord_Black = new UISprite[2];
    private UISprite[] _sprCoord_White = new UISprite[2];

    public UISprite _sprHornL;
    public UISprite _sprHornR;

    /// <summary>
    /// Move counter labels of the horizontal and vertical side panels, always given the same text.
    /// </summary>
    private UILabel[] _lbMoveCnt = new UILabel[2];

    /// <summary>
    /// My seat serial as _getPos uses it; serials at or above MAX_USER belong to watchers.
    /// </summary>
    private int _nMySerial = 0;
    private int _nMoveCnt = 0;

    /// <summary>
    /// Set once Set_Match accepts options; until then reset_userpos does not reapply teams and
    /// clocks.
    /// </summary>
    private bool _bSetOption = false;
    /// <summary>
    /// Set by Start so Set_Table builds the board as a player rather than a watcher; Set_Table
    /// clears it again.
    /// </summary>
    private bool _bStartPlayer = false;

    /// <summary>
    /// Set by the ID form of Change_User and cleared by _del_Player, Init and Clear.
    /// </summary>
    private bool _bChange = false;

    /// <summary>
    /// Static, so every CBOARD shares one host serial; watchers take the host's team and seat order
    /// from it.
    /// </summary>
    private static int _nHostSerial = 0;

    public CBOARD() { }

    // Access Funcion
    public CPLAYER Get_MyInfo() { return (_MyPlayerInfo); }
    public CPLAYER Get_Player(int nSeial) { return (_find_Player(nSeial)); }
    public CPLAYER Get_Player_Pos(int nPos) { return (_find_Player_pos(nPos)); }
    public CPLAYER Get_Player(string pID) { return (_find_Player(pID)); }

    public List<CPLAYER> Get_PlayerList() { return (_ListPlayer); }

    /// <summary>
    /// Gives -1 while no own player is known, as after Clear.
    /// </summary>
    public int Get_MySerial() { return (_MyPlayerInfo == null ? -1 : _MyPlayerInfo.GetSerial()); }

    public BOARD_STEP Get_Step() { return (_Board_Step); }

    public CPIECE.CO_TEAM Get_MyTeam() { return (_enMy_Team); }

	/// <summary>
	/// The column comes first in the arguments but second in the table index.
	/// </summary>
	public CPIECE.PIECES GetPieces( int col, int row )
	{
		return _enTable[row, col];
	}
    public int Get_MoveCnt() { return (_nMoveCnt); }

    /// <summary>
    /// True when the match allows taking moves back, that is when nISBACK is nonzero.
    /// </summary>
    public bool Get_Return_Option() { return (_stMatchOption.nISBACK == 0 ? false : true); }

    public static int Get_HostSerial() { return (_nHostSerial); }
    public static void Set_HostSerial(int nSerial) { _nHostSerial = nSerial; }

    public void Set_Step(BOARD_STEP step) { _Board_Step = step; }
        
    // 보드판 도움말 활성여부
    public bool isHelp()
    {
        bool bEnable = true;

        // Help stays on during PLAY_STOP and PLAY_START_WAIT; from later steps on, only when the
        // match option nISHELP is nonzero.
        if(_Board_Step > BOARD_STEP.PLAY_START_WAIT && _stMatchOption.nISHELP == 0)
            bEnable = false;

        return bEnable;
    }

    //  Function
    // 초기화
    public bool Init()
    {
    //  공백 처리
        int Temp_Ser;
        // Players kept for display after leaving are dropped: their disconnect state is switched
        // off, then the list is emptied.
        for (Temp_Ser = 0; Temp_Ser < _ListOutPlayer.Count; Temp_Ser++)
        {
            _ListOutPlayer[Temp_Ser].SetDisconnectEanble(false);
        }

        _ListOutPlayer.Clear();
        
        // 2013-11-14
    // 보드 판 초기화
		for(int row = 0; row < 8; row++ )
        {        
			for(int col = 0; col < 8; col++ )
            {
				_enTable[row, col] = CPIECE.PIECES.PS_NOTHING;/* 11-01 수정 */
				_enTable_Tmp[row, col] = CPIECE.PIECES.PS_NOTHING;/* 11-01 수정 */
			}        
		}

    // 수행 체계 초기화
        _Board_Step = BOARD_STEP.PLAY_STOP;
        _Prev_Step = BOARD_STEP.PLAY_STOP;
        
    // 팀 초기화
        _enMy_Team = CPIECE.CO_TEAM.TEAM_NOTHING;

        for(int Temp = 0; Temp < 2; Temp++)
            _aTeam[Temp] = CPIECE.CO_TEAM.TEAM_NOTHING;

        _bStartPlayer = false;
        _bChange = false;
        
    // 말 객체 초기화
        _Pieces_Mgr.Init();
        
    // 턴 초기화
        _Turn.Turn_Init(CPIECE.CO_TEAM.TEAM_NOTHING, 0);

    // 체크, 체크메이트 스프라이트
        _sprCheck = GameObject.Find("OJ_BOARD_OBJECTS/Text/S_CHECK").GetComponent<UISprite>();
        // Each Find path must exist in the loaded scene, or GetComponent runs on null and throws;
        // Play_GameCheck, Board_Proc, Start and SetLanguage use these sprites later.
        _sprCheckMate = GameObject.Find("OJ_BOARD_OBJECTS/Text/S_CHECKMATE").GetComponent<UISprite>();
        _sprCheckEvade = GameObject.Find("OJ_BOARD_OBJECTS/Text/S_EVADE").GetComponent<UISprite>();

        _sprHornL = GameObject.Find("OJ_BOARD_OBJECTS/S_HORN_L").GetComponent<UISprite>();
        _sprHornR = GameObject.Find("OJ_BOARD_OBJECTS/S_HORN_R").GetComponent<UISprite>();

    // 보드판 좌표
        _sprCoord_Black[0] = GameObject.Find("OJ_BOARD_OBJECTS/S_COORD_BLACK_COL").GetComponent<UISprite>();
        _sprCoord_White[0] = GameObject.Find("OJ_BOARD_OBJECTS/S_COORD_WHITE_COL").GetComponent<UISprite>();

        _sprCoord_Black[1] = GameObject.Find("OJ_BOARD_OBJECTS/S_COORD_BLACK_ROW").GetComponent<UISprite>();
        _sprCoord_White[1] = GameObject.Find("OJ_BOARD_OBJECTS/S_COORD_WHITE_ROW").GetComponent<UISprite>();

        // Coordinate strips start hidden; SetCoord shows the pair for my side once the teams are
        // known.
        for (int Coord_Cnt = 0; Coord_Cnt < 2;Coord_Cnt++)
        {
            _sprCoord_Black[Coord_Cnt].enabled = false;
            _sprCoord_White[Coord_Cnt].enabled = false;
        }

    // 움직일 수 있는 방향 객체 초기화
        _MovePoint_Mgr.Clear();
    // 히스토리 칼럼 초기화
        _History_Mgr.Clear();
    // 턴 카운트 초기화
        _lbMoveCnt[0] = GameObject.Find("PANEL_SIDE_BOARD_HOR/lb_MoveCnt").GetComponent<UILabel>();
        _lbMoveCnt[1] = GameObject.Find("PANEL_SIDE_BOARD_VER/lb_MoveCnt").GetComponent<UILabel>();

        // Labels and their colliders start off; Draw_MoveCnt switches them on at the first
        // positive count, so the call below with 0 leaves them off.
        _lbMoveCnt[0].enabled = false;
        _lbMoveCnt[1].enabled = false;

        _lbMoveCnt[0].GetComponent<BoxCollider>().enabled = false;
        _lbMoveCnt[1].GetComponent<BoxCollider>().enabled = false;

        _nMoveCnt = 0;
        Draw_MoveCnt(_nMoveCnt);

        // Players stay in the list across Init; only their clocks are reset.
        for (int User_Cnt = 0; User_Cnt < _ListPlayer.Count; User_Cnt++)
        {
            if (_ListPlayer[User_Cnt] != null)
                _ListPlayer[User_Cnt].Time_init();
        }

        // 2015.08.25
        SetLanguage();

        return (true);
    }

    // 보드 초기화
    public void Clear()
    {   
        // Unlike Init, Clear leaves the scene sprites alone and drops every player, active or
        // departed, after clearing their objects.
        for (int row = 0; row < 8; row++)
        {            
            for (int col = 0; col < 8; col++)
            {
				_enTable[row, col] = CPIECE.PIECES.PS_NOTHING;/* 11-01 수정 */
				_enTable_Tmp[row, col] = CPIECE.PIECES.PS_NOTHING;/* 11-01 수정 */
            }
        }

    // 말 객체 초기화
        _Pieces_Mgr.Pieces_Clear();
    // 움직일 수 있는 방향 객체 초기화
        _MovePoint_Mgr.Clear();
    // 히스토리 칼럼 초기화
        _History_Mgr.Clear();
    // 턴 초기화
        _Turn.Clear();
    
    // 수행 체계 초기화
        _Board_Step = BOARD_STEP.PLAY_STOP;
        // My own player is dropped next, so Board_Proc stops and Get_MySerial gives -1 until
        // Set_PlayerJoined sees my ID again; Set_Match and Set_CurrentHost read it directly and
        // must not run before then.
        _Prev_Step = BOARD_STEP.PLAY_STOP;
    
    // 내 정보
        _MyPlayerInfo = null;
    // 팀 초기화
        _enMy_Team = CPIECE.CO_TEAM.TEAM_NOTHING;
        _aTeam[0] = CPIECE.CO_TEAM.TEAM_NOTHING;
        _aTeam[1] = CPIECE.CO_TEAM.TEAM_NOTHING;

        _bStartPlayer = false;
        _bChange = false;

    // 속해있는 player들 초기화
        for (int User_Cnt = 0; User_Cnt < _ListPlayer.Count; User_Cnt++)
        {
            _ListPlayer[User_Cnt].ObjectClear();
        }
        _ListPlayer.Clear();

        for (int User_Cnt = 0; User_Cnt < _ListOutPlayer.Count; User_Cnt++)
        {
            _ListOutPlayer[User_Cnt].ObjectClear();
        }

        _ListOutPlayer.Clear();

        _mpPlayer.Clear();
    }

    // 보드 수행
    public void Board_Proc()
    {
        // Nothing runs while my own player is unknown, as after Clear.
        if (_MyPlayerInfo == null)
        {
            return;
        }

    // 말 객체 수행
        _Pieces_Mgr.Process();

        for (int User_Cnt = 0; User_Cnt < _ListPlayer.Count; User_Cnt++)
        {
            CPLAYER pCheckPlayer = _ListPlayer[User_Cnt];
            if (pCheckPlayer != null)
                _ListPlayer[User_Cnt].process();
        }
        // Departed players are still processed so their display keeps updating until Init or Clear
        // removes them.
        for(int nCnt=0; nCnt<_ListOutPlayer.Count; nCnt++)
        {
            CPLAYER pCheckPlayer = _ListOutPlayer[nCnt];
            if(pCheckPlayer != null)
                _ListOutPlayer[nCnt].process();
        }
        
        // The horn animation started in Start is hidden once play reaches selection, waiting or
        // result.
        if (_Board_Step == BOARD_STEP.PLAY_REG || _Board_Step == BOARD_STEP.PLAY_REG_WAIT || _Board_Step == BOARD_STEP.PLAY_RESULT)
        {
            _sprHornL.enabled = false;
            _sprHornR.enabled = false;
        }
                
    }

    // 팀정보 획득
	public CPIECE.CO_TEAM GetTeam( int col, int row )
	{
		// Kinds numbered below 49 count as black and the rest as white; PS_NOTHING gives
		// TEAM_NOTHING.
		if( _enTable[row, col] == CPIECE.PIECES.PS_NOTHING ) return CPIECE.CO_TEAM.TEAM_NOTHING;

		if( (int)_enTable[row, col] < 49 )
			return CPIECE.CO_TEAM.TEAM_BLACK;
		else
			return CPIECE.CO_TEAM.TEAM_WHITE;
	}
	/// <summary>
	/// Point.x is the column and Point.y the row, truncated to int.
	/// </summary>
	public CPIECE.CO_TEAM GetTeam( Point pos )
	{
		return GetTeam((int)pos.x, (int)pos.y);
	}

    // 보드 좌표 표시
    public void SetCoord(bool bShow)
    {
        if (_enMy_Team == CPIECE.CO_TEAM.TEAM_BLACK)
        {
            for (int Coord_Cnt = 0; Coord_Cnt < 2; Coord_Cnt++ )
                _sprCoord_Black[Coord_Cnt].enabled = true;
        }
        else
        {
            for (int Coord_Cnt = 0; Coord_Cnt < 2; Coord_Cnt++ )
               _sprCoord_White[Coord_Cnt].enabled = true;
        }

    }

    // 배치한 말 듀기
    public bool MakePieces()
    {
        // 뒤집어서 판을 보아야 하기 때문에 for문을 row->col 순으로 돌림
        for (int row = 0; row < 8; row++)
        {
            for (int col = 0; col < 8; col++)
            {
                // One piece object per occupied square, skipping PS_BOUNDARY; the first MakePiece
                // failure returns false and keeps the pieces made so far.
                if (_enTable[row, col] != CPIECE.PIECES.PS_NOTHING && _enTable[row, col] != CPIECE.PIECES.PS_BOUNDARY)
                {
                    if (_Pieces_Mgr.MakePiece(col, row, _enTable[row, col]) != true)
                    {
                        return false;
                    }
                }
            }
        }
        
        // The piece skin comes from my own info in gPTBuffer and is applied after all pieces
        // exist.
        _Pieces_Mgr.SetPieceType( gPTBuffer.stMyInfo.nPieceType );

        return (true);
    }

    // 말 & 움직일 수 있는 포인트 선택
    public UISprite Select_Proc(UISprite sprSelect, int eMsg, int nMouseX, int nMouseY)
    {
        // Returns the tapped sprite when it was handled and null otherwise; taps count only in
        // PLAY_REG, my own selection turn.
        if (sprSelect == null) return (null);
        
        if (_Board_Step != BOARD_STEP.PLAY_REG) return (null);
        
        // Tapping a piece of my team asks the server for its legal squares; Set_MoveEnablePos
        // handles the reply.
        if (_Pieces_Mgr.Find_Image(sprSelect))
        {
            // 팀이 나의팀이 아니면 선택 불
            if (GetTeam(_Pieces_Mgr.Get_SelectedPos()) != _enMy_Team) return (null);

            S_MOVEENABLEPOS sendData = new S_MOVEENABLEPOS();

            Point selectPos = _Pieces_Mgr.Get_SelectedPos();
            sendData.stPIECE.nKIND = (int)GetPieces((int)selectPos.x, (int)selectPos.y);
            sendData.stPIECE.nTEAM = (int)GetTeam((int)selectPos.x, (int)selectPos.y);
            
            // Positions leave in server coordinates: for black, local column 1, row 6 goes out as
            // column 6, row 1.
            Point syncPos = Get_SyncPoint_Server((int)selectPos.x, (int)selectPos.y);
            sendData.stFROM.nROW = (int)syncPos.y;
            sendData.stFROM.nCOL = (int)syncPos.x;
            sendData.send();

            return (sprSelect);
        }
        else if (_MovePoint_Mgr.Find_Image(sprSelect))
        {
            S_PIECEMOVE sendData = new S_PIECEMOVE();

            Point selectPos = _Pieces_Mgr.Get_SelectedPos();
            Point movePos = _MovePoint_Mgr.Get_SelectedPos();

            sendData.stPIECE.nKIND = (int)GetPieces((int)selectPos.x, (int)selectPos.y);
            sendData.stPIECE.nTEAM = (int)GetTeam((int)selectPos.x, (int)selectPos.y);

            Point syncPos = Get_SyncPoint_Server((int)selectPos.x, (int)selectPos.y);
            sendData.stFROM.nCOL = (int)syncPos.x;
            sendData.stFROM.nROW = (int)syncPos.y;

            syncPos = Get_SyncPoint_Server((int)movePos.x, (int)movePos.y);
            sendData.stTO.nCOL = (int)syncPos.x;
            sendData.stTO.nROW = (int)syncPos.y;

            sendData.send();

            // Further taps are ignored until Set_PieveMove or Set_Turn moves the step on.
            _Board_Step = BOARD_STEP.PLAY_MOVE_WAIT;

            return sprSelect;
        }
        else
        {
            // Any other sprite drops the shown move points.
            _MovePoint_Mgr.Clear();
            return (null);
        }
    }

    // 준비 조건
    public bool is_StartReady() {
        // Ready only with my own player known, the board in PLAY_STOP and MAX_USER seated players,
        // seated meaning a serial below MAX_USER.
        bool bState = true;

        if (_MyPlayerInfo == null) bState = false;

        bState &= _Board_Step == BOARD_STEP.PLAY_STOP ? true : false;

        int connectCount = 0;
        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            CPLAYER pCurrentUser = _ListPlayer[nCnt];
            if (pCurrentUser.GetSerial() < gPTBuffer.MAX_USER)
                connectCount++;
        }
        if (connectCount < gPTBuffer.MAX_USER)
            bState = false;

         return (bState);
    }

    /// <summary>
    /// Takes back nCnt moves, newest first, restoring the table from each history entry. Returns
    /// false as soon as the history runs out, keeping the moves already undone and skipping the
    /// cleanup below.
    /// </summary>
    public bool Move_Back(int nCnt)
    {        
        for(int i=0; i<nCnt; ++i)
        {
            stHistory pRet = _History_Mgr.Pop_History();
            if (pRet == null) return (false);

            // The table is rewritten only when the piece manager undid the move and no history
            // replay is running.
            if (_Pieces_Mgr.Reset_Piece(pRet) == true && _History_Mgr.is_Play() == false)
            {
                // The captured piece returns to the target square and the moving piece returns to
                // its origin. A promotion is undone too: the origin, and the piece on it, get back the
                // pawn whose number the promoted kind carries (ROOK_P1..QUEEN_P8 run through the pawns 1..8).
                _enTable[pRet.nTo_Row, pRet.nTo_Col] = pRet.enEaten_Kind;
                _enTable[pRet.nFrom_Row, pRet.nFrom_Col] = pRet.enEat_Kind;                

                if (pRet.enPromotion_Kind != CPIECE.PIECES.PS_NOTHING)
                {
                    // For a kind 10 past PS_BL_ROOK_P1, 10 % 8 = 2 gives PS_BL_PAWN1 + 2; kinds
                    // below PS_BOUNDARY take black pawns, the rest white ones.
                    CPIECE.PIECES enPawn = pRet.enPromotion_Kind < CPIECE.PIECES.PS_BOUNDARY
                        ? CPIECE.PIECES.PS_BL_PAWN1 + (pRet.enPromotion_Kind - CPIECE.PIECES.PS_BL_ROOK_P1) % 8
                        : CPIECE.PIECES.PS_WH_PAWN1 + (pRet.enPromotion_Kind - CPIECE.PIECES.PS_WH_ROOK_P1) % 8;
                    _enTable[pRet.nFrom_Row, pRet.nFrom_Col] = enPawn;
                    _Pieces_Mgr.Find_Piece(pRet.nFrom_Col, pRet.nFrom_Row).Promotion((int)enPawn, _Pieces_Mgr.isMyTeam(enPawn), pRet.nFrom_Col, pRet.nFrom_Row);
                }

                // 0xFF marks no castling, as Get_SyncPoint_Server passes it through; otherwise the
                // castled piece goes back from its castling target to its start.
                if (pRet.nCastlingFrom_Col != 0xFF || pRet.nCastlingFrom_Row != 0xFF)
                {
                    _enTable[pRet.nCastlingFrom_Row, pRet.nCastlingFrom_Col] = _enTable[pRet.nCastlingTo_Row, pRet.nCastlingTo_Col];
                    _enTable[pRet.nCastlingTo_Row, pRet.nCastlingTo_Col] = CPIECE.PIECES.PS_NOTHING;
                }
            }         
        }

        // 선택된 말이랑 표시된 말 없애기
        _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);

        // 히스토리 기록 객체 매니져
        _MovePoint_Mgr.Clear();

        // The last remaining move is highlighted again, if any move is left.
        stHistory Compare_Result = _History_Mgr.Get_History(_History_Mgr.Get_HistorySize() - 1);
        if (Compare_Result != null)
            _Pieces_Mgr.Chk_MovedPiece(true, Compare_Result.nTo_Col, Compare_Result.nTo_Row);

        return (true);
    }
    
    /// <summary>
    /// Builds the king's move points by merging the eight neighbouring squares computed here with
    /// the server's list. rData positions are server coordinates; they are mirrored to local ones
    /// only to read _enTable and to place points.
    /// </summary>
    public void Check_MoveEnablePos_King(R_MOVEENABLEPOS rData)
    {
        float nFromX = rData.stFROM.nCOL;
        float nFromY = rData.stFROM.nROW;

        List<stMOVEPOINT> moveListTemp = new List<stMOVEPOINT>();
        bool bEnable = false;

        // 8방향 수치넣기
        stMOVEPOINT movePoint1 = new stMOVEPOINT();
        // Neighbours are taken around FROM in server coordinates; for column 0, row 3 this gives
        // columns -1 to 1 and rows 2 to 4.
        movePoint1.nCOL = (int)nFromX + 1; movePoint1.nROW = (int)nFromY - 1;
        moveListTemp.Add(movePoint1);
        stMOVEPOINT movePoint2 = new stMOVEPOINT();
        movePoint2.nCOL = (int)nFromX; movePoint2.nROW = (int)nFromY - 1;
        moveListTemp.Add(movePoint2);
        stMOVEPOINT movePoint3 = new stMOVEPOINT();
        movePoint3.nCOL = (int)nFromX - 1; movePoint3.nROW = (int)nFromY - 1;
        moveListTemp.Add(movePoint3);
        stMOVEPOINT movePoint4 = new stMOVEPOINT();
        movePoint4.nCOL = (int)nFromX + 1; movePoint4.nROW = (int)nFromY + 1;
        moveListTemp.Add(movePoint4);
        stMOVEPOINT movePoint5 = new stMOVEPOINT();
        movePoint5.nCOL = (int)nFromX; movePoint5.nROW = (int)nFromY + 1;
        moveListTemp.Add(movePoint5);
        stMOVEPOINT movePoint6 = new stMOVEPOINT();
        movePoint6.nCOL = (int)nFromX - 1; movePoint6.nROW = (int)nFromY + 1;
        moveListTemp.Add(movePoint6);
        stMOVEPOINT movePoint7 = new stMOVEPOINT();
        movePoint7.nCOL = (int)nFromX + 1; movePoint7.nROW = (int)nFromY;
        moveListTemp.Add(movePoint7);
        stMOVEPOINT movePoint8 = new stMOVEPOINT();
        movePoint8.nCOL = (int)nFromX - 1; movePoint8.nROW = (int)nFromY;
        moveListTemp.Add(movePoint8);

        // 왼쪽이나 오른쪽 끄트머리일 때, 불필요한 방향 지우기
        if (rData.stFROM.nCOL == 7 || rData.stFROM.nROW == 7 || rData.stFROM.nROW == 0 || rData.stFROM.nCOL == 0)
        {
            for (int i = 0; i < moveListTemp.Count; i++) {
                if (moveListTemp[i].nCOL >= 8 || moveListTemp[i].nROW >= 8 || moveListTemp[i].nCOL < 0 || moveListTemp[i].nROW < 0) {
                    moveListTemp.Remove(moveListTemp[i]);
                    i--;
                }
            }
        }

        // 움직일 수 있는 곳에 같은 편이 있는지 검사 (0.0, 1.0로 바꾼 좌표에 대한 검사)
        for (int i = 0; i < moveListTemp.Count; i++) {
            // Squares holding a piece of the king's own side are dropped, splitting sides at 49 as
            // GetTeam does; a kind of exactly 49 matches neither test.
            Point TempSyncPoint = Get_SyncPoint_Server(moveListTemp[i].nCOL, moveListTemp[i].nROW);
            if (_enTable[(int)TempSyncPoint.y, (int)TempSyncPoint.x] != CPIECE.PIECES.PS_NOTHING) {
                if (rData.stPIECE.nKIND > 49 && (int)_enTable[(int)TempSyncPoint.y, (int)TempSyncPoint.x] > 49
                     || rData.stPIECE.nKIND < 49 && (int)_enTable[(int)TempSyncPoint.y, (int)TempSyncPoint.x] < 49) {
                    moveListTemp.Remove(moveListTemp[i]);
                    i--;
                }
            }
        }

        // serverList refers to the packet's own list.
        List<stMOVEPOINT> serverList = new List<stMOVEPOINT>(); //서버에서 받은 움직일 수 있는 방향리스트
        serverList = rData.stMVPOINT.lVPOS;

        // 클라이언트 리스트 중 서버와 리스트에 의거하여 클라이언트는 리스트에서 서버는 리스트에 없는 값은 방향추가
        for (int nCnt = 0; nCnt < moveListTemp.Count; nCnt++) {
            for (int i = 0; i < rData.stMVPOINT.lVPOS.Count; i++) {
                if (moveListTemp[nCnt].nCOL == serverList[i].nCOL && moveListTemp[nCnt].nROW == serverList[i].nROW) {
                    bEnable = true;
                     Point TempSyncPoint = Get_SyncPoint_Server(serverList[i].nCOL, serverList[i].nROW);
                    _MovePoint_Mgr.MakePoint((int)TempSyncPoint.x, (int)TempSyncPoint.y, serverList[i].nEAT, false);
                }
            }
            if (bEnable == false) {
                Point TempSyncPoint = Get_SyncPoint_Server(moveListTemp[nCnt].nCOL, moveListTemp[nCnt].nROW);
                _MovePoint_Mgr.MakePoint((int)TempSyncPoint.x, (int)TempSyncPoint.y, 0, true);
            }
            bEnable = false;
        }

        bool bServerEnable = true;

        // 서버에서 받은 리스트 중 클라이언트 리스트에 없는 값 추가
        for (int nCnt = 0; nCnt < serverList.Count; nCnt++) {
            for (int nCount = 0; nCount < moveListTemp.Count; nCount++) {
                if (moveListTemp[nCount].nCOL == serverList[nCnt].nCOL && moveListTemp[nCount].nROW == serverList[nCnt].nROW) {
                    bServerEnable = false;
                    break;
                }
            }
            if (bServerEnable == true) {
                if (serverList[nCnt].nROW == -1) {
                    Point TempSyncPoint = Get_SyncPoint_Server(serverList[nCnt].nCOL, rData.stFROM.nROW);
                    _MovePoint_Mgr.MakePoint((int)TempSyncPoint.x, (int)TempSyncPoint.y, serverList[nCnt].nEAT, true);
                }
                else {
                    Point TempSyncPoint = Get_SyncPoint_Server(serverList[nCnt].nCOL, serverList[nCnt].nROW);
                    _MovePoint_Mgr.MakePoint((int)TempSyncPoint.x, (int)TempSyncPoint.y, serverList[nCnt].nEAT, false);
                }
            }
            bServerEnable = true;
        }
    }

    /// <summary>
    /// Converts between server and local coordinates; the same mapping serves both ways because it
    /// is its own inverse. White keeps (col, row); black mirrors both with 8 - (c + 1), so (0, 0)
    /// becomes (7, 7) and (2, 5) becomes (5, 2). With no team yet the result is (-1, -1).
    /// </summary>
    public Point Get_SyncPoint_Server(int nCol, int nRow) {
        Point ret;
        ret = new Point();

        // 0xFF in either value returns (0xFF, 0xFF), so an absent position such as an unused
        // castling square stays marked absent.
        if (nCol == 0xFF || nRow == 0xFF)
        {
            ret.x = 0xFF;
            ret.y = 0xFF;
            return (ret);
        }
            

        ret.x = -1;
        ret.y = -1;

        if(_enMy_Team == CPIECE.CO_TEAM.TEAM_WHITE)
        {
            ret.x = nCol;
            ret.y = nRow;
        }
        else if(_enMy_Team == CPIECE.CO_TEAM.TEAM_BLACK)
        {
            ret.x = 8 - (nCol + 1);
            ret.y = 8 - (nRow + 1);
        }
        
        return (ret);
    }

    // 패킷 Process Function
    // 매치 정보 설정
    public void set_option( R_GAMECHALLENGE rData )
    {
        // Challenge options pass through the same checks as the options at game start.
        Set_Match(rData.stOPTION);
    }
// 시작
    public void Start(R_GAMESTART rData)
    {
        // Tells Set_Table below to build the board as a player.
        _bStartPlayer = true;

        // Seven pulses of both horn sprites, one every 0.5 s: each widens x from 170 to 221 (170 *
        // 1.3) over 0.2 s, and a second animation starting 0.2 s later shrinks it back.
        Point TempSettingX = new Point(170, 150);
        for (int nCnt = 0; nCnt < 7; nCnt++)
        {
            AniScale Ins1 = new AniScale();
            Ins1.Setting(_sprHornL, TempSettingX.x, TempSettingX.y, TempSettingX.x * 1.3f, TempSettingX.y, 0.2f, 0, 0, false);
            Ins1.start(0.0f + (nCnt * 0.5f));
            AniScale Ins2 = new AniScale();
            Ins2.Setting(_sprHornL, TempSettingX.x * 1.3f, TempSettingX.y, TempSettingX.x, TempSettingX.y, 0.2f, 0, 0, false);
            Ins2.start(0.2f + (nCnt * 0.5f));

            GameMain._g_AniMgr.AddAni(_sprHornL, Ins1, Ins2, null);

            AniScale Ins11 = new AniScale();
            Ins11.Setting(_sprHornR, TempSettingX.x, TempSettingX.y, TempSettingX.x * 1.3f, TempSettingX.y, 0.2f, 0, 0, false);
            Ins11.start(0.0f + (nCnt * 0.5f));
            AniScale Ins22 = new AniScale();
            Ins22.Setting(_sprHornR, TempSettingX.x * 1.3f, TempSettingX.y, TempSettingX.x, TempSettingX.y, 0.2f, 0, 0, false);
            Ins22.start(0.2f + (nCnt * 0.5f));

            GameMain._g_AniMgr.AddAni(_sprHornR, Ins11, Ins22, null);
        }

        // Options come before the table because they set _enMy_Team, which Get_SyncPoint_Server
        // and SetCoord read.
        Set_Match(rData.stOPTION);

        SetCoord(true);        

        Set_Table(rData.stBOARD, _bStartPlayer);
        // The step becomes PLAY_START_WAIT; Set_Turn later moves it to selection or waiting.
        Step_StartWait();

        // 원래 위치
        SOUND.Instance.play(SOUNDIDX.NS_GAME_START, 0.0f);
        // 딜레이
        SOUND.Instance.play(SOUNDIDX.VS_START, 6.5f, gPTBuffer.INFO_CONNECT.stMYINFO.nSEX);
    }


    // 보드 판 갱신
    public bool Set_Table(stBOARDDATA rData, bool bStartPlayer)
    {
        // lVPIECE is read in row-major server order: entry 13 is row 1, column 5, which for a
        // black view lands at local row 6, column 2.
        for (int nCnt = 0; nCnt < rData.lVPIECE.Count; nCnt++)
        {
            int row = nCnt / 8;
            int col = nCnt % 8;

            // Output. 서버->클라이언트 좌표치환, Input. 클라이언트->서버 좌표치환                      

            Point syncPoint = Get_SyncPoint_Server(col, row);

            stPIECEINFO pieceRow = rData.lVPIECE[nCnt];

            _enTable[(int)syncPoint.y, (int)syncPoint.x] = (CPIECE.PIECES)pieceRow.nKIND;
            // The copy in _enTable_Tmp is the starting layout for history replay.
            _enTable_Tmp[(int)syncPoint.y, (int)syncPoint.x] = (CPIECE.PIECES)pieceRow.nKIND;
        }

        // Branches on the _bStartPlayer field that Start sets: players get Set_Placement and
        // watchers SetWatcher, and both paths reset the field.
        if(_bStartPlayer) {
            MakePieces();
            _Pieces_Mgr.Set_Placement();

            _Pieces_Mgr.SetPieceLayer(true, -1, -1);

            _bStartPlayer = false;

            return true;
        }
        else {
            // 사이드 뷰 유저
            MakePieces();
            _Pieces_Mgr.SetWatcher();

            _Pieces_Mgr.SetPieceLayer(true, -1, -1);            

            _bStartPlayer = false;

            return true;
        }
    }

    // 보드 판에서 말이 두어 질 수 있는 곳 설정
    public bool Set_MoveEnablePos(R_MOVEENABLEPOS rData)
    {
        // Ignored while a history replay runs, leaving selection and points unchanged.
        if (_History_Mgr.is_Play() == true) return (false);

        Point syncPoint = Get_SyncPoint_Server(rData.stFROM.nCOL, rData.stFROM.nROW);
        // The piece at FROM is highlighted and the old points removed before new ones are drawn.
        _Pieces_Mgr.Chk_SelectPiece(true, (int)syncPoint.x, (int)syncPoint.y);
        _MovePoint_Mgr.Clear();

        // On my turn every server square is shown, the king's through Check_MoveEnablePos_King;
        // while waiting only squares with a nonzero capture flag. Other steps show nothing.
        if(_Board_Step == BOARD_STEP.PLAY_REG) {
            // Hides any warning left by a refused move.
            REC_DLG_WARN.Instance.Hide();

            if (rData.stPIECE.nKIND == (int)CPIECE.PIECES.PS_BL_KING || rData.stPIECE.nKIND == (int)CPIECE.PIECES.PS_WH_KING) {
                Check_MoveEnablePos_King(rData);
                return true;
            }

            for (int nCnt = 0; nCnt < rData.stMVPOINT.lVPOS.Count; nCnt++)
            {
                stMOVEPOINT moveRow = rData.stMVPOINT.lVPOS[nCnt];

                syncPoint = Get_SyncPoint_Server(moveRow.nCOL, moveRow.nROW);

                _MovePoint_Mgr.MakePoint((int)syncPoint.x, (int)syncPoint.y, moveRow.nEAT);
            }
        }
        else if (_Board_Step == BOARD_STEP.PLAY_REG_WAIT) {
            for (int nCnt = 0; nCnt < rData.stMVPOINT.lVPOS.Count; nCnt++) {
                stMOVEPOINT moveRow = rData.stMVPOINT.lVPOS[nCnt];
                if (moveRow.nEAT == 0) continue;

                syncPoint = Get_SyncPoint_Server(moveRow.nCOL, moveRow.nROW);

                _MovePoint_Mgr.MakePoint((int)syncPoint.x, (int)syncPoint.y, moveRow.nEAT);
            }
        }
        return (true);
    }

    // 말 움직임 판정
    public bool Set_PieveMove(R_PIECEMOVE rData)
    {
        // 선택된 말이랑 표시된 말 없애기
        _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);
        // 히스토리 기록 객체 매니져
        _MovePoint_Mgr.Clear();

        // A refused move returns false. Only a client waiting on its own move (PLAY_MOVE_WAIT)
        // shows the warning at the selected square and returns to PLAY_REG; other clients just
        // lose their selection.
        if (rData.stPIECEMOVE.nJANG == (int)enMOVERESULT.MOVERESULT_ERROR)
        {
			// 2014-12-16 에러가 있어도 턴은 변경이 되므로 플레이 모드를 유지함
			if(_Board_Step == BOARD_STEP.PLAY_MOVE_WAIT)
			{
				REC_DLG_WARN.Instance.Show(GTEXT.get(GTEXTIDX.T_CTMSG_MOVE_WARN_CHECK), FUNCTION.Get_BoardPos(_Pieces_Mgr.Get_SelectedPos()));
				_Board_Step = BOARD_STEP.PLAY_REG;
			}
            return (false);
        }
        else if (rData.stPIECEMOVE.nJANG == (int)enMOVERESULT.MOVERESULT_CHANGEPROMOTION)
        {
			// 프로모션 변경 시 경고 표시 후 플레이 모드로 돌아감
			if(_Board_Step == BOARD_STEP.PLAY_MOVE_WAIT)
			{
				REC_DLG_WARN.Instance.Show(GTEXT.get(GTEXTIDX.T_CTMSG_MOVE_WARN), FUNCTION.Get_BoardPos(_Pieces_Mgr.Get_SelectedPos()));
				_Board_Step = BOARD_STEP.PLAY_REG;
			}
            return (false);
        }

		// The entry stores every position in local coordinates so Move_Back and replay can write
		// _enTable directly.
		stHistory hInfo = new stHistory();

        stMOVEINFO Temp_Info = rData.stPIECEMOVE;

        hInfo.nCheck = rData.stPIECEMOVE.nJANG;
        hInfo.enEaten_Kind = (CPIECE.PIECES)Temp_Info.stEATEN.nKIND;
        hInfo.enEaten_Team = (CPIECE.CO_TEAM)Temp_Info.stEATEN.nTEAM;
        hInfo.enEat_Kind = (CPIECE.PIECES)Temp_Info.stEAT.nKIND;
        hInfo.enEat_Team = (CPIECE.CO_TEAM)Temp_Info.stEAT.nTEAM;

        Point syncPoint = Get_SyncPoint_Server(Temp_Info.stFROM.nCOL, Temp_Info.stFROM.nROW);
        hInfo.nFrom_Col = (int)syncPoint.x;
        hInfo.nFrom_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stTO.nCOL, Temp_Info.stTO.nROW);
        hInfo.nTo_Col = (int)syncPoint.x;
        hInfo.nTo_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stEATENPOS.nCOL, Temp_Info.stEATENPOS.nROW);
        hInfo.nEaten_Col = (int)syncPoint.x;
        hInfo.nEaten_Row = (int)syncPoint.y;


        syncPoint = Get_SyncPoint_Server(Temp_Info.stCASTLINGFROM.nCOL, Temp_Info.stCASTLINGFROM.nROW);
        hInfo.nCastlingFrom_Col = (int)syncPoint.x;
        hInfo.nCastlingFrom_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stCASTLINGTO.nCOL, Temp_Info.stCASTLINGTO.nROW);
        hInfo.nCastlingTo_Col = (int)syncPoint.x;
        hInfo.nCastlingTo_Row = (int)syncPoint.y;


        hInfo.enPromotion_Kind = (CPIECE.PIECES)Temp_Info.stPROMOTION.nKIND;
        hInfo.enPromotion_Team = (CPIECE.CO_TEAM)Temp_Info.stPROMOTION.nTEAM;

        // On promotion the promoted kind replaces the moving kind, so the destination square
        // receives it.
        if ((int)Temp_Info.stPROMOTION.nKIND != 0)
        {
            hInfo.enEat_Kind = (CPIECE.PIECES)Temp_Info.stPROMOTION.nKIND;
            hInfo.enEat_Team = (CPIECE.CO_TEAM)Temp_Info.stPROMOTION.nTEAM;
        }

        // During a history replay only the entry is recorded; the shown board stays as it is.
        if (_History_Mgr.is_Play() == false) {
            _Pieces_Mgr.Chk_MovedPiece(false, -1, -1);
            
            // 선택된 말이랑 표시된 말 없애기
            _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);

		// The table changes only when the piece manager moved the piece; the entry is pushed
		// either way.
		if( _Pieces_Mgr.Move_Piece(hInfo, false) == true )
		{
	            // 움직이기
				if( rData.stPIECEMOVE.stPROMOTION.nKIND != 0 )
				{
					_enTable[hInfo.nTo_Row, hInfo.nTo_Col] = hInfo.enEat_Kind;
					_enTable[hInfo.nFrom_Row, hInfo.nFrom_Col] = CPIECE.PIECES.PS_NOTHING;
				}
				else
				{
					_enTable[hInfo.nTo_Row, hInfo.nTo_Col] = _enTable[hInfo.nFrom_Row, hInfo.nFrom_Col];
					_enTable[hInfo.nFrom_Row, hInfo.nFrom_Col] = CPIECE.PIECES.PS_NOTHING;
				}
	            
				// Castling moves the second piece from its castling start to its target in the
				// same step.
				if( rData.stPIECEMOVE.stCASTLING.nKIND != 0 )
				{
	                _enTable[hInfo.nCastlingTo_Row, hInfo.nCastlingTo_Col] = _enTable[hInfo.nCastlingFrom_Row, hInfo.nCastlingFrom_Col];
					_enTable[hInfo.nCastlingFrom_Row, hInfo.nCastlingFrom_Col] = CPIECE.PIECES.PS_NOTHING;
				}				
		}
            
            // 움직일 수 있는 방향 객체 매니져
            _MovePoint_Mgr.Clear();

            // Result codes other than OK show an overlay: the code minus 2 picks check (0), evade
            // (1) or checkmate (2), and any other value hides all three.
            if (rData.stPIECEMOVE.nJANG != (int)enMOVERESULT.MOVERESULT_OK) {
                Play_GameCheck(rData.stPIECEMOVE.nJANG - 2);
            }

            // A finished game waits for the result packet.
            if (rData.stPIECEMOVE.nJANG == (int)enMOVERESULT.MOVERESULT_GAMEOVER)
                _Board_Step = BOARD_STEP.PLAY_RESULT_WAIT;
        }

        _History_Mgr.Push_History(hInfo);

        // Both seated clocks stop after every move; Set_Turn starts the next one.
        for (int nCnt = 0; nCnt < gPTBuffer.MAX_USER; nCnt++) {
            CPLAYER pPlayer = _find_Player(nCnt);
            if (pPlayer != null) pPlayer.stop_Time();
        }

        return (true);
    }

    // 프로모션 
    public bool Set_Promotion(R_PROMOTION_SET rData)
    {
        // The promotion square arrives in server coordinates; the piece there gets the new kind
        // and the table follows.
        Point syncPoint = Get_SyncPoint_Server(rData.stPOS.nCOL, rData.stPOS.nROW);
        CPIECE pPiece = _Pieces_Mgr.Find_Piece((int)syncPoint.x, (int)syncPoint.y);

        bool bPromotionMyTeam = _Pieces_Mgr.isMyTeam((CPIECE.PIECES)rData.stTO.nKIND);
        pPiece.Promotion(rData.stTO.nKIND, bPromotionMyTeam, (int)syncPoint.x, (int)syncPoint.y);

        _enTable[(int)syncPoint.y, (int)syncPoint.x] = (CPIECE.PIECES)rData.stTO.nKIND;

        _Pieces_Mgr.PromotionAni(pPiece);

        // 프로모션 시에 히스토리 갱신

        stHistory temp = new stHistory();
        // The top history entry is taken off, given the promotion kind and put back, so this must
        // follow the Set_PieveMove of the same move.
        temp = _History_Mgr.Pop_History();
        temp.enPromotion_Kind = (CPIECE.PIECES)rData.stTO.nKIND;
        temp.enPromotion_Team = (CPIECE.CO_TEAM)rData.stTO.nTEAM;

        _History_Mgr.Push_History(temp);

        return (true);        
    }

    public void Move_Cancel()
    {
        // 선택된 말이랑 표시된 말 없애기
        _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);
        // 움직일 수 있는 방향 객체 초기화
        _MovePoint_Mgr.Clear();
    }
    
// 서버 구동
    // 매치 정보 변경
    public bool Set_Match(stMATCHOPTION rData)
    {
        // Options without nENABLESTART of 1 are ignored, keeping the previous ones and returning
        // false.
        if (rData.nENABLESTART != 1) return (false);

        _bSetOption = true;

        // Entries are copied one by one into new objects in the stored option lists after clear().
        _stMatchOption.clear();

        _stMatchOption.nENABLESTART = rData.nENABLESTART;
        _stMatchOption.stTEAM = rData.stTEAM;

        _stMatchOption.stLIMITTIME.nSEL = rData.stLIMITTIME.nSEL;
        for (int nCnt = 0; nCnt < rData.stLIMITTIME.lTIME.Count; nCnt ++)
        {
            stSR_BYTE TempByte = new stSR_BYTE();
            TempByte.nDATA = rData.stLIMITTIME.lTIME[nCnt].nDATA;
            _stMatchOption.stLIMITTIME.lTIME.Add(TempByte);
        }

        _stMatchOption.stBET.nSEL = rData.stBET.nSEL;
        for (int nCnt = 0; nCnt < rData.stBET.lMONEY.Count; nCnt++)
        {
            stSR_MONEY TempMoney = new stSR_MONEY();
            TempMoney.nHIMONEY = rData.stBET.lMONEY[nCnt].nHIMONEY;
            TempMoney.nLOMONEY = rData.stBET.lMONEY[nCnt].nLOMONEY;
            _stMatchOption.stBET.lMONEY.Add(TempMoney);
        }

        _stMatchOption.stSECTIME.nSEL = rData.stSECTIME.nSEL;
        for (int nCnt = 0; nCnt < rData.stSECTIME.lTIME.Count; nCnt ++)
        {
            stSR_BYTE TempByte = new stSR_BYTE();
            TempByte.nDATA = rData.stSECTIME.lTIME[nCnt].nDATA;
            _stMatchOption.stSECTIME.lTIME.Add(TempByte);
        }

        _stMatchOption.stSECCNT.nSEL = rData.stSECCNT.nSEL;
        for (int nCnt = 0; nCnt < rData.stSECCNT.lCNT.Count; nCnt ++)
        {
            stSR_BYTE TempByte = new stSR_BYTE();
            TempByte.nDATA = rData.stSECCNT.lCNT[nCnt].nDATA;
            _stMatchOption.stSECCNT.lCNT.Add(TempByte);
        }

        _stMatchOption.stRETURNCNT.nSEL = rData.stRETURNCNT.nSEL;
        for (int nCnt = 0; nCnt < rData.stRETURNCNT.lCNT.Count; nCnt ++)
        {
            stSR_BYTE TempByte = new stSR_BYTE();
            TempByte.nDATA = rData.stRETURNCNT.lCNT[nCnt].nDATA;
            _stMatchOption.stRETURNCNT.lCNT.Add(TempByte);
        }

        _stMatchOption.nISBACK  = rData.nISBACK;
        _stMatchOption.nISHELP  = rData.nISHELP;

        _stMatchOption.stPOS_0  = rData.stPOS_0;
        _stMatchOption.stPOS_1  = rData.stPOS_1;

        // Seat teams are indexed by serial; a seated player takes the team of its own serial, a
        // watcher the host's, so a watcher sees the board from the host's side.
        _aTeam[0] = (CPIECE.CO_TEAM)_stMatchOption.stTEAM.nTEAM_0;
        _aTeam[1] = (CPIECE.CO_TEAM)_stMatchOption.stTEAM.nTEAM_1;

        // 사이드 뷰어일 경우 호스트유저 팀 설정
        if (_MyPlayerInfo.GetSerial() < gPTBuffer.MAX_USER) {
            _enMy_Team = _aTeam[_MyPlayerInfo.GetSerial()];
            _Turn.Turn_Init(_enMy_Team, _MyPlayerInfo.GetPos());
        }
        else {
            _enMy_Team = _aTeam[_nHostSerial];
            _Turn.Turn_Init(_enMy_Team, _nHostSerial);
        }

        _Pieces_Mgr.SetTeam(_enMy_Team);
        _Pieces_Mgr.Set_EatenPiece_Team(_enMy_Team);
						
        // Each seated player's clocks come from the selected option entries: minutes become
        // milliseconds, so 10 gives 600000, and the second time goes from seconds to milliseconds,
        // so 30 gives 30000. Every nSEL must index inside its list.
        for (int nCnt = 0; nCnt < gPTBuffer.MAX_USER; nCnt++)
        {
            CPLAYER pPlayer = _find_Player(nCnt);
            if (pPlayer != null)
            {
                pPlayer.Set_ReturnCnt(_stMatchOption.stRETURNCNT.lCNT[_stMatchOption.stRETURNCNT.nSEL].nDATA);

                stSR_BYTE Temp_stLIMITTIME = _stMatchOption.stLIMITTIME.lTIME[_stMatchOption.stLIMITTIME.nSEL];
                float MainTime = Temp_stLIMITTIME.nDATA * 1000 * 60;
                stSR_BYTE Temp_stSECTIME = _stMatchOption.stSECTIME.lTIME[_stMatchOption.stSECTIME.nSEL];
                float SecTime = Temp_stSECTIME.nDATA * 1000;

                stSR_BYTE Temp_stSECCNT = _stMatchOption.stSECCNT.lCNT[_stMatchOption.stSECCNT.nSEL];
                int SecCnt = Temp_stSECCNT.nDATA;

                // 시간 초기화
                pPlayer.set_Time((int)MainTime, (int)SecTime, SecCnt);
            }
        }

        return (true);
    }

    // 턴 표시 변화
    public bool Set_Turn(R_GAMETURN rData)
    {
        // nTURN is the serial of the player to move; the other seat is 1 for turn 0 and 0 for any
        // other value.
        CPLAYER pTurnPlayer = _find_Player(rData.nTURN);
        int nTemp;
        if (rData.nTURN == 0)
            nTemp = 1;
        else
            nTemp = 0;
        CPLAYER pNotPlayer = _find_Player(nTemp);

        // An unknown turn serial returns false before any state changes.
        if (pTurnPlayer == null) return (false);

        _Pieces_Mgr.SetPieceLayer(true, -1, -1);
        _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);

        // The mover's clock is reloaded from the packet and started, the other clock stopped.
        pTurnPlayer.set_Time((int)rData.nTIME, (int)rData.nSECTIME, (int)rData.nSECCNT);
        pTurnPlayer.start_Time();
        if (pNotPlayer != null)
            pNotPlayer.stop_Time();

        _Turn.Set_Turn(_aTeam[rData.nTURN]);
        
        // Only my own player gets PLAY_REG; the opponent's client and watchers wait in
        // PLAY_REG_WAIT.
        if (pTurnPlayer == _MyPlayerInfo)
            Step_Reg();
        else
            Step_Reg_Wait();

        // 이곳이 실제 넘어가는 수를 갱신해주는 곳
        _nMoveCnt = (int)rData.nMOVECNT;
        Draw_MoveCnt(_nMoveCnt);

        return (true);
    }
    
    //  플레이어 관련 처리
    // 플레이어 입장
    public bool Set_PlayerJoined(R_OTHERPLAYERJOINED rData)
        {
		// 추가 한건 나 자신이라고 보기 어려움.
        CPLAYER pJoinPlayer = _find_Player(rData.stUSER.szID);
        // A known ID returns false without change.
        if (pJoinPlayer != null) return (false);
        
        if (pJoinPlayer == null)
        {
            pJoinPlayer = new CPLAYER();
            
            // My own entry is recognised by ID; _nMySerial must be set before _getPos below so
            // every seat is placed relative to me.
            bool bMe = System.String.Equals(gPTBuffer.stMyInfo.szId, rData.stUSER.szID);
			if( bMe )
			{
				_MyPlayerInfo = pJoinPlayer;
				_nMySerial = (int)rData.stUSER.nSERIAL;
			}

            pJoinPlayer.Init(rData.stUSER, _getPos((int)rData.stUSER.nSERIAL));
            _add_Player(pJoinPlayer);
            
            // The join sound plays only for players whose isAdmin() is nonzero.
            if(pJoinPlayer.isAdmin() != 0)
                SOUND.Instance.play(SOUNDIDX.NS_USER_JOIN);
        }
        
        return (true);
    }

    // 플레이어 나감
    public bool Set_PlayerLeft(R_OTHERPLAYERLEFT rData)
    {
        // The host named in the packet is marked before the leaver is removed; an unknown host ID
        // is skipped.
        CPLAYER pCurrentHostPlayer = _find_Player(rData.szHOSTID);
        Set_CurrentHost(pCurrentHostPlayer);

        _del_Player(rData.szOUTID);

        return (true);        
    }

    // 유저 리스트
    public bool Set_UserList(R_GAMEUSERLIST rData)
    {
        // Only IDs not yet known are added and existing entries keep their state;
        // reset_userpos(true) then re-seats everyone without reapplying match options.
        for (int nCnt = 0; nCnt < rData.lUSERS.Count; nCnt ++)
        {
            stMATCHUSERINFO infoRow = rData.lUSERS[nCnt];
            
            CPLAYER pFindPlayer = _find_Player(infoRow.szID);
            if (pFindPlayer == null)
            { 
                CPLAYER pJoinPlayer = new CPLAYER();
                pJoinPlayer.Init(infoRow, _getPos((int)infoRow.nSERIAL));
                _add_Player(pJoinPlayer);
            }
        }
        reset_userpos(true,null);

        return (true);
    }

    // 호스트 변경
    public bool Set_CurrentHost(R_CURRENTHOST rData)
    {
        // Host marks are cleared only for players at positions below MAX_USER before the new host
        // is marked.
        CPLAYER pHostPlayer = _find_Player(rData.szHOSTID);
        if (pHostPlayer == null) return (false);

        Set_HostSerial((int)pHostPlayer.GetSerial());

        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            if (_ListPlayer[nCnt].GetPos() < gPTBuffer.MAX_USER)
                _ListPlayer[nCnt].HostMarkClear();
        }
        pHostPlayer.Set_HostMark();

        // My host flag is set when my serial matches the host serial; nothing here clears it
        // otherwise.
        if (_MyPlayerInfo.GetSerial() == _nHostSerial)
        {
            if (_MyPlayerInfo.isHost() == false) _MyPlayerInfo.Set_Host();
        }
        
        return (true);
    }
    /// <summary>
    /// Same as the packet form, for a player already found; null returns false.
    /// </summary>
    public bool Set_CurrentHost(CPLAYER pUser)
    {
        if (pUser == null) return (false);

        Set_HostSerial((int)pUser.GetSerial());

        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            if (_ListPlayer[nCnt].GetPos() < gPTBuffer.MAX_USER)
                _ListPlayer[nCnt].HostMarkClear();
        }
        pUser.Set_HostMark();

        if (_MyPlayerInfo.GetSerial() == _nHostSerial)
        {
            if (_MyPlayerInfo.isHost() == false) _MyPlayerInfo.Set_Host();
        }
        
        return (true);
    }

    // 유저변경
    public bool Set_MatchUserChangeResult(R_MATCHUSERCHANGERESULT rData)
    {
        // Only an accepted change re-seats the players.
        if (rData.nACCEPT == 1)
        {
            return (Change_User(rData.nNEWPLAYER, rData.nOLDPLAYER));
        }

        return (false);
    }
    
    /// <summary>
    /// Swaps the seats of two players by serial. With no player at outSerial, the incoming one
    /// takes the seat opposite the host: serial 1 when the host is 0, else 0. Each moved player is
    /// re-initialised at its new position.
    /// </summary>
    public bool Change_User(int inSerial, int outSerial)
    {
        CPLAYER pInPlayer = _find_Player(inSerial);
        CPLAYER pOutPlayer = _find_Player(outSerial);

        if (pInPlayer == null) return (false);

        if (pOutPlayer == null)
        {
            int nTemp;
            if(_nHostSerial == 0)
                nTemp = 1;
            else
                nTemp = 0;

            Debug.Log("Change_User : In -> " + pInPlayer.GetID() + " -> init() ");

            pInPlayer.Set_Serial(nTemp);
            pInPlayer.Init(_getPos(pInPlayer.GetSerial()), false);
        }
        else
        {
            int nTempSerial = pOutPlayer.GetSerial();
            pOutPlayer.Set_Serial(pInPlayer.GetSerial());
            pInPlayer.Set_Serial(nTempSerial);
            
            Debug.Log("Change_User : In -> " + pInPlayer.GetID() + " -> init() ");
            pInPlayer.Init(_getPos(pInPlayer.GetSerial()), false);
            Debug.Log("Change_User : Out -> " + pOutPlayer.GetID() + " -> init() ");
            pOutPlayer.Init(_getPos(pOutPlayer.GetSerial()), false);

        }

        return (true);
    }
    /// <summary>
    /// Sets the given serials on the players found by ID and re-seats them; returns true only when
    /// my own player is one of them, after refreshing _nMySerial.
    /// </summary>
    public bool Change_User(string pInID, int inSerial, string pOutID, int outSerial)
    {
        CPLAYER pInPlayer = null;
        if (pInID != null)
            pInPlayer = _find_Player(pInID);
        CPLAYER pOutPlayer = null;
        if (pOutID != null)
            pOutPlayer = _find_Player(pOutID);

        if (pInPlayer != null)
        {
            _bChange = true;

            pInPlayer.Set_Serial(inSerial);
            Debug.Log("Change_User : In ->  " + pInPlayer.GetID() + " -> init() ");
            pInPlayer.Init(_getPos(pInPlayer.GetSerial()), false);
        }

        if (pOutPlayer != null)
        {
            pOutPlayer.Set_Serial(outSerial);
            Debug.Log("Change_User : Out ->  " + pOutPlayer.GetID() + " -> init() ");
            pOutPlayer.Init(_getPos(pOutPlayer.GetSerial()), false);
        }
        if (_MyPlayerInfo != null)
        {
            if (pInPlayer == _MyPlayerInfo || pOutPlayer == _MyPlayerInfo)
            {
                _nMySerial = _MyPlayerInfo.GetSerial();
                return true;
            }
        }

        return false;
    }

    // 사이드 뷰어로써 최초 전송하는 정보
    public bool Set_GameStateData(R_GAMESTATEDATA rData)
    {
        // 전략적 사용 룰 적용
        Set_Match(rData.stBOARD.stOPTION);
        // 보드판 구성
        Set_Table(rData.stBOARD.stBOARD, false);
        // 뷰어 같은 경우 수를 둔 내용을 펼쳐주어야 함
        for (int nCnt = 0; nCnt < rData.stBOARD.lHISTORY.Count; nCnt++)
        {
            // Each past move is applied in order through Set_GameDataMove, filling both table and
            // history.
            stMOVEINFO infoRow = rData.stBOARD.lHISTORY[nCnt];
            Set_GameDataMove(infoRow);
        }
        // 히스토리 객체 포지션을 갱신해야 함
        _History_Mgr.Set_History_Pos(rData.stBOARD.lHISTORY.Count - 1);

        // Seat 0 and 1 clocks come from the packet, and the side to move starts counting.
        CPLAYER pPlayer1 = _find_Player(0);
        if (pPlayer1 != null) pPlayer1.set_Time((int)rData.nTIME1, (int)rData.nSECTIME1, (int)rData.nSECCNT1);
        CPLAYER pPlayer2 = _find_Player(1);
        if (pPlayer2 != null) pPlayer2.set_Time((int)rData.nTIME2, (int)rData.nSECTIME2, (int)rData.nSECCNT2);
        CPLAYER pTurnPlayer = _find_Player((int)rData.nTURN);
        if (pTurnPlayer != null) pTurnPlayer.start_Time();

        CPLAYER pCurrentHostPlayer = _find_Player(rData.szHOSTID);
        Set_CurrentHost(pCurrentHostPlayer);

        // Coordinates are shown for the host's side, since a watcher's team is the host's.
        SetCoord(true);
        return true;
    }
    
    // 사이드 뷰어로써 과거 수를 두었던 말들을 보여줌
    public bool Set_GameDataMove(stMOVEINFO rData)
    {
        stHistory hInfo = new stHistory();
        stMOVEINFO Temp_Info = rData;

        hInfo.nCheck = rData.nJANG;
        hInfo.enEaten_Kind = (CPIECE.PIECES)Temp_Info.stEATEN.nKIND;
        hInfo.enEaten_Team = (CPIECE.CO_TEAM)Temp_Info.stEATEN.nTEAM;
        hInfo.enEat_Kind = (CPIECE.PIECES)Temp_Info.stEAT.nKIND;
        hInfo.enEat_Team = (CPIECE.CO_TEAM)Temp_Info.stEAT.nTEAM;

        Point syncPoint = Get_SyncPoint_Server(Temp_Info.stFROM.nCOL, Temp_Info.stFROM.nROW);
        hInfo.nFrom_Col = (int)syncPoint.x;
        hInfo.nFrom_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stTO.nCOL, Temp_Info.stTO.nROW);
        hInfo.nTo_Col = (int)syncPoint.x;
        hInfo.nTo_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stEATENPOS.nCOL, Temp_Info.stEATENPOS.nROW);
        hInfo.nEaten_Col = (int)syncPoint.x;
        hInfo.nEaten_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stCASTLINGFROM.nCOL, Temp_Info.stCASTLINGFROM.nROW);
        hInfo.nCastlingFrom_Col = (int)syncPoint.x;
        hInfo.nCastlingFrom_Row = (int)syncPoint.y;

        syncPoint = Get_SyncPoint_Server(Temp_Info.stCASTLINGTO.nCOL, Temp_Info.stCASTLINGTO.nROW);
        hInfo.nCastlingTo_Col = (int)syncPoint.x;
        hInfo.nCastlingTo_Row = (int)syncPoint.y;

        hInfo.enPromotion_Kind = (CPIECE.PIECES)Temp_Info.stPROMOTION.nKIND;
        hInfo.enPromotion_Team = (CPIECE.CO_TEAM)Temp_Info.stPROMOTION.nTEAM;

        if ((int)Temp_Info.stPROMOTION.nKIND != 0)
        {
            hInfo.enEat_Kind = (CPIECE.PIECES)Temp_Info.stPROMOTION.nKIND;
            hInfo.enEat_Team = (CPIECE.CO_TEAM)Temp_Info.stPROMOTION.nTEAM;
        }

        // Unlike Set_PieveMove, the table is written from the entry's enEat_Kind whether or not
        // Move_Piece succeeded.
        _Pieces_Mgr.Move_Piece(hInfo, true);

        _History_Mgr.Push_History(hInfo);

        _enTable[hInfo.nTo_Row, hInfo.nTo_Col] = hInfo.enEat_Kind;
        _enTable[hInfo.nFrom_Row, hInfo.nFrom_Col] = CPIECE.PIECES.PS_NOTHING;

        // A finished game leaves the watcher in PLAY_RESULT_WAIT.
        if (rData.nJANG == (int)enMOVERESULT.MOVERESULT_GAMEOVER)
            _Board_Step = BOARD_STEP.PLAY_RESULT_WAIT;
            
        return (true);
    }

    // 턴 수 표시
    public void Draw_MoveCnt(int nCnt)
    {
        // Zero or negative counts change nothing, so Init's call with 0 keeps the labels hidden.
        if(nCnt <= 0)
            return;

        // Only label 0 is tested; both labels and their colliders are switched on together.
        if(_lbMoveCnt[0].enabled == false && _lbMoveCnt[0].GetComponent<BoxCollider>().enabled == false)
        {
            _lbMoveCnt[0].enabled = true;
            _lbMoveCnt[1].enabled = true;
            _lbMoveCnt[0].GetComponent<BoxCollider>().enabled = true;
            _lbMoveCnt[1].GetComponent<BoxCollider>().enabled = true;
        }
            
        _lbMoveCnt[0].text = nCnt.ToString();
        _lbMoveCnt[1].text = nCnt.ToString();
    }

    /// <summary>
    /// eResult is 0 for a win, 1 for a loss and any other value for the draw sound.
    /// </summary>
    public void Set_GameResult(R_RESULTINFO info, bool bGiveup)
    {
        int eResult = 0;

        // nWIN of 0 or 1 names the winning serial; any other value is passed on unchanged as the
        // result code. For my serial 1 and nWIN 0 the result is 1, a loss, while watchers always
        // get 0.
        if (info.nWIN != 0 && info.nWIN != 1)
            eResult = info.nWIN;
        else
        {
            int serial = _MyPlayerInfo.GetSerial();
            eResult = serial == info.nWIN ? 0 : 1;
            if (serial >= gPTBuffer.MAX_USER) eResult = 0;
        }

        _Turn.TurnClear();
        _MovePoint_Mgr.Clear();
        _Pieces_Mgr.SelectClear();

        if (eResult == 1)
            SOUND.Instance.play(SOUNDIDX.VS_LOSE, 0f, (int)gPTBuffer.stMyInfo.nSex);
        else if (eResult == 0)
            SOUND.Instance.play(SOUNDIDX.VS_WIN, 0f, (int)gPTBuffer.stMyInfo.nSex);
        else
            SOUND.Instance.play(SOUNDIDX.VS_DRAW, 0f, (int)gPTBuffer.stMyInfo.nSex);

        REC_DLG_RESULT.Instance.Set(info, eResult, bGiveup, 5f);
        REC_DLG_RESULT.Instance.gameObject.SetActive(true);
    }

    // 상대방 정보 변경
    public void Set_PlayerInfo(stMATCHUSERINFO info)
    {
       CPLAYER pPlayer = _find_Player(info.szID);
       if (pPlayer != null) 
            pPlayer.UpdateInfo(info);
    }

    // 히스토리기록 위치 강제 변경
    public void Set_HistoryPos(int nPos)
    {        
        _History_Mgr.Set_History_Pos(nPos);
    }

    // 시간 처리 중단 (Player 세분화)
    public void Set_MatchTimeAni(bool bAniStart)
    {
        // Only seated players, serial below MAX_USER, animate their clocks.
        for (int Temp_Ser = 0; Temp_Ser < _ListPlayer.Count; Temp_Ser++)
        {
            if (_ListPlayer[Temp_Ser].GetSerial() < gPTBuffer.MAX_USER)
                _ListPlayer[Temp_Ser].Set_MatchTimeAni(bAniStart);
        }
    }

    /// <summary>
    /// Same seated-only rule for the return count animation.
    /// </summary>
    public void Set_ReturnCntAni(bool bAniStart)
    {
        for (int Temp_Ser = 0; Temp_Ser < _ListPlayer.Count; Temp_Ser++)
        {
            if (_ListPlayer[Temp_Ser].GetSerial() < gPTBuffer.MAX_USER)
                _ListPlayer[Temp_Ser].Set_ReturnCntAni(bAniStart);
        }
    }

    // 중지 모드
	public bool Step_Stop()
	{
		_Board_Step = BOARD_STEP.PLAY_STOP;
		return (true);
	}

    // 시작 기다리기 모드
	public bool Step_StartWait()
	{
		_Board_Step = BOARD_STEP.PLAY_START_WAIT;
		return (true);
	}
    // 차례 기다리기 모드
	public bool Step_TurnWait()
	{
		_Board_Step = BOARD_STEP.PLAY_TURN_WAIT;
		return (true);
	}
    // 말 선택 모드
	public bool Step_Reg()
	{
		_Board_Step = BOARD_STEP.PLAY_REG;

        // Entering PLAY_REG turns my turn on in the piece manager; Step_Reg_Wait turns it off.
        _Pieces_Mgr.SetMyTurn(true);

		return (true);
	}
    // 말 선택 기다리기 모드
	public bool Step_Reg_Wait()
	{
		_Board_Step = BOARD_STEP.PLAY_REG_WAIT;

        _Pieces_Mgr.SetMyTurn(false);

		return (true);
	}
    // 결과 모드
	public bool Step_Result()
	{
		_Board_Step = BOARD_STEP.PLAY_RESULT;

        CPLAYER pPlayer = null;
        // Stops the clocks of serials 0 to 9, which covers every seated serial while MAX_USER is
        // at most 10.
        for (int Ser = 0; Ser < 10; Ser++)
        {
            pPlayer = _find_Player(Ser);
            if (pPlayer != null) pPlayer.stop_Time();
        }
		return (true);
	}
    // 결과 기다리기 모드
	public bool Step_ResultWait()
	{
		_Board_Step = BOARD_STEP.PLAY_RESULT_WAIT;
		return (true);
	}
    // 서버 응답 기다리기 모드
	public bool Step_Response_Wait(int nType)
	{
        // The step before waiting is saved for Rec_Response. Calls must alternate with
        // Rec_Response: a second call would save PLAY_REPONSE_WAIT itself and lose the earlier
        // step.
        _Prev_Step = _Board_Step;
		_Board_Step = BOARD_STEP.PLAY_REPONSE_WAIT;

        REC_DLG_RESPONSE.Instance.Show(string.Empty, GTEXT.get(GTEXTIDX.T_CTMSG_RESPONSE));
        GameMain.Instance._set_DlgShow(REC_DLG_RESPONSE.Instance.gameObject, true);

		return (true);
	}
    // 서버 응답 기다림 클리어
    public bool Rec_Response()
    {
        // Returns false and changes nothing when no response is awaited.
        if (_Board_Step != BOARD_STEP.PLAY_REPONSE_WAIT) return (false);
        _Board_Step = _Prev_Step;

       return (true);
    }

    public void Play_GameCheck(int nType)
    {
        // All three overlays are hidden first, so at most one shows; a type outside 0 to 2 only
        // hides them.
        _sprCheck.enabled = false;
        _sprCheckMate.enabled = false;
        _sprCheckEvade.enabled = false;        
        
        if (nType == 0)
        {
            _sprCheck.enabled = true;
            AniAlpha aniAlpha = new AniAlpha();
            aniAlpha.Setting(_sprCheck, 0xFF, 250, 1.5f, 0xFF, 0xFF, 0xFF);
            aniAlpha.Start(0, true);

            GameMain._g_AniMgr.AddAni(_sprCheck, aniAlpha);
        }
        else if (nType == 1)
        {
            _sprCheckEvade.enabled = true;
            AniAlpha aniAlpha = new AniAlpha();
            aniAlpha.Setting(_sprCheckEvade, 0xFF, 250, 1.5f, 0xFF, 0xFF, 0xFF);
            aniAlpha.Start(0, true);

            GameMain._g_AniMgr.AddAni(_sprCheckEvade, aniAlpha);
        }
        else if (nType == 2)
        {
            _sprCheckMate.enabled = true;
            AniAlpha aniAlpha = new AniAlpha();
            aniAlpha.Setting(_sprCheckMate, 0xFF, 250, 1.5f, 0xFF, 0xFF, 0xFF);
            aniAlpha.Start(0, true);

            GameMain._g_AniMgr.AddAni(_sprCheckMate, aniAlpha);
        }

        // Check and evade share one sound; checkmate plays a voice clip chosen with the stored
        // nSex value.
        if (nType == 0)
            SOUND.Instance.play(SOUNDIDX.NS_CHECK);
        else if (nType == 1)
            SOUND.Instance.play(SOUNDIDX.NS_CHECK);
        else if (nType == 2)
            SOUND.Instance.play(SOUNDIDX.VS_CHECKMATE, 0, gPTBuffer.stMyInfo.nSex);
    }

    // 말 차기
    public bool Set_HistoryTable()
    {
        // Rebuilds every piece from the starting layout in _enTable_Tmp, so a replay always begins
        // at move zero; the first MakePiece failure returns false with the board half built.
        _Pieces_Mgr.Pieces_Clear();
        
         for (int row = 0; row < 8; row++)
        {            
            for (int col = 0; col < 8; col++)
            {
                _enTable[row, col] = _enTable_Tmp[row, col];
                if (_enTable[row, col] != CPIECE.PIECES.PS_NOTHING && _enTable[row, col] != CPIECE.PIECES.PS_BOUNDARY)
                {
                    if (_Pieces_Mgr.MakePiece(col, row, _enTable[row, col]) != true)
                    {
                        
                        return (false);
                    }
                }
            }
        }
        _MovePoint_Mgr.Clear();
        // 2015-02-01 재현 팔때 티나서
        _Pieces_Mgr.Chk_MovedPiece(false, -1, -1);
        _Pieces_Mgr.Chk_SelectPiece(false, -1, -1);

        // The board is left in the same watcher mode Set_Table uses for side viewers.
        _Pieces_Mgr.SetWatcher();
        
        return (true);
    }

    // 2015-01-28 기보 재현 백방향에서 오는 명령을 처리합니다
    public bool Play_History(int nType)
    {
        // Replay is refused while the board is stopped.
        if (Get_Step() == BOARD_STEP.PLAY_STOP) return (false);

        // Start_HistoryPlay turns the command into the number of moves to show; a negative number
        // refuses the replay.
        int nPos = _History_Mgr.Start_HistoryPlay(nType);
        if (nPos < 0) return (false);

        Set_HistoryTable();
        
        _Pieces_Mgr.PieceCntClear();

        // 0 이면 처음
        if (nPos == 0) return (true);

        stHistory Result = null;
        // Moves before the last are applied silently and only the last shows check effects: for
        // nPos 3, entries 0 and 1 are applied plainly and entry 2 with effects.
        for (int nCnt = 0; nCnt < nPos - 1; nCnt++)
        {
            Result = _History_Mgr.Get_History(nCnt);
            Set_HistoryMove(Result, false);
        }

        Result = _History_Mgr.Get_History(nPos - 1);
        Set_HistoryMove(Result, true);

        return (true);
    }

    // 2015-01-28 히스토리 한수 이동 시키기
    public bool Set_HistoryMove(stHistory Result, bool bCheckAni)
    {
        // A null entry returns false.
        if (Result == null) return (false);

        _Pieces_Mgr.Move_Piece(Result, true);
        // The piece moves by copying the source square; a promotion then overwrites the
        // destination with the promoted kind.
        _enTable[Result.nTo_Row, Result.nTo_Col] = _enTable[Result.nFrom_Row, Result.nFrom_Col];
        _enTable[Result.nFrom_Row, Result.nFrom_Col] = CPIECE.PIECES.PS_NOTHING;
        if(Result.enPromotion_Kind != CPIECE.PIECES.PS_NOTHING)
        {
            _enTable[Result.nTo_Row, Result.nTo_Col] = Result.enPromotion_Kind;
        }

        // Overlays and the PLAY_RESULT_WAIT step apply only when bCheckAni is true.
        if (bCheckAni == true)
        {
            if (Result.nCheck != (int)enMOVERESULT.MOVERESULT_OK)
            {
                Play_GameCheck(Result.nCheck-2);
            }

            if(Result.nCheck == (int)enMOVERESULT.MOVERESULT_GAMEOVER)
            {
                _Board_Step = BOARD_STEP.PLAY_RESULT_WAIT;
            }
        }

        return (true);
    }

    // 2015-01-29 히스토리 적용 중 클릭 안되게 하기 위해 적용
    public void Set_HistoryPlay(bool bPlay)
    {
        _History_Mgr.Set_Play(bPlay);
    }

    // 2015-02-01 기보상 사용하는 총수 반환
    public int Get_HistorySize()
    {
        return _History_Mgr.Get_HistorySize();
    }

    // 2015-02-01 실제 기보 재현중 몇수째인지 반환
    public int Get_HistoryPos()
    {
        return _History_Mgr.Get_PlayHistory_Pos();
    }

    // Private Function
    // Plyaer 제어
    public void _add_Player(CPLAYER AddPlayer)
    {
        // The list always takes the player, while the ID map keeps the first player seen for an
        // ID.
        _ListPlayer.Add(AddPlayer);
        string strID = AddPlayer.GetID();
        if (!_mpPlayer.ContainsKey(strID))
            _mpPlayer.Add(strID, AddPlayer);

        // A player flagged host becomes the current host on arrival.
        if (AddPlayer.isHost())
        {
            Set_CurrentHost(AddPlayer);
        }

        // Watchers and admins are added without moving anyone; a seated non-admin re-seats
        // everyone and reapplies the match options once they are set.
        if (AddPlayer.GetSerial() >= gPTBuffer.MAX_USER && AddPlayer.isAdmin() != 1)
        {
        }
        else if (AddPlayer.GetSerial() < gPTBuffer.MAX_USER && AddPlayer.isAdmin() != 1)
        {
            reset_userpos(false, null);
        }
    }

    /// <summary>
    /// Removes a player by ID. A seated non-admin leaving during play moves to _ListOutPlayer in
    /// disconnected state rather than being cleared, so its display stays until Init or Clear;
    /// leaving during PLAY_STOP plays the leave sound. Every other leaver has its objects cleared.
    /// </summary>
    public void _del_Player(string strID)
    {
        CPLAYER pOutPlayer = new CPLAYER();
        // An unknown ID leaves pOutPlayer null, so no list entry matches and nothing is cleared.
        _mpPlayer.TryGetValue(strID, out pOutPlayer);

        Debug.Log("del Player -> " + strID);

        bool isOutList = false;

        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            CPLAYER pCurrentPlay = _ListPlayer[nCnt];
            if (pCurrentPlay == pOutPlayer)
            {
                if (_ListPlayer[nCnt].isAdmin() != 1)
                {
                    if (_ListPlayer[nCnt].GetSerial() >= gPTBuffer.MAX_USER)
                    {
                    }
                    else
                    {
                        if (_Board_Step == BOARD_STEP.PLAY_STOP)
                        {
                            SOUND.Instance.play(SOUNDIDX.NS_USER_OUT);
                        }
                        else
                        {
                            pOutPlayer.SetDisconnect();
                            _ListOutPlayer.Add(pOutPlayer);
                            isOutList = true;
                        }
                    }
                }
                _ListPlayer.RemoveAt(nCnt);
                break;
            }
        }

        _mpPlayer.Remove(strID);

        if (isOutList == false && pOutPlayer != null)
        {
            pOutPlayer.ObjectClear();
        }

        _bChange = false;
    }

    /// <summary>
    /// Returns the first active player with this serial; with bOut, departed players are searched
    /// first, then active ones. Null when none match.
    /// </summary>
    public CPLAYER _find_Player(int nSerial, bool bOut = false)
    {
        CPLAYER ret = null;
        if (bOut == false)
        {
            for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
            {
                if (_ListPlayer[nCnt].GetSerial() == nSerial)
                {
                    ret = _ListPlayer[nCnt];
                    break;
                }
            }
        }
        else
        {
            ret = _find_OutPlayer(nSerial);
            if(ret == null)
            {
                for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
                {
                    if (_ListPlayer[nCnt].GetSerial() == nSerial)
                    {
                        ret = _ListPlayer[nCnt];
                        break;
                    }
                }
            }
        }
        

        return (ret);
    }
    /// <summary>
    /// Looks up active players through the ID map; with bOut, departed players are searched when
    /// the map has no match.
    /// </summary>
    public CPLAYER _find_Player(string strID, bool bOut = false)
    {
        CPLAYER ret = null;

        CPLAYER _mpResult = null;
        if (_mpPlayer.TryGetValue(strID, out _mpResult)) {
            ret = _mpResult;
        }
        
        if(ret == null && bOut==true)
        {
            ret = _find_OutPlayer(strID);
        }

        return (ret);
    }
    /// <summary>
    /// Matches on display position rather than serial.
    /// </summary>
    public CPLAYER _find_Player_pos(int nPos)
    {
        CPLAYER ret = null;
        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            if (_ListPlayer[nCnt].GetPos() == nPos)
            {
                ret = _ListPlayer[nCnt];
                break;
            }
        }

        return (ret);
    }
    public CPLAYER _find_OutPlayer(int nSerial)
    {
        CPLAYER ret = null;
        for (int nCnt = 0; nCnt < _ListOutPlayer.Count; nCnt++)
        {
            if (_ListOutPlayer[nCnt].GetSerial() == nSerial)
            {
                ret = _ListOutPlayer[nCnt];
                break;
            }
        }

        return (ret);
    }
    public CPLAYER _find_OutPlayer(string strID)
    {
        CPLAYER ret = null;
        for (int nCnt = 0; nCnt < _ListOutPlayer.Count; nCnt++)
        {
            if (_ListOutPlayer[nCnt].GetID() == strID)
            {
                ret = _ListOutPlayer[nCnt];
                break;
            }
        }

        return (ret);
    }
    
    /// <summary>
    /// Maps a serial to a display position relative to me. Negative serials give -1 and watcher
    /// serials return themselves. Seated serials rotate so my own seat is position 0, and a watcher
    /// rotates around the host instead. For MAX_USER of 2 and my serial 1: serial 1 gives (2 - 1 +
    /// 1) % 2 = 0 and serial 0 gives (2 - 1 + 0) % 2 = 1.
    /// </summary>
    public int _getPos(int nSerial)
    {
	int nRet = -1;// 2014-10-14

        if (nSerial < 0)
            return -1;
        if (nSerial >= gPTBuffer.MAX_USER)
            return nSerial;

		if( nSerial < gPTBuffer.MAX_USER )
		{
			if( _nMySerial < gPTBuffer.MAX_USER )
			{
				nRet = (gPTBuffer.MAX_USER - _nMySerial + nSerial) % gPTBuffer.MAX_USER;
		}
		else
		{
			nRet = (gPTBuffer.MAX_USER - _nHostSerial + nSerial) % gPTBuffer.MAX_USER;
		}
		}

        return nRet;// 2014-10-14
    }
    /// <summary>
    /// Re-initialises every active player at the position _getPos gives now and re-marks the host;
    /// when pIn is given, a player with pIn's serial but a different ID is skipped.
    /// </summary>
    public void reset_userpos(bool bposset, stCHANGEPOS pIn)
    {
        CPLAYER pPlayer = null;
        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            pPlayer = _ListPlayer[nCnt];
            if (pIn != null && pPlayer.GetSerial() == pIn.nUSERSERIAL && pPlayer.GetID() != pIn.szUSERID)
                continue;

            Debug.Log(" reset_userpos -> " + pPlayer.GetID() + " init()");

            pPlayer.Init(_getPos(pPlayer.GetSerial()), false);

            if (pPlayer.isHost() == true)
            {
                Set_CurrentHost(pPlayer);
            }
        }

        // 경기 시작 후 자리 변경이 생겼을경우 경기 정보를 리셋해주어야 한다.
        if (bposset || !_bSetOption)
            return;

        // Recomputes seat teams, my view team and every seated clock exactly as Set_Match does,
        // from the stored options.
        _aTeam[0] = (CPIECE.CO_TEAM)_stMatchOption.stTEAM.nTEAM_0;
        _aTeam[1] = (CPIECE.CO_TEAM)_stMatchOption.stTEAM.nTEAM_1;

        // 사이드 뷰어일 경우 호스트유저 팀 설정
        if (_MyPlayerInfo.GetSerial() < gPTBuffer.MAX_USER)
        {
            _enMy_Team = _aTeam[_MyPlayerInfo.GetSerial()];
            _Turn.Turn_Init(_enMy_Team, _MyPlayerInfo.GetPos());
        }
        else
        {
            _enMy_Team = _aTeam[_nHostSerial];
            _Turn.Turn_Init(_enMy_Team, _nHostSerial);
        }

        _Pieces_Mgr.SetTeam(_enMy_Team);
        _Pieces_Mgr.Set_EatenPiece_Team(_enMy_Team);

        for (int nCnt = 0; nCnt < gPTBuffer.MAX_USER; nCnt++)
        {
            CPLAYER pPlayer1 = _find_Player(nCnt);
            if (pPlayer1 != null)
            {
                pPlayer1.Set_ReturnCnt(_stMatchOption.stRETURNCNT.lCNT[_stMatchOption.stRETURNCNT.nSEL].nDATA);

                stSR_BYTE Temp_stLIMITTIME = _stMatchOption.stLIMITTIME.lTIME[_stMatchOption.stLIMITTIME.nSEL];
                float MainTime = Temp_stLIMITTIME.nDATA * 1000 * 60;
                stSR_BYTE Temp_stSECTIME = _stMatchOption.stSECTIME.lTIME[_stMatchOption.stSECTIME.nSEL];
                float SecTime = Temp_stSECTIME.nDATA * 1000;

                stSR_BYTE Temp_stSECCNT = _stMatchOption.stSECCNT.lCNT[_stMatchOption.stSECCNT.nSEL];
                int SecCnt = Temp_stSECCNT.nDATA;

                // 시간 초기화
                pPlayer1.set_Time((int)MainTime, (int)SecTime, SecCnt);
            }
        }
    }

    /// <summary>
    /// Smallest money held by players with a serial below 10; 0 when there are none.
    /// </summary>
    public long get_have_MinMoney()
    {
        CPLAYER pCountPlayer = null;
        int iResult = 0;
        long iMinMoney = 0;

        for (int nCnt = 0; nCnt < _ListPlayer.Count; nCnt++)
        {
            pCountPlayer = _ListPlayer[nCnt];
            if (pCountPlayer.GetSerial() < 10)
            {
                if (iResult == 0)
                    iMinMoney = pCountPlayer.GetMoney();
                else
                {
                    if (iMinMoney > pCountPlayer.GetMoney())
                        iMinMoney = pCountPlayer.GetMoney();
                }
                iResult++;
            }
        }

        return iMinMoney;
    }

    public long get_MatchMoney()
    {
        // Stake of the selected bet entry, joined from its high and low parts by FUNCTION.__INT64.
        stSR_MONEY pOptionMatchMoney = _stMatchOption.stBET.lMONEY[_stMatchOption.stBET.nSEL];
        long uiMatchMoney = FUNCTION.__INT64(pOptionMatchMoney.nHIMONEY, pOptionMatchMoney.nLOMONEY);

        return (uiMatchMoney);
    }

    public long get_MatchAnte(int nIndex)
    {
        // Indexes outside the bet list give 0.
        if (nIndex < 0 || _stMatchOption.stBET.lMONEY.Count <= nIndex)
            return 0;

        stSR_MONEY pOptionMatchMoney = _stMatchOption.stBET.lMONEY[nIndex];
        long uiMatchMoney = FUNCTION.__INT64(pOptionMatchMoney.nHIMONEY, pOptionMatchMoney.nLOMONEY);

        return (uiMatchMoney);
    }

    // 매치에 참가중인 명수
    public int Get_GamePlayerCnt()
    {
        int nCnt = 0;

        for (int Temp_Ser = 0; Temp_Ser < _ListPlayer.Count; Temp_Ser++)
        {
            CPLAYER pCurrentUser = _ListPlayer[Temp_Ser];
            if (pCurrentUser.GetSerial() < gPTBuffer.MAX_USER)
                nCnt++;
        }

        return (nCnt);
    }

    public List<CPLAYER> Get_WatcherList()
    {
        // Watchers are the players with a serial at or above MAX_USER, in list order.
        List<CPLAYER> pWatcherList = new List<CPLAYER>();

        CPLAYER pCheckPlayer = null;
        for (int Temp_Ser = 0; Temp_Ser < _ListPlayer.Count; Temp_Ser++)
        {
            pCheckPlayer = _ListPlayer[Temp_Ser];
            if (pCheckPlayer.GetSerial() >= gPTBuffer.MAX_USER)
                pWatcherList.Add(pCheckPlayer);
        }

        return pWatcherList;
    }

    // 2015.07
    private void SetLanguage()
    {
        // Indonesian uses the unsuffixed sprite names and every other language the _en ones;
        // MakePixelPerfect resizes each sprite to its new image.
        if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
        {
            _sprCheck.spriteName = "S_Check";
            _sprCheck.MakePixelPerfect();
            _sprCheckEvade.spriteName = "S_Evade";
            _sprCheckEvade.MakePixelPerfect();
            _sprCheckMate.spriteName = "S_CheckMate";
            _sprCheckMate.MakePixelPerfect();
        }            
        else
        {
            _sprCheck.spriteName = "S_Check_en";
            _sprCheck.MakePixelPerfect();
            _sprCheckEvade.spriteName = "S_Evade_en";
            _sprCheckEvade.MakePixelPerfect();
            _sprCheckMate.spriteName = "S_CheckMate_en";
            _sprCheckMate.MakePixelPerfect();
        }
    }
}
