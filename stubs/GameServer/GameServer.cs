// Stand-in for the game's game server (messages 1001-1587, 3001-3010): a persistent connection per player.
namespace StandIn
{
	public class GameServer
	{
		public PacketServer net;
		public GameLobby lobby;
		State st;

		public GameServer(State st, int nPort)
		{
			this.st = st;
			net = new PacketServer(nPort, 1001);	// R_CONNECTED first
			lobby = new GameLobby(st, net);
			ChessHandlers.Add(net, st);
		}
	}
}
