// Stand-in for the game's servers: starts the web server, the info server and the game server on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
	public class Server
	{
		public State st;
		public WebServer web;
		public InfoServer info;
		public GameServer game;

		// a port of 0 takes a free one
		public static Server Start(int nHttp, int nInfo, int nGame, State st = null)
		{
			Server s = new Server { st = st ?? new State() };
			s.info = new InfoServer(s.st, nInfo);
			s.game = new GameServer(s.st, nGame);
			s.st.nInfoPort = s.info.net.nPort;
			s.st.nGamePort = s.game.net.nPort;
			FriendsInfo.Add(s.info, s.game, s.st);
			for (int i = 1; i <= 2; i++)
				s.st.channels.Add(new stINFO_CHANNELLIST { szSERVERNAME = "Server " + i, nCHNO = 100 + i, nCHLV = 0, nCURUSER = 0, nMAXUSER = 200,
					szSERVERIP = "127.0.0.1", nPORT = s.st.nGamePort, nENTRY = 1 });
			s.st.nHttpPort = nHttp != 0 ? nHttp : FreePort();
			s.web = new WebServer(s.st);
			s.game.lobby.AddPages(s.web);
			SafeBox.Add(s.info, s.web, s.st);
			return s;
		}

		public void Stop()
		{
			web.Stop();
			info.net.Stop();
			game.net.Stop();
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int n = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return n;
		}

		// --http PORT --info PORT --game PORT [--state N (-1: no answer)] [--msg TEXT] [--version Y|N] [--country CC (the device country, ID by default)]
		static void Main(string[] args)
		{
			State st = new State();
			int nHttp = 8080, nInfo = 8081, nGame = 8082;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
				case "--http": nHttp = int.Parse(args[i + 1]); break;
				case "--info": nInfo = int.Parse(args[i + 1]); break;
				case "--game": nGame = int.Parse(args[i + 1]); break;
				case "--country": st.szCOUNTRY = args[i + 1]; break;
				case "--state": st.nServerState = int.Parse(args[i + 1]); break;
				case "--msg": st.szServerMsg = args[i + 1]; break;
				case "--version": st.szVersion = args[i + 1]; break;
				default: Console.WriteLine("unknown option " + args[i]); return;
				}
			}
			Start(nHttp, nInfo, nGame, st);
			Console.WriteLine("web http://127.0.0.1:" + nHttp + "/  info 127.0.0.1:" + nInfo + "  game 127.0.0.1:" + nGame);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
