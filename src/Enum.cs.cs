/// <summary>
/// Only the first three values are fixed; the rest count on from 3, so ERR_LOGIN_NOT_FOUND_USERINFO
/// is 4 and ERR_FAILED_PURCHASE_ITEM is 31. Inserting or reordering a member renumbers everything
/// after it.
/// </summary>
public enum ERRCODE {
	ERR_LOGIN_VERSION       = 1,
	ERR_AUTH_MEMBER			= 2,
	ERR_AUTH_DUPL_ID		= 3,
	ERR_LOGIN_NOT_FOUND_USERINFO,
	ERR_SAVE_USER_OPTION,
	ERR_NOT_FOUND_PHOTOINFO,
	ERR_INCORRECT_REQ_VALUE,
	ERR_ALREADY_INTEGRATED,
	ERR_FAILED_INTEGRATION,
	ERR_TRANSMITCNT_LIMITOVER,
	ERR_IN_PROCESSING_ADD_SYNC,
	ERR_FAILED_SYNC_ADDRESS,
	ERR_FAILED_REC_NEWS,
	ERR_FAILED_REC_EVENT,
	ERR_FAILED_REC_FRIENDLIST,
	ERR_INCORRECT_REQ_DEL_MSG,
	ERR_WARNING_MSG_LIMIT,
	ERR_FAILED_REC_MSGLIST,
	ERR_INCORRECT_REQ_MSGPAGE,
	ERR_FAILED_REC_GOLDBOX,
	ERR_JOIN_WITHOUT_NICKSET,
	ERR_CANNOT_FIND_USERINFO,
	ERR_CANNOT_SEND_YOURSELF,
	ERR_HAVE_NOT_PLAYITEM,
	ERR_COIN_IS_NOT_ENOUGH,
	ERR_WRONG_REQ_ITEMUSE,
	ERR_FAILED_STARTGAME_REQ,
	ERR_CANNOT_FIND_GAMELOG,
	ERR_FAILED_SAVE_RESULT,
	ERR_NOT_ENOUGH_GAMEMONEY,
	ERR_FAILED_PURCHASE_ITEM
}	

public enum CHARGE_TYPE
{
	ONCASH	= 0,
	SMS		= 1,
}

public enum CONFIGIDX
{
	FULLSCREEN = 0,
	DIS_INVITE,
	DIS_ALLMSG,
	DIS_GAMEMSG,
	SOUND,
	VOICE,
	CHARACTERNUM,
	AUTOSHOW,
	OPTION_VOLUME,
	OPTION_VIB,
	AUTO_LOGIN,
	OLD_CHANNEL,
	DONT_SHOW_AGAIN_INFO,
	LANGUAGE,
	OPTION_PUSH,
	OTHER_GAMES,
	OPTION_HIGHRES,
	OPTION_3GPHOTODOWN,
	OPTION_3GPHOTODOWN_CONFIRM,
	PAYMENT_TYPE,
	FACEBOOKLOGIN_BEFORE,
	/// <summary>
	/// INTTYPE_MAX is itself a member, at 21, so LOGIN_ID is 22 and C_MAX is 43, a count that
	/// includes INTTYPE_MAX.
	/// </summary>
	INTTYPE_MAX,
	LOGIN_ID,
	LOGIN_PASS,
	OPTION_RULE,
	OPTION_ANTE,
	OPTION_USER,
	IDSAVE,
	LAST_TRANSACTIONID,
	PHONEBOOK_DATA,
	EVENTWEBSHOW_DATE,
	/// <summary>
	/// QUICKCHAT1..QUICKCHAT12 are 31..42 with no gap, so slot n is QUICKCHAT1 + (n - 1); keep them
	/// together and in order.
	/// </summary>
	QUICKCHAT1,
	QUICKCHAT2,
	QUICKCHAT3,
	QUICKCHAT4,
	QUICKCHAT5,
	QUICKCHAT6,
	QUICKCHAT7,
	QUICKCHAT8,
	QUICKCHAT9,
	QUICKCHAT10,
	QUICKCHAT11,
	QUICKCHAT12,
	C_MAX
}

public enum CONFIRM_TYPE
{
	BUY = 0,
	IAP,
	IAB,
	RETRY,
	FB,
	MGENIE,
}

public enum FriendLinkKind
{
	PhoneConfirm = 0,
	Addressbook,
	Facebook,
	Cydazo,
	Invite,
	/// <summary>
	/// End is 5, the number of kinds before it.
	/// </summary>
	End,
}

public enum GOLD_SORT
{
	LEFT	= 0,
	CENTER	= 1,	
	NULL	= 2,	// keep the label's own alignment
}	

public enum GSTEP
{
	/// <summary>
	/// Implicit ordinals 0..18; STEP_MAX is 19, so inserting a step moves every later value and the
	/// count.
	/// </summary>
	IS_STOP = 0,
	IS_DIVIDE,
	IS_MAKE_WAIT,
	IS_MAKE,
	IS_CARDINFO,
	IS_CARDINFO_WAIT,
	IS_RESULT_WAIT,
	IS_SPECIAL,
	IS_SPECIAL_WAIT,
	IS_RESULT1,
	IS_RESULT2_WAIT,
	IS_RESULT2,
	IS_RESULT3_WAIT,
	IS_RESULT3,
	IS_RESULT_TOTAL_WAIT,
	IS_RESULT_TOTAL,
	IS_CHANGE_WAIT,
	IS_CHANGE,
	IS_STOP_WAIT,
	STEP_MAX
}	

