// Stand-in for the game's TCP servers: the client's framing ([i32 any][i32 len][AES(i32 id + body)]) and a handler table by message id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
	public class Session
	{
		public PacketServer server;
		public TcpClient client;
		public Account acc;
		public int nLANG;
		public object tag;	// per-connection data of a later message (room, seat ...)

		public void Send(int nID, ByteBuffer body = null)
		{
			byte[] data = body == null ? null : body.array();
			byte[] plain = new byte[4 + (data == null ? 0 : data.Length)];
			BitConverter.GetBytes(nID).CopyTo(plain, 0);
			if (data != null) data.CopyTo(plain, 4);
			byte[] cipher;
			lock (typeof(CryptAES)) cipher = CryptAES.encrypt(plain);
			byte[] frame = new byte[8 + cipher.Length];
			BitConverter.GetBytes(cipher.Length).CopyTo(frame, 4);
			cipher.CopyTo(frame, 8);
			try { lock (this) client.GetStream().Write(frame, 0, frame.Length); }
			catch (Exception) { Close(); }
		}

		public void Close() { client.Close(); }

		internal void Run()
		{
			try
			{
				Stream s = client.GetStream();
				byte[] head = new byte[8];
				while (Read(s, head))
				{
					byte[] cipher = new byte[BitConverter.ToInt32(head, 4)];
					if (!Read(s, cipher)) break;
					byte[] plain;
					lock (typeof(CryptAES)) plain = CryptAES.decrypt(cipher);
					ByteBuffer[] body = { new ByteBuffer() };
					body[0].put(plain, 4, plain.Length - 4);
					server.Dispatch(this, BitConverter.ToInt32(plain, 0), body);
				}
			}
			catch (Exception e) { if (client.Connected) Console.WriteLine("session: " + e.Message); }
			client.Close();
			server.Closed(this);
		}

		static bool Read(Stream s, byte[] buf)
		{
			for (int n = 0, r; n < buf.Length; n += r)
				if ((r = s.Read(buf, n, buf.Length - n)) <= 0) return false;
			return true;
		}
	}

	public class PacketServer
	{
		public delegate void Handler(Session s, ByteBuffer[] b);

		public Dictionary<int, Handler> handlers = new Dictionary<int, Handler>();
		public List<Session> sessions = new List<Session>();
		public int nPort;
		public int nConnectedID;				// sent first on every connection (4000 / 1001)
		public Action<Session, int> afterEach;	// run after each handled request (the info server's 4001)
		public Action<Session> onClose;
		TcpListener listener;

		public PacketServer(int nPort, int nConnectedID)
		{
			CryptAES.initialize();
			this.nConnectedID = nConnectedID;
			listener = new TcpListener(IPAddress.Loopback, nPort);
			listener.Start();
			this.nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true }.Start();
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					Session s = new Session { server = this, client = listener.AcceptTcpClient() };
					s.client.NoDelay = true;
					lock (sessions) sessions.Add(s);
					s.Send(nConnectedID);
					new Thread(s.Run) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
		}

		internal void Dispatch(Session s, int nID, ByteBuffer[] b)
		{
			Handler h;
			lock (handlers) handlers.TryGetValue(nID, out h);
			if (h == null) Console.WriteLine("server :" + nPort + ": no handler for " + nID);
			else h(s, b);
			afterEach?.Invoke(s, nID);
		}

		internal void Closed(Session s)
		{
			lock (sessions) sessions.Remove(s);
			onClose?.Invoke(s);
		}

		public void Stop()
		{
			listener.Stop();
			lock (sessions) foreach (Session s in sessions.ToArray()) s.Close();
		}
	}
}
