// Stand-in for the game's web server: the config page and the web endpoints, answering in the formats the client parses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace StandIn
{
	public class WebServer
	{
		public delegate object Handler(NameValueCollection q, HttpListenerRequest req);

		// by WEBURL name; each answer is the text between <body> and </body>, a JSON text, or the bytes of a picture
		public Dictionary<string, Handler> handlers = new Dictionary<string, Handler>();
		public HashSet<string> raw = new HashSet<string>();	// endpoints answered without the page around the text
		State st;
		HttpListener listener = new HttpListener();

		public WebServer(State st)
		{
			this.st = st;
			listener.Prefixes.Add("http://127.0.0.1:" + st.nHttpPort + "/");
			listener.Start();
			new Thread(Run) { IsBackground = true }.Start();
			LoginPages.Add(this, st);
			MainHomeInfo.AddPages(this, st);
			MyInfoPages.AddPages(this, st);
			StoreInfo.AddPages(this, st);
		}

		public string Url(WEBURL e)
		{
			return "http://127.0.0.1:" + st.nHttpPort + "/" + e + (e == WEBURL.REQ_FACEBOOK_LOGIN ? "?" : e == WEBURL.REQ_DOWNLOAD_PHOTO || e == WEBURL.REQ_DOWNLOAD_AVATAR ? "/" : "");
		}

		// state|message|the 40-entry URL table, each entry pointing back here
		string Config()
		{
			List<string> l = new List<string> { st.nServerState.ToString(), st.szServerMsg };
			foreach (WEBURL e in Enum.GetValues(typeof(WEBURL))) l.Add(Url(e));
			return string.Join("|", l);
		}

		void Run()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			string szName = ctx.Request.Url.AbsolutePath.Trim('/').Split('/')[0];	// a download names its file after the endpoint
			object body = null;
			int nStatus = 200;
			try
			{
				if (szName.Length == 0)
				{
					if (st.nServerState < 0) nStatus = 503;
					else body = Config();
				}
				else if (handlers.TryGetValue(szName, out Handler h)) body = h(Fields(ctx.Request), ctx.Request);
				else nStatus = 404;
			}
			catch (Exception e) { Console.WriteLine("web " + szName + ": " + e); nStatus = 500; }
			string szText = body as string;
			byte[] data = body as byte[] ?? Encoding.UTF8.GetBytes(szText == null ? "" : szText.StartsWith("{") || raw.Contains(szName) ? szText : "<html><body>" + szText + "</body></html>");
			ctx.Response.StatusCode = body == null && nStatus == 200 ? 404 : nStatus;
			ctx.Response.ContentType = body is byte[] ? "image/png" : "text/html; charset=utf-8";
			ctx.Response.OutputStream.Write(data, 0, data.Length);
			ctx.Response.Close();
		}

		// the address's query and, for a posted form, the body's fields
		static NameValueCollection Fields(HttpListenerRequest req)
		{
			NameValueCollection q = new NameValueCollection(req.QueryString);
			if (req.HasEntityBody && req.ContentType != null && req.ContentType.StartsWith("application/x-www-form-urlencoded"))
				using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) q.Add(HttpUtility.ParseQueryString(r.ReadToEnd()));
			return q;
		}

		public void Stop() { listener.Close(); }
	}
}