//stateHandle step
public enum IAP_STEP
{
	/// <summary>
	/// NONE is 0, the value an unset IAP_STEP field holds.
	/// </summary>
	NONE = 0,
	IAP_PRODUCT_DATA_WAIT,
	IAP_PURCHASE_RESULT_WAIT,
	IAP_SAVELOG_REQ_WAIT,
	IAP_REQ_RECEIPT_VALID,
	IAP_SAND_RECEIPT_VALID_WAIT,
	IAP_REAL_RECEIPT_VALID_WAIT,
	ONSMART_RECEIPT_VALID_WAIT,
	PENDING_TRANSACTION_CHECK,
	EVTANIA_RECEIPT_VALID_WAIT = ONSMART_RECEIPT_VALID_WAIT,	// the receipt check's wait under the name JavaCallTest.CallFromJS reads


}

/** exit option dlg의 타입 */
public enum DLG_REPORT_TYPE {
	DLG_NONE = 0,
	DLG_DRAW,
	DLG_GIVEUP,
	DLG_RETURN,
	DLG_MYSELF_DRAW,
	DLG_MYSELF_GIVEUP,
	DLG_MYSELF_RETURN,
	DLG_OPTION_CHEANGE,
};
	
public enum DLG_RESULT_TYPE { 
	DLG_NORMAL_WIN = 0, 
	DLG_NORMAL_LOSE,
	DLG_GIVEUP_WIN,
	DLG_GIVEUP_LOSE,
	/// <summary>
	/// DLG_DRAW is 4 here but 1 in DLG_REPORT_TYPE, so a value cannot be carried from one enum to
	/// the other by name or cast.
	/// </summary>
	DLG_DRAW, 
};


//stateHandle step
public enum IAB_STEP
{
	NONE = 0,
	IAB_INIT_WAIT,
	IAB_QUERY_INVENTORY_WAIT,
	IAB_PENDING_BILLING_REQ_WAIT,
	IAB_PENDING_BILLING_CONSUME_REQ,
	IAB_PENDING_BILLING_CONSUME_WAIT,
	IAB_PENDING_BILLING_CHECK,
	IAB_PURCHASE_RESULT_WAIT,
	IAB_SAVELOG_REQ_WAIT,
	IAB_REQ_RECEIPT_VALID,
	IAB_CONSUME_RESULT_WAIT,
	/// <summary>
	/// Value 11 here, while IAP_STEP.ONSMART_RECEIPT_VALID_WAIT is 7; the two step enums share
	/// member names, not numbers.
	/// </summary>
	ONSMART_RECEIPT_VALID_WAIT,
	EVTANIA_RECEIPT_VALID_WAIT = ONSMART_RECEIPT_VALID_WAIT,	// the receipt check's wait under the name JavaCallTest.CallFromJS reads
};

/// <summary>
/// Every code has an explicit value, so member order is free but a new code needs an unused number.
/// Each R_ code that shares a name with an S_ code is that S_ value plus one, e.g.
/// S_INFO_CONNECTREQ 4002 and R_INFO_CONNECTREQ 4003, except CHANNELLISTREQ (S 4015, R 4009).
/// </summary>
public enum IK
{
	R_INFO_CONNECTED          = 4000,
	R_INFO_CONNECTEDEND       = 4001,
	R_INFO_CONNECTREQ         = 4003,
	R_INFO_CONNECTREQERR      = 4004,
	R_INFO_SENDGOLDREQ        = 4006,
	R_INFO_CHECKINCHANNEL     = 4008,	
	R_INFO_CHANNELLISTREQ     = 4009,
	R_INFO_MAININFOREQ        = 4011,
	R_INFO_REQERR             = 4012,	
	R_INFO_RANKINFOREQ        = 4014,
	R_INFO_MYPAGEREQ          = 4017,
	R_INFO_OPTIONCHANGE       = 4019,
	R_INFO_PHOTOINFOREQ       = 4021,
	R_INFO_INTERWORK          = 4023,
	R_INFO_SYNCADDRESSREADY   = 4025,
	R_INFO_SYNCADDRESSOK      = 4027,
	R_INFO_NEWSREQ            = 4029,
	R_INFO_EVENTREQ           = 4031,
	R_INFO_SHOPINFO           = 4033,
	R_INFO_REFRESHMINIUSERINFO= 4035,
	R_INFO_IAPCONFIRM         = 4037,
	R_INFO_VERSIONINFOREQ     = 4039,
	R_INFO_FRIENDLISTREQ      = 4041,
	R_INFO_SENDMESSAGE        = 4043,
	R_INFO_FRIENDLISTADD      = 4044,
	R_INFO_DELMESSAGE         = 4045,
	R_INFO_MSGLISTREQ         = 4047,		
	R_INFO_BLOCKLISTREQ       = 4049,
	R_INFO_BLOCKFRIEND        = 4051,
	R_INFO_FINDFRIEND         = 4053,
	R_INFO_USERINFOREQ        = 4055,
	R_INFO_GOLDBOXREQ         = 4057,
	R_INFO_GOLDBOXRECREQ      = 4059,
	R_INFO_FREECHARGEREQ      = 4061,
	R_INFO_SETNICKNAME        = 4063,
	R_INFO_SENDUSERLIKE       = 4065,
	R_INFO_REQAUTHPHONEREADY  = 4067,	
	R_INFO_REQAUTHPHONE       = 4069,	
	R_INFO_SETPUSHMESSAGE     = 4072,
	R_INFO_PARTNERSHOPINFO    = 4076,
	R_INFO_NOTICERECONNECTION = 4079,
	R_INFO_IABPENDINGCHECK    = 4082,
	R_INFO_CUSTOMIZE          = 4083,
	R_INFO_REQCYPAYORDER      = 4085,
	R_INFO_SHOPINFO3          = 4087,
    R_INFO_REQSAVEINAPPLOG    = 4089,
	R_INFO_ADMINCHANNELLIST   = 4099,
	R_INFO_FBINVITEINFO       = 4102,
	R_INFO_USERGOLDGIFTREQ    = 4105,
	R_INFO_FBCASESHAREINFOREQ = 4107,
	R_INFO_FBCASESHAREREWARD  = 4109,
	R_INFO_EVENTWEBURL		  = 4110,
	R_INFO_SAFEBOXINFOREQ	  = 4112,
	R_INFO_SAFEBOXIOREQ		  = 4114,

