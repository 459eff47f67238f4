// Stand-in for the game's web server: the login scene's endpoints (login, register, version, find password, invite texts, Facebook).
namespace StandIn
{
	public static class LoginPages
	{
		public static void Add(WebServer w, State st)
		{
			string Channel() => "127.0.0.1|" + st.nInfoPort + "|" + (st.channels.Count > 0 ? st.channels[0].nCHNO : 1);

			// sessionid=SID<br>ip|port|channel, or an error code: -120 no such user, 1 wrong password
			w.handlers["REQ_LOGIN"] = (q, r) =>
			{
				Account a = st.Find(q["userid"]);
				if (a == null) return "-120";
				if (a.szPWD != q["passwd"]) return "1";
				return "sessionid=" + st.NewSession(a) + "<br>" + Channel();
			};
			// 0 made, 100 the id exists, 105 unusable e-mail
			w.handlers["REQ_REGISTER"] = (q, r) =>
			{
				string szID = q["accName"] ?? "", szEMAIL = q["accemail"] ?? "";
				if (szID.Length == 0 || st.Find(szID) != null) return "100";
				if (!szEMAIL.Contains("@")) return "105";
				st.Add(szID, q["accpass"] ?? "", szEMAIL);
				return "0";
			};
			w.handlers["REQ_CHECK_VERSION"] = (q, r) => st.szVersion;
			// 0 sent to the e-mail, 1 no such id, 2 the e-mail does not match
			w.handlers["REQ_FIND_PASSWORD"] = (q, r) =>
			{
				Account a = st.Find(q["id"]);
				if (a == null) return "1|no such id";
				return a.szEMAIL == q["email"] ? "0|sent" : "2|e-mail does not match";
			};
			// askno 1 SMS, 2 e-mail (title|text), 3 Facebook
			w.handlers["REQ_INVITE_MSG"] = (q, r) => q["askno"] == "1" ? "Play chess with me!" : q["askno"] == "2" ? "Invitation|Play chess with me!" : "Play chess with me on Facebook!";
			// number|template: U, P and E in the template stand for the id, password and e-mail
			w.handlers["REQ_SMS_SIGNUP"] = (q, r) => "1234|reg &lt;U&gt; &lt;P&gt; &lt;E&gt;";
			// a row per game, split by <br>: code|open|icon|execAndroid|androidURL|execIOS|iosURL|infoEnglish|infoVietnam
			w.handlers["REQ_APP_INFOS"] = (q, r) =>
			{
				string szStore = w.Url(WEBURL.REQ_SUPPORT_URL) + "?app=";
				return "06|1|" + w.Url(WEBURL.REQ_DOWNLOAD_PHOTO) + "app06.png|com.example.chess|" + szStore + "06|chess06://|" + szStore + "06|Chess|Chess<br>"
					+ "35|0|" + w.Url(WEBURL.REQ_DOWNLOAD_PHOTO) + "app35.png|com.example.cards|" + szStore + "35|cards35://|" + szStore + "35|Cards|Cards<br>"
					+ "32|1|" + w.Url(WEBURL.REQ_DOWNLOAD_PHOTO) + "app32.png|com.example.domino|" + szStore + "32|domino32://|" + szStore + "32|Domino|Domino";
			};
			// every photo, avatar and icon is the same 1x1 picture
			byte[] png = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");
			w.handlers["REQ_DOWNLOAD_PHOTO"] = w.handlers["REQ_DOWNLOAD_AVATAR"] = (q, r) => png;
			w.handlers["GET_FACEBOOKKEY"] = (q, r) => "{\"jsonrtn0\":\"K" + q["uopenid"] + "|1\"}";
			// ('type|session|id|ip|port|channel'); the account of a Facebook user is made on its first login
			w.handlers["REQ_FACEBOOK_LOGIN"] = (q, r) =>
			{
				string szOpenID = q["uopenid"] ?? "";
				if (szOpenID.Length == 0 || q["fbookkey"] != "K" + szOpenID) return "('')";
				Account a;
				lock (st)
				{
					a = st.Find("fb" + szOpenID);
					if (a == null) { a = st.Add("fb" + szOpenID, System.Guid.NewGuid().ToString("N"), ""); a.szFBID = szOpenID; }
				}
				return "<script>login('1|" + st.NewSession(a) + "|" + a.szID + "|" + Channel() + "')</script>";
			};
		}
	}
}
