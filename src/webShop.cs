/*
 * Makes two shop requests, a cash balance query and a gold item purchase, both identified by the
 * public userID and sessionID fields that callers set first. Each entry point clears its OK flag,
 * stops any earlier run by name and starts its coroutine. The coroutine sets its Start flag, waits
 * for the reply and reads the body between the tags. It sets the OK flag to 1 only when the body
 * starts with a digit, then sets its End flag for pollers. No timeout applies in this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webShop : MonoBehaviour
{
    public static webShop Instance;
    public String sessionID;
    public String userID;

    /////////////////////////////////// onCash
    public bool oncashStart = false;
    public bool oncashEnd;
    public int getOnCashOK;
    /// <summary>
    /// Holds the reply's float value truncated to a whole number, and keeps its last value when a
    /// query fails.
    /// </summary>
    public long OnCash;
    /////////////////////////////////// buygold
    public bool buygoldStart = false;
    public bool buygoldEnd;
    public int buyOK;
    public int buyResult = -1;

    void Awake()
    {
        Instance = this;
    }
    public void Get_OnCash()
    {
        getOnCashOK = 0;
        StopCoroutine("OnCashCallback");
        StartCoroutine(OnCashCallback());
    }

    public IEnumerator OnCashCallback()
    {
        oncashStart = true;

        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_USER_ONCASH) + "?userid={0}&sid={1}", WWW.EscapeURL(userID), WWW.EscapeURL(sessionID));
        Debug.Log(url.Split('?')[0]);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        byte[] postData = null;
        WWW www = new WWW(url, postData, headers);

        yield return www;

        if (www.error != null)
        {
            Debug.Log("OnCashCallback : www.error != null");
            Debug.Log(www.error);
            getOnCashOK = 0;
        }
        else
        {
            Debug.Log("OnCashCallback : www.OK");
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            // Only lowercase tags are split on here, so a reply with <BODY> stays in one piece and
            // fails the length check.
            string[] stringsplit1 = new string[] { "<body>", "</body>" };
            string[] token = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            // Three or more pieces are needed: text before, inside and after the body.
            if (token.Length > 2)
            {
                string szMsg = token[1].Trim();
                Debug.Log(szMsg);
                // Checks the first character's code against 48 to 57, the digits '0' to '9'. E.g.
                // a body of " 1234.5 " trims to "1234.5" and is stored as 1234.
                int nCode = szMsg[0];
                if (nCode >= 48 && nCode <= 57) {

                    float fTemp = float.Parse(szMsg);
                    OnCash = (int)fTemp;
                    getOnCashOK = 1;
                }
                else
                {
                    getOnCashOK = 0;
                }
            }
            else
            {
                Debug.Log("OnCashCallback : www.error");
                getOnCashOK = 0;
                Debug.Log("web error");
            }
        }
        oncashEnd = true;
    }

    /////////////////////////////////////////////////////////////////////////////
    public void Buy_Gold(string buy_cord)
    {
        // The game code comes from gPTBuffer, not from the caller.
        string gcord = gPTBuffer.GetGameCode();

        buyOK = 0;
        StopCoroutine("BuyGoldCallback");
        StartCoroutine(BuyGoldCallback(gcord, buy_cord));
    }

    public IEnumerator BuyGoldCallback(string gcord, string buy_cord)
    {
        buygoldStart = true;

        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_GOLDITEM_BUY) + "?gamecode={0}&userid={1}&sid={2}&p_bi={3}", gcord, WWW.EscapeURL(userID), WWW.EscapeURL(sessionID), WWW.EscapeURL(buy_cord));
        Debug.Log(url.Split('?')[0]);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        byte[] postData = null;
        WWW www = new WWW(url, postData, headers);

        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
            buyOK = 0;
        }
        else
        {
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
            string[] token = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            if (token.Length > 2)
            {
                string szMsg = token[1].Trim();

                int nCode = szMsg[0];
                if (nCode >= 48 && nCode <= 57) {

                    // buyResult changes only here, so on failure it keeps its previous value,
                    // initially -1.
                    buyResult = int.Parse(szMsg);
                    Debug.Log(szMsg);

                    buyOK = 1;
                }
                else
                {
                    buyOK = 0;
                }
            }
            else
            {
                buyOK = 0;
                Debug.Log("web error");
            }
        }
        // Reached on the error, malformed and success paths alike.
        buygoldEnd = true;
    }
}