	S_INFO_CONNECTREQ         = 4002,
	S_INFO_SENDGOLDREQ        = 4005,
	S_INFO_CHECKINCHANNEL     = 4007,	
	S_INFO_MAININFOREQ        = 4010,
	S_INFO_RANKINFOREQ        = 4013,
	S_INFO_CHANNELLISTREQ     = 4015,
	S_INFO_MYPAGEREQ          = 4016,
	S_INFO_OPTIONCHANGE       = 4018,
	S_INFO_PHOTOINFOREQ       = 4020,
	S_INFO_INTERWORK          = 4022,
	S_INFO_SYNCADDRESSREADY   = 4024,
	S_INFO_SYNCADDRESSDATA    = 4026,
	S_INFO_NEWSREQ            = 4028,
	S_INFO_EVENTREQ           = 4030,
	S_INFO_SHOPINFO           = 4032,
	S_INFO_REFRESHMINIUSERINFO= 4034,
	S_INFO_IAPCONFIRM         = 4036,
	S_INFO_VERSIONINFOREQ     = 4038,
	S_INFO_FRIENDLISTREQ      = 4040,
	S_INFO_SENDMESSAGE        = 4042,
	S_INFO_MSGLISTREQ         = 4046,		
	S_INFO_BLOCKLISTREQ       = 4048,
	S_INFO_BLOCKFRIEND        = 4050,
	S_INFO_FINDFRIEND         = 4052,
	S_INFO_USERINFOREQ        = 4054,
	S_INFO_GOLDBOXREQ         = 4056,
	S_INFO_GOLDBOXRECREQ      = 4058,
	S_INFO_FREECHARGEREQ      = 4060,
	S_INFO_SETNICKNAME        = 4062,
	S_INFO_SENDUSERLIKE       = 4064,
	S_INFO_REQAUTHPHONEREADY  = 4066,	
	S_INFO_REQAUTHPHONE       = 4068,		
	S_INFO_SAVETRANSACTION    = 4070,	
	S_INFO_SETPUSHMESSAGE     = 4071,
	S_INFO_SENDMESSAGE2       = 4073,
	S_INFO_SHOPINFO2          = 4074,
	S_INFO_PARTNERSHOPINFO    = 4075,
	S_INFO_VERSIONINFOREQ2    = 4077,
	S_INFO_ACTIVITYCHECK      = 4078,
	S_INFO_RECONNECTIONGAME   = 4080,
	S_INFO_IABPENDINGCHECK    = 4081,
	S_INFO_REQCYPAYORDER      = 4084,
	S_INFO_SHOPINFO3          = 4086,
    S_INFO_REQSAVEINAPPLOG    = 4088,
	S_INFO_SENDPUSHTOADMIN    = 4097,
	S_INFO_ADMINCHANNELLIST   = 4098,
	S_INFO_FBINVITEINFO       = 4101,
	S_INFO_FBINVITECOUNT      = 4103,
	S_INFO_USERGOLDGIFTREQ    = 4104,
	S_INFO_FBCASESHAREINFOREQ = 4106,
	S_INFO_FBCASESHAREREWARD  = 4108,
	S_INFO_SAFEBOXINFOREQ	  = 4111,
	S_INFO_SAFEBOXIOREQ		  = 4113,
	PACKET_MAX,

	// Old short names the scene dispatchers register under; each is the value its handler parses.
	CONNECTED				  = R_INFO_CONNECTED,
	CONNECTEDEND			  = R_INFO_CONNECTEDEND,
	REQERR					  = R_INFO_REQERR,
	SETNICKNAMEOK			  = R_INFO_SETNICKNAME,
	BRO_REFRESHUSERINFO		  = R_INFO_REFRESHMINIUSERINFO,
	MAININFOREQ				  = R_INFO_MAININFOREQ,
	GOLDBOXREQ				  = R_INFO_GOLDBOXREQ,
	SENDGOLDREQ				  = R_INFO_SENDGOLDREQ,
	CHECKINGCHANNEL			  = R_INFO_CHECKINCHANNEL,
	RANKINFOREQ				  = R_INFO_RANKINFOREQ,
	CHANNELLISTREQ			  = R_INFO_CHANNELLISTREQ,
	USERINFOREQ				  = R_INFO_USERINFOREQ,
	SENDUSERLIKE			  = R_INFO_SENDUSERLIKE,
	GOLDBOXRECREQ			  = R_INFO_GOLDBOXRECREQ,
	SYNCADDRESSREADY		  = R_INFO_SYNCADDRESSREADY,
	SYNCADDRESSOK			  = R_INFO_SYNCADDRESSOK,
	FREECHARGEREQ			  = R_INFO_FREECHARGEREQ,
	MYPAGEREQ				  = R_INFO_MYPAGEREQ,
	SENDMESSAGE				  = R_INFO_SENDMESSAGE,
	REQAUTHPHONEREADY		  = R_INFO_REQAUTHPHONEREADY,
	REQAUTHPHONE			  = R_INFO_REQAUTHPHONE,
	INTERWORK				  = R_INFO_INTERWORK,
	SETPUSHMESSAGE			  = R_INFO_SETPUSHMESSAGE,
	NOTICERECONNECTION		  = R_INFO_NOTICERECONNECTION,
	FBINVITEINFO			  = R_INFO_FBINVITEINFO,
	USERGOLDGIFT			  = R_INFO_USERGOLDGIFTREQ,
	EVENTWEBURL				  = R_INFO_EVENTWEBURL,
	SENDCUSTOMIZEINFO		  = R_INFO_CUSTOMIZE,
	SAFEBOXSTATE			  = R_INFO_SAFEBOXINFOREQ,
	INFO_CONNECTED			  = R_INFO_CONNECTED,
	INFO_CONNECTEDEND		  = R_INFO_CONNECTEDEND,
	INFO_REQERR				  = R_INFO_REQERR,
	INFO_CHECKINCHANNEL		  = R_INFO_CHECKINCHANNEL,
	INFO_SAFEBOXIOREQ		  = R_INFO_SAFEBOXIOREQ,
	// The request an error reply names when the login itself failed.
	LOGINREQ				  = S_INFO_CONNECTREQ,
	// Base of FriendsSocketProcess's 1024 handler slots: the first info-server code.
	GCIK_END				  = R_INFO_CONNECTED,
};

