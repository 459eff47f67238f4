using UnityEngine;
using System.Collections.Generic;

public class GameLobbyOptionFilter : MonoBehaviour {

	/// <summary> UIButton.OnBtnOptionAnte </summary>
	public UIButton		ubOptionAnte;

	/// <summary> UIButton.OnBtnOptionRule </summary>
	public UIButton		ubOptionRule;

	/// <summary> UIButton.OnBtnOptionEntry </summary>
	public UIButton		ubOptionEntry;

	/// <summary> 안티표시문자열 </summary>
	public UILabel		ulAnte;

	/// <summary> 룰표시문자열 </summary>
	public UILabel		ulRule;

	/// <summary> 입장인원표시문자열 </summary>
	public UILabel		ulEntry;

	/// <summary> 앤티변경화살표 </summary>
	public UISprite		usArrowAnte;

	/// <summary> 룰변경화살표 </summary>
	public UISprite		usArrowRule;

	/// <summary> 인원변경화살표 </summary>
	public UISprite		usArrowEntry;

	/// <summary> 앤티표시 '금' 마크 </summary>
	public UISprite		usGoldMarkAnte;

	/// <summary> 입장인원표시옆의 '명' 글자 </summary>
	public UISprite		usPlayersMark;

	/// <summary> 앤티옵션리스트 (안티옵션이 여러개 있다.) </summary>
	private List<string> listAnte;

	/// <summary> 실제머니리스트 </summary>
	private List<long>	listAnteMoney;

	/// <summary> 룰옵션리스트 </summary>
	private List<string> listRule;

	/// <summary> 입장인원옵션리스트 </summary>
	private List<string> listEntry;

	/// <summary> 안티옵션리스트 포커스인덱스 </summary>
	private static int listAnteFocus;

	/// <summary> 룰옵션리스트 포커스인덱스 </summary>
	private static int listRuleFocus;

	/// <summary> 입장인원옵션리스트 포커스인덱스 </summary>
	private static int listEntryFocus;

	/// <summary> 함수에서 이 변수의 static 를 사용하겠다. </summary>
	public static GameLobbyOptionFilter Instance = null;

	void Awake(){

		Instance = this;

		listAnte = new List<string> ();
		listAnteMoney = new List<long> ();
		listRule = new List<string> ();
		listEntry = new List<string> ();
	}

	// Use this for initialization
	void Start () {

		// The focus indices are static, so they carry the last visit's choice into this new
		// instance. They are zeroed for InitializeOption, whose SetFocus calls overwrite them.
		// They are put back afterwards unless the previous scene was SCMainHome.
		int		nTmpAnteListCopy = listAnteFocus;
		int		nTmpRuleListCopy = listRuleFocus;
		int		nTmpEntryListCopy = listEntryFocus;

		listAnteFocus = 0;
		listRuleFocus = 0;
		listEntryFocus = 0;

		// init
		InitializeOption ();

		// copy additional values.
		if( gPTBuffer.LastSceneName().Equals("SCMainHome") == false ){
			listAnteFocus = nTmpAnteListCopy;
			listRuleFocus = nTmpRuleListCopy;
			listEntryFocus = nTmpEntryListCopy;
		}

		// repositioning buttons.
		if( gPTBuffer.isGameCovua() ){

			// 입 앤티, 입장 버튼
			ubOptionAnte.gameObject.transform.localPosition = new Vector3(ubOptionAnte.gameObject.transform.localPosition.x, 124, ubOptionAnte.gameObject.transform.localPosition.z );

			ubOptionRule.gameObject.transform.localPosition = new Vector3(ubOptionRule.gameObject.transform.localPosition.x, 32, ubOptionRule.gameObject.transform.localPosition.z );
		}

		UpdateOptionInfos();


		// The buttons stay off until SetAnteList supplies the ante options and re-enables them.
		EnableOptionButtons (false);

	}

	/// <summary> 앤티아이템과 현재 선택된 아이템이 겹친다면,업데이트 한다. </summary>
	/// <returns>The focus ante.</returns>
	/// <param name="szAnte">Sz ante.</param>
	int SetFocusAnte( string szAnte )
	{
		// Focus falls back to 0 when no entry matches. This includes a null or unknown saved
		// string, and it means the "all" option. The same holds for the other SetFocus methods.
		listAnteFocus = 0;
		for (int i = 0; i < listAnte.Count; i++) {

			if( listAnte[i].Equals(szAnte)){
				listAnteFocus = i;
				break;
			}
		}

		return listAnteFocus;
	}


