// Stands in for the Facebook Unity SDK: sign-in answers the user id the start or a test sets; requests are recorded and answered, as sent, a moment later.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public class FBResult
	{
		public FBResult(string szError, string szText) { Error = szError; Text = szText; }
		public string Error { get; private set; }
		public string Text { get; private set; }
	}

	public static class FBSettings
	{
		public static bool FrictionlessRequests { get; set; }
	}
}

public static class FB
{
	// Settings of the stand-in: the user id a sign-in answers with (none: the player cancels),
	// the friends the request dialog picks when the caller names none, and every request sent.
	public static string StandInUserId;
	public static string[] StandInFriendIds = new string[0];
	public static readonly List<string> SentRequests = new List<string>();
	static int nRequestId;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";

	public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
	{
		IsInitialized = true;
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		if (string.IsNullOrEmpty(StandInUserId))
		{
			callback?.Invoke(new FBResult(null, "{\"cancelled\":true}"));
			return;
		}
		IsLoggedIn = true;
		UserId = StandInUserId;
		callback?.Invoke(new FBResult(null, JsonSerializer.Serialize(new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId } })));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = "";
	}

	public static void ActivateApp() { SentRequests.Add("ActivateApp"); }

	public static void API(string query, HttpMethod method, Action<FBResult> callback, WWWForm form) { Answer(method + " " + query, callback); }

	public static void API(string query, HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData)
	{
		Answer(method + " " + query + (formData == null ? "" : " " + JsonSerializer.Serialize(formData)), callback);
	}

	static void Answer(string szRequest, Action<FBResult> callback)
	{
		SentRequests.Add(szRequest);
		FBResult r = new FBResult(null, "{\"id\":\"" + (++nRequestId) + "\"}");
		Later(() => callback?.Invoke(r));
	}

	// the answer comes a moment later, as over the network or from a dialog
	static void Later(Action answer) { new GameObject("FB request").AddComponent<FBPending>().answer = answer; }

	// The request dialog sends to the given ids, or to the friends the player picks; it answers when the player is done.
	public static void AppRequest(string message, string[] to, object filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
	{
		string[] aTo = to ?? StandInFriendIds;
		SentRequests.Add("AppRequest " + message + " to " + string.Join(",", aTo));
		FBResult r = new FBResult(null, JsonSerializer.Serialize(new Dictionary<string, object> { { "request", (++nRequestId).ToString() }, { "to", aTo } }));
		Later(() => callback?.Invoke(r));
	}
}

// A request or dialog of the stand-in in flight: answers half a second on, then goes (with the scene, unanswered).
public class FBPending : MonoBehaviour
{
	public Action answer;
	void Start() { Invoke("Answer", 0.5f); }
	void Answer() { answer(); Destroy(gameObject); }
}