public enum INFOCHECK
{
	ID = 0,
	PWD,
	EMAIL,
	PHONE,
	NICKNAME,
	CMND,
}

public enum ITEM_TYPE
{
	/// <summary>
	/// Implicit ordinals: NULL is 0, the default of an unset field, and MAX is 12, one past
	/// IPBLOCK.
	/// </summary>
	NULL = 0,
	SECRET,
	ANTIX2,
	REFILLTIME,
	RESETWIN,
	ANTIX3,
	ANTIX5,
	SUPERROOM,
	KICKOUT,
	GOLD_BOX,
	EXCHANGE,
	IPBLOCK,
	MAX,
	// Shop item types of stINFO_GOLDITEMSALE.nITEMTYPE (3 is the social payment).
	WEB			= 0,
	IOS			= 1,
	IAB			= 2,
	MANGOCASH	= 4,
}

/* Language define.. */
public enum LANGUAGE {
	/// <summary>
	/// ENGLISH is 0, the default of an unset LANGUAGE field, so unset means ENGLISH.
	/// </summary>
	ENGLISH = 0,
	INDONESIA		
}

public enum LOADING_TYPE
{
	BLOCK_INPUT = 0,
	CONNECTING,
	LOADING,
	ONLY_CIRCLE,
}

/* Gtext Idx.. */
public enum GTEXTIDX {
	/// <summary>
	/// Values are positions from 0; T_CTMSG_FEE is 4 and T_MAX is 64, the member count. Inserting a
	/// member shifts every later index.
	/// </summary>
	T_INFOMSG_REC = 0,
	T_INFOMSG_DROP,
	T_INFOMSG_REG,
	T_INFOMSG_ELSE,

	//Game Client Messeage
	T_CTMSG_FEE,
	T_CTMSG_MATCH_REFUSE,
	T_CTMSG_DRAW_REQ,
	T_CTMSG_DRAW_REFUSE,
	T_CTMSG_DRAW_MY_REQ,
	T_CTMSG_REMAIN_CNT,
	T_CTMSG_REMAIN_LAST,
	T_CTMSG_RETURN_REQ,
	T_CTMSG_RETURN_MY_REQ,
	T_CTMSG_RETURN_REFUSE,
	T_CTMSG_GIVEUP_MY_REQ,
	T_CTMSG_OPTION_CHANGE,
	T_CTMSG_RESPONSE,
	T_CTMSG_PLAY_TIME,
	T_CTMSG_MOVE_WARN_CHECK,
	T_CTMSG_MOVE_WARN,
	T_CTMSG_EXITBOOKING,
	T_CTMSG_FREE_ROOM,
	T_CTMSG_REJECT,
	T_CTMSG_MOVECNT,
	T_CTMSG_50_MOVE_RULE,
	T_CTMSG_3_FOLD_REPETITION,
	T_CTMSG_STALEMATE,
	T_CTMSG_LACK_OF_OBJECTS,

	//Button
	T_B_FREEMONEY,
	T_B_MENU,
	T_B_DRAW,
	T_B_GIVEUP,
	T_B_RETURN,			
	T_B_OPTION,
	T_B_BOOKING_JOIN,
	T_B_BOOKING_CANCEL,
	T_B_INVITE,
	T_B_INVITE_TITLE,
	T_B_READY,
	T_B_READY_CANCEL,
	T_B_WINNER,
	T_B_LOSER,

	//Dlg
	T_D_ANTE,
	T_D_GAME_TIME,
	T_D_RETURN_CNT,
	T_D_EXP,
	T_D_TAKE_MONEY,
	T_D_WARN_TITLE,
	T_D_PROMOTION,
	T_D_ROOM_NO,

	GAME_SOUND,
	GAME_VIBE,
	SENDMSG_HELP,
	SENDMSG_ENTER,
	GAME_EXIT_BOOKING,		
	GAME_PLAY_TIME,

	T_W_CLOSE,
	T_W_SEND,
	T_W_LIKE,
	T_D_YES,
	T_D_NO,

	T_D_GOLD,
	T_W_NO_STATUS,
	T_D_OK,
	T_MAX
}