	/// <summary> 룰 아이템과 현재 선택된 아이템이 겹친다면,업데이트 한다. </summary>
	/// <returns>The focus rule.</returns>
	/// <param name="szRule">Sz rule.</param>
	int SetFocusRule( string szRule )
	{
		listRuleFocus = 0;
		for (int i = 0; i < listRule.Count; i++) {
			
			if( listRule[i].Equals(szRule)){
				listRuleFocus = i;
				break;
			}
		}
		
		return listRuleFocus;
	}

	/// <summary> 입장인원 아이템과 현재 선택된 아이템이 겹친다면,업데이트 한다. </summary>
	/// <returns>The focus entry.</returns>
	/// <param name="szEntry">Sz entry.</param>
	int SetFocusEntry( string szEntry )
	{
		listEntryFocus = 0;
		for (int i = 0; i < listEntry.Count; i++) {
			
			if( listEntry[i].Equals(szEntry)){
				listEntryFocus = i;
				break;
			}
		}
		
		return listEntryFocus;
	}

	/// <summary>
	/// 옵션 초기화.
	/// </summary>
	void InitializeOption(){

		// The first rule entry is the "all rules" wildcard. The matching checks in
		// CanEnableRoomList depend on its text.
		listRule = new List<string> ();

		if( gPTBuffer.isGameCovua() )
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_2));
		else
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE));

		string szRoomListRuleIndex = Config.getString(CONFIGIDX.OPTION_RULE);
		
		switch( gPTBuffer.GAMECODE )
		{
		case GAME.PLAY_TYPE_GO: // 50포


			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_CLASSIC_PHOM) );
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_HEART_PHOM) );
			
			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else if( szRoomListRuleIndex.Equals("1") ) // 정통
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_CLASSIC_PHOM) );
			else // 19끝
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_HEART_PHOM) );
			
			break;

		case GAME.PLAY_TYPE_YH:	//맞추@


			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION) );
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION) );
			
			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else if( szRoomListRuleIndex.Equals("1") ) // 정통
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION) );
			else // 미션
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION) );
			
			break;

		//11월 3일 바둑 GAMECODE 6 항목중 입장인원 5,10,30,50 미지원바둑 항목 삭제 의뢰
		case GAME.PLAY_TYPE_CHESS:  // 바둑 GAMECODE 6
		//12월 11일 장기 GAMECODE 14 항목중 입장인원 5,10,30,50 미지원장기 항목 삭제 의뢰
		case GAME.PLAY_TYPE_JANGGI:  // 장기 GAMECODE 14

			// The rule option for these games is a number string. It matches the nRULE4 value that
			// GetRoomRuleString returns.
			listRule.Add( "5" );
			listRule.Add( "10" );
			listRule.Add( "30" );
			
			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_2) );
			else if( szRoomListRuleIndex.Equals("1") )  //후원자 게임
				SetFocusRule( "5" ); 
			else if( szRoomListRuleIndex.Equals("2") ) //개인간 연습
				SetFocusRule( "10" );
			else  //nRULE3 == 3 3매치 연속전
				SetFocusRule( "30" );

			break;
		case GAME.PLAY_TYPE_BIXA:
			
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA) );
			
			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else // 미션
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA) );

			break;

		//2013.01.14 추가 - 포카(5포커:0, 7포커:1)
		case 15:

			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER) );
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER) );

			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else if( szRoomListRuleIndex.Equals("1") ) // 5포커
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER) );
			else // 7포커
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER) );

			break;
			
		case GAME.PLAY_TYPE_BACCARAT:
			
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW) );
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK) );
			
			if( szRoomListRuleIndex.Equals("0") )
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else if( szRoomListRuleIndex.Equals("1") ) // 드로우식
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW) );
			else  //블록식
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK) );
			
			break;

		//2012.04.06 99쯔 추가
		case GAME.PLAY_TYPE_99:
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL)) ;
			listRule.Add( LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST)) ;
			
			if( szRoomListRuleIndex.Equals("0") ) // 레이트
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE) );
			else if( szRoomListRuleIndex.Equals("1") )
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL) );
			else   // 빠른 전략
				SetFocusRule( LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST) );
			
			break;
        // 으라차차 세븐포커 추가
        case GAME.PLAY_TYPE_EDD_SEVEN:
            break;
        }

		listEntry = new List<string> ();

		if( gPTBuffer.isGameCovua() ){

			listEntry.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER_2) );

			listEntry.Add( "1" );
			listEntry.Add( "3" );
			listEntry.Add( "5" );

			string szPlayerCountIndex = Config.getString(CONFIGIDX.OPTION_USER);

			if( szPlayerCountIndex.Equals("1") ) // 1
				SetFocusEntry( "1" );
			else if( szPlayerCountIndex.Equals("2") ) // 3
				SetFocusEntry( "3" );
			else if( szPlayerCountIndex.Equals("3") ) // 5
				SetFocusEntry( "5" );
			else
				SetFocusEntry( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER_2) );

		}else{

			listEntry.Add( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER) );
			
			// 입장 인원
			if( gPTBuffer.GAMECODE == GAME.PLAY_TYPE_99 ){
				// This game always offers counts 1 to 6. Other games offer 1 to MAX_USER-1. For
				// example, MAX_USER 5 gives 1, 2, 3 and 4.
				for( int i = 0; i < 6; i++ ){
					listEntry.Add( (i+1).ToString() );
				}
			}else{
				for( int i = 0; i < gPTBuffer.MAX_USER-1; i++ ){
					listEntry.Add( (i+1).ToString() );
				}
			}

			string szPlayerCountIndex = Config.getString(CONFIGIDX.OPTION_USER);

			if( szPlayerCountIndex.Equals("0") ) // 전체
				SetFocusEntry( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER) );
			else
				SetFocusEntry( Config.getString(CONFIGIDX.OPTION_USER) );
		}

		listAnte = new List<string> ();
	}


	/// <summary>
	/// 게임의 룸 스트럭쳐를 이용 해 게임마다 타입을 반환한다.
	/// </summary>
	/// <returns>The room rule string.</returns>
	/// <param name="srd">Srd.</param>
	string GetRoomRuleString( stGAMEROOMINFO srd )
	{
		string name = string.Empty;
		switch (gPTBuffer.GAMECODE) {
		case GAME.PLAY_TYPE_GO: // 50포
			if( srd.nRULE2 == 0 )
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_CLASSIC_PHOM);
			else
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_HEART_PHOM);
			break;
		case GAME.PLAY_TYPE_YH: // 맞추
			if( srd.nRULE1 == 0 )
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
			else
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
			break;
		case GAME.PLAY_TYPE_CHESS: // 바둑
		case GAME.PLAY_TYPE_JANGGI: // 장기
			name = srd.nRULE4.ToString();
			break;
	
		case GAME.PLAY_TYPE_BIXA: // 비사치기
			name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
			break;

			//2013.01.14 추가 - 포카(5포커:0, 7포커:1)
		case 15:
			if( srd.nRULE4 == 0 )
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
			else
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
			break;
			
		case GAME.PLAY_TYPE_BACCARAT: // 바카라
			if( srd.nRULE1 == 0 )
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
			else if( srd.nRULE1 == 1 )
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_MUGGINS);
			else
				name = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);
			break;
			
		case GAME.PLAY_TYPE_99: // 99쯔
			if( srd.nRULE1 == 0 )
				name = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
			else
				name = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
			break;
            // 으라차차 세븐포커 추가
        case GAME.PLAY_TYPE_EDD_SEVEN:
            break;
		}
		return name;
	}

	/// <summary>
	/// 게임의 룸 스트럭쳐Ext를 이용 해 게임마다 타입을 반환한다.
	/// </summary>
	/// <returns>The room rule string ext.</returns>
	/// <param name="srd">Srd.</param>
	string GetRoomRuleStringExt( stGAMEROOMINFOEXT srd )
	{
		string szRet = string.Empty;
		
		// int룰형태로 값이 들어오기에 통합서버에 맞게 switch문 사용 하지 않고 한번에 처리 함
		if( srd.nRULE1 == 0 ){
			szRet = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
		}
		else {
			szRet = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
		}
		
		return szRet;
	}


	/// <summary> UIButton event. 버튼들을 끄고 켜고 한다. </summary>
	/// <param name="onOff">If set to <c>true</c> 켜고 끄고.</param>
	public void EnableOptionButtons( bool onOff )
	{
		ubOptionAnte.isEnabled = onOff;
		ubOptionRule.isEnabled = onOff;
		ubOptionEntry.isEnabled = onOff;

		if (onOff == true) {

			Debug.Log( "EnableOptionButtons, ante focus=" + listAnteFocus + ", RuleFocus=" + listRuleFocus + ", EntryFocus=" + listEntryFocus );

			// A re-sort is only requested when some filter is not at "all". With every focus at 0
			// the list needs no filtering.
			if (listAnteFocus > 0 || listRuleFocus > 0 || listEntryFocus > 0) {
				GameLobbyRoomInfos.Instance.ChangeOptionReSort();
			}
		}
	}


	/// <summary> 방리스트 (서버에서 받은) 구조체를 필터할 수 있는 값인지 체크 한다. </summary>
	/// <returns><c>true</c>, if enable room list was cané, <c>false</c> otherwise.</returns>
	/// <param name="info">Info.</param>
	public bool CanEnableRoomList( stGAMEROOMINFO info ){

		//앤티.
		long	antMoney = -1;
		if( listAnteFocus > 0 ){
			// Index 0 of listAnte is the "all antes" entry, which has no money, so listAnteMoney
			// is offset by one. For example, focus 2 reads listAnteMoney[1].
			antMoney = listAnteMoney[listAnteFocus-1];
		}
		
		//룰.
		string	ruleFocus = ulRule.text;

		//명수.
		string	maxCntFocus = ulEntry.text;

		// 입력된 파라미터들.
		long	money	= gPTBuffer.__INT64(info.nHIPANMONEY, info.nLOPANMONEY);
		string	rule	= GetRoomRuleString(info);
		string	cnt		= info.nCURCNT.ToString();

		bool	bRet	= false;

		if( gPTBuffer.GAMECODE == GAME.PLAY_TYPE_JANGGI || gPTBuffer.GAMECODE == GAME.PLAY_TYPE_CHESS ){

			// For these two games the player-count filter is compared with nRULE5 instead of the
			// current player count.
			cnt = info.nRULE5.ToString();

			// A room passes only if all three filters match. Each filter is a wildcard when the
			// label shows the "all" text. Matching compares the label text, not the index, so the
			// label must already be updated by UpdateOptionInfos.
			if( ruleFocus.Equals ( LTEXTUI.get (LTEXTUIIDX.COMMON_T_RULE_2) ) || (ruleFocus.Equals (rule)) ){
				// A negative antMoney means no ante filter is set. A zero ante is a real filter
				// value.
				if( antMoney < 0 || antMoney == money ){
					if( maxCntFocus.Equals( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER_2) ) || maxCntFocus.Equals (cnt) ){
						bRet = true;
					}
				} 
			}
	
		}else{

			if( ruleFocus.Equals ( LTEXTUI.get (LTEXTUIIDX.COMMON_T_RULE) ) || (ruleFocus.Equals (rule)) ){
				if( antMoney < 0	|| antMoney == money ){
					if( maxCntFocus.Equals( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER) ) || maxCntFocus.Equals (cnt) ){
						bRet = true;
					}
				} 
			}
		}

		return bRet;
	}


	/// <summary> 방리스트 (서버에서 받은) 구조체를 필터할 수 있는 값인지 체크 한다. (스레드 별)</summary>
	/// <returns><c>true</c>, if enable room list was cané, <c>false</c> otherwise.</returns>
	/// <param name="info">Info.</param>
	public bool CanEnableRoomListExt( stGAMEROOMINFOEXT info ){
		
		//앤티.
		long	antMoney = -1;
		if( listAnteFocus > 0 ){
			antMoney = listAnteMoney[listAnteFocus-1];
		}
		
		//룰.
		string	ruleFocus = ulRule.text;
		
		//명수.
		string	maxCntFocus = ulEntry.text;
		
		// 입력된 파라미터들.
		long money	= gPTBuffer.__INT64(info.nHIPANMONEY, info.nLOPANMONEY);
		string rule	= GetRoomRuleStringExt(info);
		string cnt	= info.nCURCNT.ToString();
		
		bool	bRet	= false;
		
		if( gPTBuffer.GAMECODE == GAME.PLAY_TYPE_JANGGI || gPTBuffer.GAMECODE == GAME.PLAY_TYPE_CHESS ){
			
			cnt = info.nRULE5.ToString();
			
			if( ruleFocus.Equals ( LTEXTUI.get (LTEXTUIIDX.COMMON_T_RULE_2) ) || (ruleFocus.Equals (rule)) ){
				if( antMoney < 0 || antMoney == money ){
					if( maxCntFocus.Equals( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER_2) ) || maxCntFocus.Equals (cnt) ){
						bRet = true;
					}
				} 
			}
			
		}else{
			
			if( ruleFocus.Equals ( LTEXTUI.get (LTEXTUIIDX.COMMON_T_RULE) ) || (ruleFocus.Equals (rule)) ){
				if( antMoney < 0	|| antMoney == money ){
					if( maxCntFocus.Equals( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLUSER) ) || maxCntFocus.Equals (cnt) ){
						bRet = true;
					}
				} 
			}
		}
		
		return bRet;
	}



	/// <summary> 화면을 업데이트 한다. </summary>
	public void UpdateOptionInfos()
	{
		// 앤티
		if( listAnte.Count > 0 )
		{
			if( listAnteFocus == 0 ){

				ulAnte.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI);

				usGoldMarkAnte.enabled = false;

			}else{

				long antMoney = listAnteMoney[listAnteFocus-1];

				// Values under 100 are shown as they are with the silver mark. Values of 100 or
				// more are divided by 100 and shown with the gold mark. For example, 2500 shows as
				// 25 with gold, and 50 shows as 50 with silver.
				if( antMoney < 100 ){
					if( antMoney == 0 ){
						// 0안티 0 A 표시
						ulAnte.text = listAnte[listAnteFocus];
						
						usGoldMarkAnte.enabled = false;
					}else{
						// 단위 표시가 없으므로 숫자 표시.
						ulAnte.text = antMoney.ToString();

						// # 단위 '백원', '은' 표시
						usGoldMarkAnte.spriteName = "i_silver";
						usGoldMarkAnte.enabled = true;
					}
				}else{
					// 콤마후 표시
					ulAnte.text = gPTBuffer.GetMoneyString (antMoney / 100);

					// # 단위 '원', '금' 표시
					usGoldMarkAnte.spriteName = "i_gold";
					usGoldMarkAnte.enabled = true;
				}

				// The mark is placed just right of the label. For example, a label 80 wide at
				// scale 1 with a mark 20 wide gives an offset of 40 + 10 = 50 from the label's x.
				float fAddition = ulAnte.width * ulAnte.transform.localScale.x / 2 ;
				fAddition += usGoldMarkAnte.width /2f;

				usGoldMarkAnte.transform.localPosition = new Vector3( ulAnte.transform.localPosition.x+fAddition, usGoldMarkAnte.transform.localPosition.y, usGoldMarkAnte.transform.localPosition.z );
			} 

		}else{
			// Until SetAnteList runs, the ante list is empty, so nothing is drawn, including the
			// rule and entry labels.
			return;
		}

		// 앤티문자열 검은색으로 표시한다.
		if( listAnteFocus > 0 ){

			// 단위가 은일 경우,
			if( listAnteMoney[listAnteFocus-1] < 100 ){
				ulAnte.color = new Color( 0.9f, 0.9f, 0.9f, 1f );
			}else{
				ulAnte.color = new Color( 1f, 0.5f, 0f, 1f );
			}

			ulAnte.effectStyle = UILabel.Effect.Outline;
			ulAnte.effectColor = new Color( 0f, 0f, 0f, 1f );
		}else{
			ulAnte.color = new Color( 0f, 0f, 0f, 1f );
			ulAnte.effectStyle = UILabel.Effect.None;
		}
		
		if( listAnte.Count > 1 ){
			usArrowAnte.enabled = true;
		}else{
			usArrowAnte.enabled = false;
		}

		
		// 게임 룰
		if( listRule.Count > 0 )
			ulRule.text = listRule[listRuleFocus];
		
		// 룰문자열 검은색으로 표시한다.
		if( listRuleFocus > 0 ){
			ulRule.color = new Color( 1f, 0.5f, 0f, 1f ); // focus on
			ulRule.effectStyle = UILabel.Effect.Outline;
			ulRule.effectColor = new Color( 0f, 0f, 0f, 1f );
		}else{
			ulRule.color = new Color( 0f, 0f, 0f, 1f );
			ulRule.effectStyle = UILabel.Effect.None;
		}
		
		if( listRule.Count > 1 ){
			usArrowRule.enabled = true;
		}else{
			usArrowRule.enabled = false;
		}
		
		// 입장인원
		if( listEntry.Count > 0 )
			ulEntry.text = listEntry[listEntryFocus];
		
		// 방입장 문자열 검은색으로 표시한다.
		if( listEntryFocus > 0 ){
			ulEntry.color = new Color( 1f, 0.5f, 0f, 1f ); // focus on
			ulEntry.effectStyle = UILabel.Effect.Outline;
			ulEntry.effectColor = new Color( 0f, 0f, 0f, 1f );
			
			float fAddition = ulEntry.width * ulEntry.transform.localScale.x / 2 ;
			fAddition += usPlayersMark.width;
			
			usPlayersMark.transform.localPosition = new Vector3( ulEntry.transform.localPosition.x+fAddition, usPlayersMark.transform.localPosition.y, usPlayersMark.transform.localPosition.z );

			if( gPTBuffer.isGameCovua() ){
				usPlayersMark.enabled = false;
			}else{
				usPlayersMark.enabled = true;
			}
		}else{
			ulEntry.color = new Color( 0f, 0f, 0f, 1f );
			ulEntry.effectStyle = UILabel.Effect.None;
			usPlayersMark.enabled = false;
		}
		
		if( listEntry.Count > 1 ){
			usArrowEntry.enabled = true;
		}else{
			usArrowEntry.enabled = false;
		}
	}

	/// <summary> 앤티옵션리스트를 셋한다. (일반방쓰) </summary>
	/// <param name="ante">Specifies a ante.</param>
	public void SetAnteList( R_ANTE ante ) {

		listAnte = new List<string> ();
		listAnteMoney = new List<long> ();

		listAnte.Add ( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI) );

		// 퍼스트 앤티 리스트 복사 값.
		int nTmpAnteListCopy = listAnteFocus;

		long oldAnte = -1;

		// The server list is walked from the last element to the first, so options appear in
		// reverse order. Only a value equal to the one just added is skipped. For example, 5,5,10
		// gives 10,5, but 5,10,5 keeps all three.
		for (int i = ante.lANTE.Count -1; i >= 0; i--){

			long nAnte = gPTBuffer.__INT64( ante.lANTE[i].nANTE_H, ante.lANTE[i].nANTE_L );
			
			if( oldAnte != nAnte ){ //총판 이벤트 방 (1,2,3 앤티의 방) 방지.
				string strAnte = gPTBuffer.int_2_char(nAnte, false, false);
				
				if (nAnte == 0){
					strAnte = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
				}
				
				listAnteMoney.Add( nAnte );
				listAnte.Add( strAnte );
				oldAnte = nAnte;
			}
		}
		
		bool bKeepAnteFocus = gPTBuffer.LastSceneName().Equals("SCMainHome") == false && gPTBuffer.stMyInfo.nChLevel == Config.getInt( CONFIGIDX.OLD_CHANNEL );
		string szAnteSelectionIndex = Config.getString(CONFIGIDX.OPTION_ANTE);
		// A channel change discards the saved ante choice, stores "0" and records the new channel.
		// Later calls on the same channel then read the saved value again.
		if( gPTBuffer.stMyInfo.nChLevel != Config.getInt( CONFIGIDX.OLD_CHANNEL ) ){
			szAnteSelectionIndex = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI);
			
			SetFocusAnte( szAnteSelectionIndex );
			
			// Overwrite data.
			Config.setString( CONFIGIDX.OPTION_ANTE, "0" );
			Config.setInt( CONFIGIDX.OLD_CHANNEL, gPTBuffer.stMyInfo.nChLevel );
		}else if( szAnteSelectionIndex.Equals("0") ){ // 전체
			SetFocusAnte( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI) );
		}else if( szAnteSelectionIndex.Equals("-1") ){ // 0
			SetFocusAnte( LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE) );
		}else{
			SetFocusAnte (szAnteSelectionIndex);
		}
		
		// The index held before the list was rebuilt replaces the focus from the saved config only
		// on the same channel and when not coming from SCMainHome; the bounds checks below guard it.
		if( bKeepAnteFocus )
			listAnteFocus = nTmpAnteListCopy;

		// Rebuilding the ante list can shrink it, so a kept focus past the end falls back to 0,
		// meaning "all antes". The rule and entry focuses are static and outlive this instance, so
		// they are clamped too.
		if (listAnte.Count <= listAnteFocus)
			listAnteFocus = 0;

		if (listRule.Count <= listRuleFocus)
			listRuleFocus = 0;

		if (listEntry.Count <= listEntryFocus)
			listEntryFocus = 0;
		
		UpdateOptionInfos ();
		EnableOptionButtons (true);
	}


	/// <summary> 앤티옵션리스트를 셋한다. (99쯔방의 경우)</summary>
	/// <param name="ante">Specifies a ante.</param>
	public void SetAnteList( R_ANTE_99 ante ) {
		listAnte = new List<string> ();
		listAnteMoney = new List<long> ();

		listAnte.Add ( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI) );

		// 퍼스트 앤티 리스트 복사 값.
		int nTmpAnteListCopy = listAnteFocus;

		long oldAnte = -1;
		
		for (int i = ante.lANTE.Count -1; i >= 0; i--){
			
			long nAnte = gPTBuffer.__INT64( ante.lANTE[i].nANTE_H, ante.lANTE[i].nANTE_L );

			if( oldAnte != nAnte ){ //총판 이벤트 방 (1,2,3 앤티의 방) 방지.
				string strAnte = gPTBuffer.int_2_char(nAnte, false, false);
				
				if (nAnte == 0){
					strAnte = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
				}
				
				listAnteMoney.Add( nAnte );
				listAnte.Add( strAnte );
				oldAnte = nAnte;
			}
		}

		bool bKeepAnteFocus = gPTBuffer.LastSceneName().Equals("SCMainHome") == false && gPTBuffer.stMyInfo.nChLevel == Config.getInt( CONFIGIDX.OLD_CHANNEL );
		string szAnteSelectionIndex = Config.getString(CONFIGIDX.OPTION_ANTE);
		if( gPTBuffer.stMyInfo.nChLevel != Config.getInt( CONFIGIDX.OLD_CHANNEL ) ){
			szAnteSelectionIndex = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI);

			SetFocusAnte( szAnteSelectionIndex );

			// Overwrite data.
			Config.setString( CONFIGIDX.OPTION_ANTE, "0" );
			Config.setInt( CONFIGIDX.OLD_CHANNEL, gPTBuffer.stMyInfo.nChLevel );
		}else if( szAnteSelectionIndex.Equals("0") ){ // 전체
			SetFocusAnte( LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI) );
		}else if( szAnteSelectionIndex.Equals("-1") ){ // 0
			SetFocusAnte( LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE) );
		}else{
			SetFocusAnte (szAnteSelectionIndex);
		}

		if( bKeepAnteFocus )
			listAnteFocus = nTmpAnteListCopy;

		if (listAnte.Count <= listAnteFocus)
			listAnteFocus = 0;

		if (listRule.Count <= listRuleFocus)
			listRuleFocus = 0;

		if (listEntry.Count <= listEntryFocus)
			listEntryFocus = 0;
		
		UpdateOptionInfos ();
		EnableOptionButtons (true);
	}


	/// <summary> UIButton event. 앤티옵션 인덱스 변경.</summary>
	void OnChangeAnte(){

		// Each press moves to the next option and wraps to 0 ("all") after the last one.
		listAnteFocus ++;

		if (listAnte.Count <= listAnteFocus)
			listAnteFocus = 0;

		UpdateOptionInfos ();

		GameLobbyRoomInfos.Instance.ChangeOptionReSort();
	}

	/// <summary> UIButton event. 룰옵션 인덱스 변경 </summary>
	void OnChangeRule(){

		listRuleFocus ++;

		if (listRule.Count <= listRuleFocus)
			listRuleFocus = 0;

		UpdateOptionInfos ();

		GameLobbyRoomInfos.Instance.ChangeOptionReSort();
	}

	/// <summary> UIButton event. 입장인원옵션 인덱스 변경. </summary>
	void OnChangeEntry(){

		listEntryFocus ++;

		if (listEntry.Count <= listEntryFocus)
			listEntryFocus = 0;

		UpdateOptionInfos ();

		GameLobbyRoomInfos.Instance.ChangeOptionReSort();
	}

}
