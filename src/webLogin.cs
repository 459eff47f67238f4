/*
 * Logs a user in through the web server and keeps the session and channel details for later use.
 * Login clears the result fields, arms the timer and starts CoroutineCallback. The coroutine posts
 * the credentials with game code, version and partner id, then parses either a session reply or a
 * numeric error. Failures with errCode of 0 or above are shown through ResultMessage and counted
 * on PANLogin. Callers wait on loginEnd and read loginOK, errCode, sessionID and the channel
 * fields. After 30 seconds of waiting, Update shows a server error but leaves loginEnd and loginOK
 * unchanged.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class webLogin : MonoBehaviour
{
	public static webLogin Instance;
	public string sessionID;
	public string userID;
	public string userPWD;

	public string chnIP			= string.Empty;
	public string chnPORT		= string.Empty;
	public string channel		= string.Empty;

	public bool loginStart;
	public bool loginEnd;
	/// <summary>
	/// 1 after a parsed session, 0 after any failure, -1 before the first login.
	/// </summary>
	public int loginOK			= -1;
	/// <summary>
	/// -1 means no error; 0 to 3 are local failure kinds, and other values are codes sent by the
	/// server, mapped to text in ResultMessage.
	/// </summary>
	public int errCode			= -1;

	public float timeout=0f;
	public float pasttime=0f;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
	}
	
	void Update ()
	{
		if (timeout != 0.0f && pasttime > 30.0f) {
			PANMsgBox.Instance.Set_NetMsg( MSG_TYPE.LOGIN );
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			timeout = 0.0f;
			pasttime = 0.0f;
		}
		else if(timeout != 0.0f && pasttime < 30.0f)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Login(string ID, string pwd)
	{
		// Init Value.
		loginOK = 0;
		errCode = -1;

		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0f;
		
		StopCoroutine("CoroutineCallback"); 
		StartCoroutine(CoroutineCallback(ID, pwd));
	}
	
	public IEnumerator CoroutineCallback(string ID, string pwd)
	{
		userID = ID;
		userPWD = pwd;
		loginStart = true;
		string gCode = gPTBuffer.GetGameCode();
		string url = string.Format( webServerSet.Instance.Get_Url(WEBURL.REQ_LOGIN) + "?userid={0}&passwd={1}&gcode={2}&gversion={3}&provideid={4}",
		                           WWW.EscapeURL(ID), WWW.EscapeURL(pwd), gCode, gPTBuffer.thisVer, WWW.EscapeURL( gPTBuffer.partnerID));
		
		Debug.Log (url.Split('?')[0]);
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		// The fields go in the POST body, not the address, so the password stays out of logs and caches.
		byte[] postData = System.Text.Encoding.UTF8.GetBytes(url.Split('?')[1]);
		WWW www = new WWW(url.Split('?')[0], postData, headers);
		yield return www;
				
		timeout = 0f;
		pasttime = 0f;
		
		if ( www.error != null)
		{			
			Debug.Log (www.error);
			loginOK = 0;
			errCode = 0;
		}
		else
		{		
			string result = www.text; // 결과 문자열
			Debug.Log (result);
			string[] stringsplit1 = new string[] { "<body>", "</body>" };
			string[] token = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			// Only lowercase body tags split here, and at least three pieces are needed so that
			// token[1] is the text between them.
			if(token.Length > 2)
			{
				string szMsg = token[1].Trim();
				
				string[] stringsplit2 = new string[] { "=", "<br>"};
				Debug.Log (szMsg);
				string[] tokenID = szMsg.Split(stringsplit2, System.StringSplitOptions.RemoveEmptyEntries);
				
				if( tokenID[0].Equals("sessionid") )
				{	
					if(tokenID.Length > 2)
					{
						if( tokenID[0].Equals("sessionid") )
						{
							sessionID = tokenID[1].Trim();

							loginOK = 1;

							string szChannel = tokenID[2].Trim();

							string[] stringsplit3 = new string[] { "|"  };
							string[] tokenCh = szChannel.Split(stringsplit3, System.StringSplitOptions.RemoveEmptyEntries);
							chnIP = tokenCh[0].Trim();
							chnPORT = tokenCh[1].Trim();
							channel = tokenCh[2].Trim();
						}
						else
						{
							loginOK = 0;
							errCode = 3;
						}
					}
					else
					{
						loginOK = 0;
						errCode = 3;
					}

				}
				else
				{
					sessionID = "False";
					loginOK = 0;
					try {
						// A body such as "-120" becomes errCode -120; text that is not an integer
						// becomes 2.
						errCode = int.Parse(szMsg);
					} catch {
						errCode = 2;
					}
				}
				
				Debug.Log (sessionID);
			}
			else
			{
				loginOK = 0;
				errCode = 0;
			}
		}
		
		// Negative server codes such as -120 fail the errCode > -1 test, so no message is shown
		// from here for them.
		if(loginOK == 0 && errCode > -1 )
		{
			//멤버 변수 errCode에 처리할 코드가 들어있다.
			ResultMessage();
			PANLogin.Instance.nLoginNum++;
		}

		loginEnd = true;
	}


	public void ResultMessage()
	{
		if(PANMsgBox.Instance == null)
		{
			return;
		}
		switch( errCode )
		{
		case 0 :	// 로그인 에러
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_WEBPAGE_ERROR));
			break;
		case  1 :
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_1));
			break;
		case  2 :
			// Not login.
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_100));
			break;
		case  3 :
			// try to connect
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_DEFAULT));
			break;
		case -120 :
			// Not found user ID.
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_120));
			break;
		case -140 :
			// Your ID is expiry period.
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_140));
			break;
		case -150 :
			// Your ID is not admit.
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_100));
			break;
		default :
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_DEFAULT));
			break;
		}
	}
}