public enum LTEXTHELPIDX {
	/// <summary>
	/// Positions 0..18 with T_MAX 19; T_PAGE3_BISHOP_TITLE, the first page 3 entry, is 13.
	/// </summary>
	T_PAGE1_TITEL = 0,
	T_PAGE1_MSG1,
	T_PAGE1_MSG2,
	T_PAGE1_MSG3,
	T_PAGE1_SUB_HEADLINE1,
	T_PAGE1_SUB_HEADLINE2,
	T_PAGE2_TITLE,
	T_PAGE2_KING_TITLE,
	T_PAGE2_KING_MSG,
	T_PAGE2_QUEEN_TITLE,
	T_PAGE2_QUEEN_MSG,
	T_PAGE2_ROOK_TITLE,
	T_PAGE2_ROOK_MSG,
	T_PAGE3_BISHOP_TITLE,
	T_PAGE3_BISHOP_MSG,
	T_PAGE3_KNIGHT_TITLE,
	T_PAGE3_KNIGHT_MSG,
	T_PAGE3_PAWN_TITLE,
	T_PAGE3_PAWN_MSG,
	T_MAX
};

/* LtextMsgidx.. */
public enum LTEXTMSGIDX {
	// common
	T_ERROR = 0,
	/// <summary>
	/// Values count from T_ERROR = 0, so this is 1, up to T_MAX = 201, the member count. Inserting
	/// a member anywhere shifts every later index.
	/// </summary>
	T_EMT_ID,
	T_DONSEND_ME,
	T_EMT_MSG,
	T_IS_INVISIBLE,
	T_DON_INVISIBLE,
	T_RECONNECT,
	T_NOTCONNECT ,
	T_DIS_MSG,
	T_IS_AWAY,
	T_DIS_VERSION,

	T_EMPTY_FREEMONEY,
	T_DON_INPUT,
	T_DONT_ME,
	T_DONT_ME2 ,
	T_PROPOSE,
	T_PROPOSE_CANCEL,
	T_ALARM5M,
	T_ALARM1M,
	T_LIMIT_TIME,
	T_LIMIT_OVER,
	T_LIMIT_NEW,
	T_M_SHORT,
	T_M_OVER,
	T_START_ONE,
	T_START_RE,
	T_START_0,
	T_START_OBS,
	T_CHANNEL_ING,
	T_CHANNEL_FULL,
	T_OBS_HOST,
	T_OBS_3TH_OVER,
	T_OBS_BOOK,
	T_OBS_BOOK_CANCEL,
	T_OBS_DO_IT,
	T_PLAY_BOOK,
	T_PLAY_BOOK_CANCEL,
	T_PLAY_DO_IT,
	T_JOIN_PLAY,
	T_JOIN_OBS,
	T_SELECT_ERR,
	T_CHANG_ERR  ,
	T_EXIT_BOOK ,
	T_EXIT_CANCEL ,
	T_NOT_CONNECT ,
	T_DISCONNECT ,
	T_PACKET_ERR ,
	T_KICKOUT_MSG ,
	T_CHANGE_NORMAL_ROOM ,
	T_KICKOUT_REG ,
	T_KICKOUTUSER_MSG ,
	T_CHANGEDNORMAL ,
	T_NEEDX5ITEM ,
	T_NO_STATUS_MSG ,
	T_FAILED_SVR_RECONNECT,

 	//ALL_NOTICE START
	ALL_WORD_NOTICE_EM,		// 비상 업데이트 공지..
	ALL_WORD_NOTICE,		// 일반 업데이트 공지..
	ALL_ERR_PRE_SERVICE,    // 서비스 준비 팝업..
	ALL_NOT_YET_SERVICE,    // 아직 지원 되지 않습니다..
	ALL_ERR_ACCESS,         // 정상적인 API tpeer 접근 실패..
	ALL_ERR_KICKOUTBYINPUT, // 누군가 같은 아이디로 접속을 시도하여, 자동으로 접속이 종료..
	ALL_ERR_CHKNET_REJOIN,  // 네트워크 상태를 확인해주세요, 3~4번 죽는듯한 증상 발생시, 로그아웃 시켜 처음으로 보냄..
	ALL_ERR_CANTJOIN_SVR,	// 이용하려는 서버에 인원이 초과 되어 입장할수 없다는 메세지(서버입장 불가)..
	ALL_ERR_WEBPAGE_ERROR,	// 웹페이지 에러(FACEBOOK등과 같은 웹팝업 처리 에러)
	ALL_ERR_ONLY_SMARTPHONE, // 해당기능은 스마트폰만 이용이 가능 사항입니다 메시지(+)
	ALL_NOTICE_YOURTIME, // '지금은 이용할때가 아니네요. 나중에 다시 시도해주세요'
	//ALL_NOTICE END
	
					
	LOBBY_ERR_JOIN0,		// 40:아직개설되지 않은 서버 입니다.		
	LOBBY_ERR_JOIN2,		// 42:입장이 제한되어있습니다. 소셜 정보(폰정보 또는 페이스북 연동등) 일정분 이상동안 중복사용 사례 발견시 나타나는 에러..
	LOBBY_ERR_JOIN_DEFAULT,	// DEFAULT..
	LOBBY_ERR_JOIN_S1,		// 01:인원초과..
	LOBBY_ERR_JOIN_S2,		// 02:티어가 맞지 않습니다..
	LOBBY_ERR_JOIN_S3,		// 03:입장하시려는 채널에 레벨을 충족하지 못하셨습니다..
	LOBBY_ERR_JOIN_S4, 		// 04:입장하실수 없습니다..
	LOBBY_ERR_JOIN_S5,		// 05:입장하실수 없는 이용자가 포함되어 있습니다..

