/*
 * Looks up the player's country code from a web endpoint, given the client IP, login ID, game code
 * and a platform tag, and stores it in gPTBuffer.countryCode. Get_ContryCode records a target
 * object and two method names, and the coroutine replies to that object by SendMessage only when
 * bEnterShop is true. contryStart and contryEnd mark progress and are not cleared here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class webContryCode : MonoBehaviour
{
	public static webContryCode	Instance;
	public bool						contryStart;
	public bool						contryEnd;
	public int						getContryOK;
	
	/// <summary>
	/// Target object and method names for SendMessage, set by Get_ContryCode before the coroutine
	/// starts.
	/// </summary>
	private GameObject				sendObject;
	private string					sendEventOK;
	private string					sendEventFail;
	
	public string contryCode		= string.Empty;
	
	void Awake ()
	{
		Instance = this;
		
		sendObject = null;
		sendEventOK = string.Empty;
		sendEventFail = string.Empty;
	}
	
	void Update()
	{
	}

	public void Get_ContryCode(GameObject obj, string funcOK, string funcFail, string szIP, bool bEnterShop  )
	{
		sendObject = obj;
		sendEventOK = funcOK;
		sendEventFail = funcFail;

		StopCoroutine("OnContryCallback"); 
		StartCoroutine(OnContryCallback(szIP, bEnterShop ));
	}
	
	/// <summary>
	/// The platform checks come first, so FACEBOOK is returned only when none of the four listed
	/// platforms match.
	/// </summary>
	string getDeviceCode()
	{
		string	szDeviceCode = string.Empty;
		if( Application.platform == RuntimePlatform.Android )
		{
			szDeviceCode = "ANDROID";
		}
		else if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			szDeviceCode = "IOS";
		}
		else if( Application.platform == RuntimePlatform.WindowsWebPlayer )
		{
			szDeviceCode = "WEB";
		}
		else if( Application.platform == RuntimePlatform.WindowsPlayer )
		{
			szDeviceCode = "PC";
		}
        else if (gPTBuffer.isPlatformFBWeb())
        {
            szDeviceCode = "FACEBOOK";
        }
        else
		{
			szDeviceCode = "ETC";
		}
		
		return szDeviceCode;
	}
	
	public IEnumerator OnContryCallback(string szIP, bool bEnterShop)
	{
		contryStart = true;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_GET_CONTRYCODE) + "?gcode={0}&cip={1}&userid={2}&deviceid={3}",
		                           gPTBuffer.GetGameCode(), WWW.EscapeURL(szIP), WWW.EscapeURL(gPTBuffer.szLoginID), getDeviceCode() );
				
		Debug.Log (url);
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		yield return www;
		
		if ( www.error != null)
		{
			Debug.Log ("OnContryCallback : www.error != null");
			Debug.Log (www.error);
			// getContryOK is written only on this failure path; success leaves it unchanged.
			getContryOK = 0;
			
			if( bEnterShop && sendObject != null )
				sendObject.SendMessage(sendEventFail, this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Debug.Log (www.text);

			string result = www.text; // 결과 문자열
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			string szMsg3 = string.Empty;
			szMsg1 = result.Replace( "\n", string.Empty );
			szMsg2 = szMsg1.Replace ("\r", string.Empty);
			szMsg3 = szMsg2.Replace ("\t", string.Empty);
			
			// Cleared first so that a reply without a body payload falls through to the fallback
			// below.
			gPTBuffer.countryCode = string.Empty;
			string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token = szMsg3.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			if(token.Length > 1)
			{
				// With tabs and line breaks removed, <html><body> AB </body></html> splits into
				// <html>, ' AB ' and </html>, and the trimmed middle piece AB becomes the code.
				string szMsg = token[1].Trim();
				gPTBuffer.countryCode = szMsg;
				Debug.Log (szMsg);
			}
			else
			{
				Debug.Log ("web error");
			}

			// A code that is empty or longer than two characters is replaced by NATIONAL_CODE.
			if( gPTBuffer.countryCode.Length <= 0 || gPTBuffer.countryCode.Length > 2 )
			{
				gPTBuffer.countryCode = gPTBuffer.NATIONAL_CODE;
			}
			
			if( bEnterShop && gPTBuffer.countryCode.Length > 0 )
			{
				if( sendObject != null )
					sendObject.SendMessage(sendEventOK, this.gameObject, SendMessageOptions.DontRequireReceiver);
			}
			
		}
		
		contryEnd = true;
	}
}
