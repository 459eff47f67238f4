// Stand-in for the game's game server (messages 1001-1587, 3001-3010): a persistent connection per player.
namespace StandIn
{
	public class GameServer
	{
		public PacketServer net;
		State st;

		public GameServer(State st, int nPort)
		{
			this.st = st;
			net = new PacketServer(nPort, 1001);	// R_CONNECTED first
			ChessHandlers.Add(net);
		}
	}
}