	/// <summary>
	/// Suffixes are labels, not values: STORE_MSG_BUYRESULT_101 is 74 and STORE_MSG_BUYRESULT_106
	/// is 79.
	/// </summary>
	STORE_MSG_BUYRESULT_101,		// 상품정보를 찾을 수 없습니다..
	STORE_MSG_BUYRESULT_102,		// 정보를 찾을 수 없습니다..
	STORE_MSG_BUYRESULT_103,		// 갱신안되었던 주머니 정보입니다..
	STORE_MSG_BUYRESULT_104,		// 주머니의 돈이 부족합니다..
	STORE_MSG_BUYRESULT_105,		// 주머니의 개수가 부족합니다..
	STORE_MSG_BUYRESULT_106,		// 사용 할 수 없는 아이템 입니다..
	STORE_MSG_BUYRESULT_DEFAULT,	// default
	STORE_MSG_FREETITLE,			// 무료 충전..
	STORE_MSG_FREELINE1,			// SMS인증
	STORE_MSG_FREELINE2,			// "가입 축하 "
	STORE_MSG_FREELINE3,			// 무료 충전...
	STORE_ERR_NOTENOUGHONCASH,		//온캐시가 부족합니다.
	STORE_MSG_BUYCONFIRM,			//아이템 구입하시겠습니까?
	STORE_MSG_BUYSUCCESS,			//아이템 구입했습니다.
													
	/// <summary>
	/// REGISTER_MSG_REGRESULT_0 is 88, _99 is 89 and _100 is 90, so a suffix never gives the value
	/// by arithmetic.
	/// </summary>
	REGISTER_MSG_REGRESULT_0,     	// 정상적으로 처리되었습니다.
	REGISTER_MSG_REGRESULT_99,    	// 시스템 테스트
	REGISTER_MSG_REGRESULT_100,   	// 존재하는 ID입니다.
	REGISTER_MSG_REGRESULT_101,   	// 사용할수 없는 ID입니다.
	REGISTER_MSG_REGRESULT_102,  	// 사용할수 없는 PASSWORD입니다.
	REGISTER_MSG_REGRESULT_103,   	// PASSWORD가 사용하실 수 없는 문자입니다.
	REGISTER_MSG_REGRESULT_104,   	// 사용할수 없는 주민번호입니다.
	REGISTER_MSG_REGRESULT_105,   	// 사용할수 없는 EMAIL주소입니다.
	REGISTER_MSG_REGRESULT_106,   	// 사용할수 없는 전화번호입니다.
	REGISTER_MSG_REGRESULT_107,   	// 사용할수 없는 닉네임입니다.
	REGISTER_MSG_REGRESULT_108,   	// DB관련처리 오류
	REGISTER_MSG_REGRESULT_109,   	// 입력하신 내용은 접속정책에 어긋나 가입이 불가합니다.
	REGISTER_MSG_REGRESULT_DEFAULT, 	// Result_default..

	REGISTER_ERR_INPUT_NONE,      	// 빈칸 없이 입력해주세요.
	REGISTER_ERR_INPUT_ID,       	// 아이디는 영문자와 숫자만 이용 가능합니다.
	REGISTER_ERR_INPUT_PWD,       	// 비밀번호는 영문자와 숫자만 이용 가능합니다.
	REGISTER_ERR_INPUT_PWDCONFIRM, 	// 비밀번호를 다시 확인해 주세요.
	REGISTER_ERR_INPUT_EMAIL,    	// 이메일 형식이 정확하지 않습니다.
	REGISTER_ERR_INPUT_PHONE,    	// 전화 번호가 정확하지 않습니다.
	REGISTER_ERR_INPUT_NICK,    	// 닉네임은 3~10글자 입니다.
	REGISTER_ERR_INPUT_CMND,    	// 주민 번호가 정확하지 않습니다.

	CHANPWD_MSG_RESULT_0,	 		// '[정상처리되었습니다.]'
	CHANPWD_MSG_RESULT_1,	 		// '[입력하신 비밀번호가 틀렸습니다.]'
	CHANPWD_MSG_RESULT_DEFAULT, 	// Result_default..

	LOGIN_ERR_RESULT_1, 			// 인증 정보가 일치하지 않습니다.
	LOGIN_ERR_RESULT_2, 			// 인증 정보가 일치하지 않습니다.
	LOGIN_ERR_RESULT_3, 			// 이용이 정지된 아이디 입니다.
	LOGIN_ERR_RESULT_4, 			// 서버 장애입니다.
	LOGIN_ERR_RESULT_5, 			// 중국에서는 접속 할 수 없습니다.
	LOGIN_ERR_RESULT_6, 			// 중복 로그인 입니다.

	/// <summary>
	/// Listed out of suffix order, so values follow position only: LOGIN_ERR_RESULT_160 is 120 and
	/// LOGIN_ERR_RESULT_120 is 121.
	/// </summary>
	LOGIN_ERR_RESULT_100, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_110, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_160, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_120, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_130, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_140, 			// 서버 내부 오류입니다.
	LOGIN_ERR_RESULT_150, 			// 서버 내부 오류입니다.

	LOGIN_ERR_RESULT_DEFAULT,		// 기타 오류

	LOGIN_ERR_INPUT_ID, 			// '[ID를 입력해 주세요.]'
	LOGIN_ERR_INPUT_PW, 			// '[비밀번호를 입력해 주세요.]'

