// Stands in for the engine's WWW, WWWForm and the yield instructions (WaitForSeconds, WaitForEndOfFrame, Coroutine).
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float fSeconds; public WaitForSeconds(float seconds) { fSeconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string szName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float fUntil;
		internal bool bDone;
		internal int nFrame;
	}

	public sealed class WWWForm
	{
		internal List<(string name, byte[] data, string file, string mime)> fields = new List<(string, byte[], string, string)>();
		public void AddField(string fieldName, string value) { fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null)); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { fields.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType)); }
		internal HttpContent Content()
		{
			if (fields.TrueForAll(f => f.file == null))
				return new StringContent(string.Join("&", fields.ConvertAll(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.data)))), Encoding.UTF8, "application/x-www-form-urlencoded");
			MultipartFormDataContent m = new MultipartFormDataContent();
			foreach (var f in fields)
			{
				ByteArrayContent c = new ByteArrayContent(f.data);
				if (f.mime != null) c.Headers.TryAddWithoutValidation("Content-Type", f.mime);
				if (f.file != null) m.Add(c, f.name, f.file); else m.Add(c, f.name);
			}
			return m;
		}
	}

	// A web request run in the background; the fields are filled when it is done.
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool bDone;
		string szError, szText = "";
		byte[] data = new byte[0];
		public readonly string url;

		public WWW(string url) : this(url, null, (HttpContent)null, null) { }
		public WWW(string url, WWWForm form) : this(url, null, form.Content(), null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, postData == null ? null : new ByteArrayContent(postData) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } }, headers) { }	// Unity's default type for raw post data
		WWW(string url, byte[] _, HttpContent content, Dictionary<string, string> headers)
		{
			this.url = url;
			Task.Run(async () =>
			{
				try
				{
					if (!url.StartsWith("file://") && !new Uri(url).IsLoopback) throw new HttpRequestException("Couldn't resolve host: only this machine is reached");
					if (url.StartsWith("file://")) { data = await File.ReadAllBytesAsync(new Uri(url).LocalPath); szText = Encoding.UTF8.GetString(data); bDone = true; return; }
					HttpRequestMessage req = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, url) { Content = content };
					if (headers != null)
						foreach (var h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && content != null) { content.Headers.Remove(h.Key); content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
					HttpResponseMessage res = await http.SendAsync(req);
					data = await res.Content.ReadAsByteArrayAsync();
					szText = Encoding.UTF8.GetString(data);
					if (!res.IsSuccessStatusCode) szError = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
				catch (Exception e) { szError = e.InnerException != null ? e.InnerException.Message : e.Message; }
				bDone = true;
			});
		}

		public bool isDone { get { return bDone; } }
		public string error { get { return bDone ? szError : null; } }
		public string text { get { return bDone ? szText : ""; } }
		public byte[] bytes { get { return bDone ? data : new byte[0]; } }
		public Texture2D texture { get { return new Texture2D(bytes); } }
		public void Dispose() { }
		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}
