using System;
using System.Collections.Generic;
using System.Linq;

namespace Host
{
	// The scene table: for each scene the scripts it holds (one object each), by class name; names not in the build are skipped.
	public static class Scenes
	{
		// every menu scene has the loading/message panels, the tick manager, the device bridge, sounds and the shared dialogs
		static readonly string COMMON = "AvtDownloader PANLoading PANMsgBox AniTickMgrMain JavaCallTest SOUND MAIN_SOUND PANEL_ScrollMessage PANEL_Retry PANEL_Progressing CSlangFilter ";
		static readonly string CONNECTED = COMMON + "PANEL_NetReconnector PANExit ";
		public static readonly (string name, string scripts)[] Table =
		{
			("SCScreenSet", "ScreenMgr ScreenSet"),
			("SCLogin", COMMON + "PANLogin LoginSocketProcess webServerSet webVersion webLogin webJoin webFindPassword webInviteMsg webAppInfos webSMSSignup PANRegister PANFindPwd PANExit PANEL_QAWithPointer FBPhotoUploader"),
			("SCMainHome", CONNECTED + "MainHomeSocketProcess webAppInfos MainHomeInterface MainHomeMenu MainHomeChannelInfo MainHomeRankingInfo MainHomeGoldBox PANSetNickSex PANEL_UserProfile PANEL_SetGiftGold PANEL_GiftGoldConfirm PANEL_Recommend PANEL_UserProfileB PANEL_UserProfileC PANEL_MessageReply PANEL_CydazoCheck PANEL_PhoneConfirm PANEL_Reconnection PANEL_LOGINBOX PANEL_SETBOXPASS PANEL_TakeGoldAni PANEL_RankingChange PANEL_QA PANEL_QA_PHOTO PANEL_QAWithPointer webContryCode webCydazoCheckIn webLoginBox webSetBoxPass CSlangFilterName FBShareManager FBUserManager FacebookAddressManager PhoneAddressManager PANFindPwd webFindPassword"),
			("SCGameLobby", CONNECTED + "GameLobbySocketProcess GameLobbyInterface GameLobbyMenu GameLobbyRoomInfos GameLobbyOptionFilter Panel_Chat_Lobby PANCheckPW REC_DLG_MAKEROOM REC_DLG_MAKEROOM_DOMINO REC_DLG_MAKEROOM_DOMINO99 REC_DLG_MAKEROOM_JANG REC_DLG_MAKEROOM_PHOM REC_DLG_MAKEROOM_VELLALIN REC_DLG_MAKEROOM_SUSUN PANInviteMsg"),
			("Game", "GameMain SOUND AvtDownloader Panel_Chat PanCBox PanCEmo REC_DLG_RESULT REC_DLG_REPORT REC_DLG_OPTION REC_DLG_PROMOTION REC_DLG_USERINFO REC_DLG_INVITELIST REC_DLG_SEND_MESSAGE REC_DLG_WATCHERINFO REC_DLG_WARN REC_DLG_MSGBOX REC_DLG_CONFIRM REC_DLG_RESPONSE REC_DLG_CHANGEPWD"),
			("SCFriends", CONNECTED + "FriendsSocketProcess webAppInfos FriendsInterface FriendsCatalogOfFriends FriendsCatalogOfMessage FriendsCatalogOfBlock PANEL_FindFriend PANEL_MessageView PANEL_MessageReply PANEL_Recommend PANEL_UserProfile PANEL_UserProfileB PANEL_UserProfileC PANEL_SetGiftGold PANEL_GiftGoldConfirm PANEL_QA PANEL_QA_PHOTO FBShareManager FBUserManager FacebookAddressManager PhoneAddressManager"),
			("SCMyInfo", CONNECTED + "MyInfoSocketProcess MyInfoInterface PANEL_Linkage PANChangePW PANChangeEmail PANEL_PhoneConfirm PicPlane webShop webChangePassword webChangeEmail FacebookAddressManager PhoneAddressManager PANEL_QA"),
			("SCStore", CONNECTED + "StoreSocketProcess StoreInterface PANConfirm PANStoreSMS PANEL_BuyProgress PANEL_SelectPayment PANEL_PPCard webShop webPPCard GoogleIABEventListener"),
			("SCNews", CONNECTED + "NewsSocketProcess NewsInterface"),
			("SCOption", CONNECTED + "OptionSocketProcess OptionInterface PANTurnVolume"),
			("SCOtherGames", CONNECTED + "OtherGamesSocketProcess webAppInfos OtherGamesInterface"),
			("SCSafe", CONNECTED + "SafeSocketProcess P_GOLDBOX P_INGOLDBOXMSG P_OUTGOLDBOXMSG B_Money SafeAni PANChangePW webChangePassword"),
			("SCHelp", "HelpMenu"),
			("SCSms", ""),
		};

		// Builds the named scene; returns its index in the table.
		public static int Load(string name)
		{
			int n = Array.FindIndex(Table, s => s.name == name);
			if (n < 0) { Console.WriteLine("[scene] no scene named " + name); return -1; }
			UnityEngine.Stage.Build(Table[n].scripts.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Script).Where(t => t != null));
			return n;
		}

		public static Type Script(string name)
		{
			Type t = typeof(gPTBuffer).Assembly.GetType(name) ?? typeof(HelpMenu).Assembly.GetType(name);
			return t != null && typeof(UnityEngine.MonoBehaviour).IsAssignableFrom(t) ? t : null;
		}
	}
}