	AVATAR_MSG_UPLOADOK,    		// 아바타 이미지 전송채크가 완료되었습니다.
	AVATAR_ERR_WAIT_APPROVED, 		// 등록된 아바타이미지는 승인대기중 입니다.

	WECOME_T_TITLE, 				// 보낸선물
	WECOME_T_MSG, 					// 주머니에 해당하는 돈은 아이디당 3개월간 적립해드립니다.

	SEND_PW_TO_EMAIL, 				// 입력된 이메일엔 패스워드가 없습니다.사이트에 이미 가입 하셨다면, 이메일이 가입시 사용한 이메일과 일치하는지 확인하여주세요.
	ROOM_ERR_INPUT_PW, 				// '[비밀번호가 틀립니다.]'
	
	IAP_FAILED_LOAD_STORE,			// 인앱스토어에 문제가 발생했습니다.
	IAP_FAILED_REC_ITEMLIST,		// 구매하려는 아이템 정보를 못받았습니다.
	IAP_PENDING_PUR_COUNT,			// 이전 구매건이 완료안되어 남아 있습니다.(x)개
    IAP_SUCCESS_REC_ITEMLIST,		// 구매 진행하고 있습니다.
	IAP_START_PENDING_PUR,			// 이전 구매건이 마무리 중입니다. 잠시만 기다려 주세요.
	IAP_START_CONFIRM_RECEIPT,		// 거래가 진행중입니다.
	IAP_SUCCESS_PURCHASE,			// 구매완료 했습니다.
	IAP_FAILED_PURCHASE,			// 구매에 실패 했습니다.
    IAP_CANCELLED_PURCHASE,			// 사용자가 구매을 취소했습니다.
	IAP_SUCCESS_CONFIRM_RECEIPT,	// 거래가 완료되었습니다.
	IAP_FAILED_CONFIRM_RECEIPT,		// 거래가 실패되었습니다.
	IAP_START_CONFIRM_FOR_ONSMART,	// 온스토어에서 거래가 진행중입니다.
	IAP_CONFIRM_REQTIME_DELAYED,	// 거래시간이 지연되고 있습니다.(점검중인가?)
	IAP_SUCCESS_CONFIRM_RECEIPT_ONSMART,	// 온스토어 구매가 완료되었습니다.
	IAP_ALREADY_CONFIRM_RECEIPT,	// 이미 구매 확인된 아이템입니다.
	IAP_ERR_USERINFO,				// 구매에 실패했습니다.유저정보 잘못 됨.
	IAP_NOT_READY_IAP,

	IAP_NOT_READY_PRODUCT,			// 상품 준비중입니다.
	
	FREE_INITIALIZE_INFO,       // 무료충전 정책에 위배된 이미 생성된 이용자입니다...
	FREE_5MIN_WAIT_INFO,        // 무료충전은 5분에 한번씩 요청할 수 있습니다...
	WELCOME_MESSAGE,            // 회원님 반갑습니다.즐거운 게임하세요.
	QA_PHONEBOOK_LINK,          // 친구와 연결하여 음악같은 여러 유용 기능을 제고 받음...
	SENT_INVITE_MESSAGE,		// 보낸선물
	NO_EVENT_INFO,					// 진행중인 이벤트가 없습니다.
	NO_NEWS_INFO,					// 공지사항이 없습니다.

	R_AUTH_SMS_OK,              // 정상적으로 처리되었습니다.
	R_AUTH_SMS_SAVE_FAIL,       // 시스템에 문제가 발생하였습니다. 잠시 후에 다시 시도하여 주십시요.
	R_AUTH_SMS_FAIL,            // SMS 인증에 실패하였습니다.
	R_AUTH_SMS_NUM_FAIL,        // 인증번호가 틀렸습니다.
	R_AUTH_ONE_DAY,             // 하루 후에 인증번호 요청을 할 수 있습니다.
	R_AUTH_PWD_2TIMES,          // 비밀번호를 5회 이상 잘못 입력해서 정보를 가져 올 수 없습니다.
	R_AUTH_PWD_DELAY_5MIN,      // 5분에 한번씩 요청할 수 있습니다.

	R_AUTH_ALREADY_AUTHNUMBER,	// 이미 SMS 인증을 완료했습니다.

	RECONNECTION_NOTICE,        // 게임 진행중이시면 게임진행을 완료해 주세요...
	RECONNECTION_PENALTY_WARNING, // 비정상적인 종료 PANALTY 경고
	ALL_NOT_ENOUGH_GOLD_MOVESHOP, // 주머니 금액이 부족하여 상점으로 이동 메시지
	ALL_IS_ONLY_ANDROID,		// 시스템 메시지 -안드로이드 전용기능
	ALL_3GPHOTO_DOWN_PERMIT,    // 3G 사진 다운로드 확인...담에 보여 주지 마라...
	ALL_ALREADY_LOGIN_FACEBOOK, // 이미 연동이 되어있습니다. Facebook..
	ALL_SUCCESS_LOGIN_FACEBOOK, // Facebook의 이용자와 연동되었습니다...
	ALL_NEED_FBLOGIN_TOSHARE,   // Facebook 게시물 공유를 위해 Facebook 접속 요청...

	GAME_SCREENSHOT_SHARE,      // 게임 화면을 페이스북에 보내시겠습니까?
	FBSHARE_SCREENSHOT_SHARE_SUCCESS,  // ** 님! 페이스북에 게임 화면 공유되셨습니다.
	FBSHARE_SCREENSHOT_REWARD_ONESADAY,  // 게임 화면 공유보상은 하루에 한번만 가능합니다.
	FBSHARE_CASESHARE_SUCCESS,			// ** 님! 페이스북 케이스 공유되셨습니다. 보상 받으세연'
	FBSHARE_CASESHARE_ONESADAY,			//  "케이스 공유는 하루에 한번만 가능합니다.

	ALL_GOLD_GIFT_CONFIRMMSG,	// 선물을 보내겠습니까?
	MSG_INPUT,	// 입력하세요
	SAFE_MSG_LIMITLEVEL,	// 레벨**이상 부터 이용가능합니다.
	SAFE_MSG_LIMITCOUNT,	// 일일 이용횟수 3회를 초과하셨습니다.
	SAFE_MSG_TIMEOUT,	// 이용이 제한 되었습니다.
	SAFE_MSG_DOUBLEJOIN,	// 동일 IP로는 한번 이상 이용하실 수 없습니다.
	SAFE_MSG_GAMEOUT,	// 본 입금요청은 한번만 이용하실 수 있습니다.
	SAFE_MSG_NOTMONEY,	// 인터넷 뱅킹 실시간 입금이 가능한 계좌로 입금해 주십시오.
	SAFE_MSG_NOTCODE,	// 입력하신 코드와 입금자명이 일치하지 않습니다.
	CHANGE_ERRMSG,	// 현재 비밀번호를 정확히 입력해주세요
	SETBOXPASS_SUCCESS,	// 주머니 비밀번호가 설정되었습니다.
	LOGINBOX_ERRMSG,	// 비밀번호가 틀렸습니다.
	SAFEBOX_CHANGEPWD,	// 안심박스 비밀번호가 변경되었습니다.
	MAKEROOM_LIMITMSG,	// 주머니 1000원 이상부터 이용가능합니다.
	GIFT_ERR,	// 선물할 수 없습니다.
	STATUS_MESSAGE_ERR,	// 상태메세지는 공백을 제외한 글자수가 50자 미만이어여합니다.

	FIND_ERRMSG_1,					// 닉네임은 3~10자
	FIND_ERRMSG_2,					// 보내는데 실패했습니다.다시 입력해주세요.
	FIND_ERRMSG_3,					// 전화번호는 10~11자
	FIND_ERRMSG_4,					// 이름은 1자이상
	FIND_ERRMSG_99,					// 정보없음
	T_MAX
};

// Game ids (gPTBuffer.GAMECODE) as the shared scripts name them; this title is CHESS (6).
public enum GameCode
{
	CAPSA		= 2,	// banting
	SUTDA		= 3,	// capsa susun
	SUSUN		= 3,
	CHESS		= 6,
	HOLLA		= 13,
	BACK		= 14,	// chinese chess
	POKER		= 15,
	JANGSENG	= 30,
	VELLALIN	= 31,
	DOMINO		= 32,
	JUDA		= 33,
	DOMINO99	= 34,
	HOLDEM		= 36,
}

public enum GAMECODE_TYPE
{
	BANTING		= 2,
	SUSUN		= 3,
	CHESS		= 6,
	HOLLA		= 13,
	CHINESECHESS= 14,
	CAPSA_POKER	= 15,
	DOMINO		= 32,
	DOMINO99	= 34,
	HOLDEM		= 36,
}

// Game ids compared with gPTBuffer.GAMECODE without a cast.
public static class GAMECODE
{
	public const int POKER_HOLDEM		= 34;	// profile panel B
	public const int POKER_ONEANDHALF	= 35;	// profile panel C, extended channel list
	public const int GAMECODE103		= 103;
	public const int GAMECODE104		= 104;
}

// Play types of the lobby filter: the game codes of the games they belong to.
public static class GAME
{
	public const int PLAY_TYPE_GO			= 1;	// phom rules
	public const int PLAY_TYPE_YH			= 2;	// tradition / mission
	public const int PLAY_TYPE_CHESS		= 6;
	public const int PLAY_TYPE_BIXA			= 13;
	public const int PLAY_TYPE_JANGGI		= 14;
	public const int PLAY_TYPE_BACCARAT		= 32;	// draw / block
	public const int PLAY_TYPE_99			= 34;
	public const int PLAY_TYPE_EDD_SEVEN	= 37;
}

// Server game ids of the other titles (store licence keys).
public enum SERVER_GAMECODE
{
	WINGSPADE_ANDLIVE = 41,
	WINGSPADE_ANDLIVE_LIVECASINO,
	RUMMY_RUMMYTALK,
	RUMMY_CASINO,
	SCHEME_CASINO,
	CROZLER,
	SUTDA_SUTDADA,
}

// stINFO_MESSAGE.nMSGTYPE: 0 text, 1 friend invite, 5 gold request, 6 shared post; app requests after these.
public enum eMessageType
{
	NORMAL_TEXT		= 0,
	APP_INVITE		= 7,
	APP_REQ_ACCEPT,
	APP_REQ_REJECT,
}

public enum E_MESSAGE
{
	MSG_NORMAL		= 0,
	MSG_INVITE		= 1,
	MSG_REQ_GOLD	= 5,
}

public enum EGAME_KIND
{
	HWATU	= 4,
	MATGO	= 5,
}

// R_INFO_REQERR.nERRCODE
public enum REQUEST_ERRCODE
{
	DUPLICATION_LOGIN = 2,
}

// stINFO_USEROPTION.nISCONFIRMPHONNUM
public enum PHONE_NUM_AUTH
{
	OK		= 1,
}

public enum GAME_ID
{
	BOTTING	= 2,	// banting
}

public static class ISSUCCESS
{
	public const int YES	= 1;
}

public static class APIERROR
{
	public const int ERR_LOGIN	= 2;	// duplicate login
}
