// Stand-in for the game server's chess rules: the board of piece kinds (CPIECE.PIECES numbers), reachable squares, check and mate.
using System;
using System.Collections.Generic;

namespace StandIn
{
	public static class ChessRules
	{
		public const int WHITE = 1, BLACK = 2, WK = 65, BK = 16;

		// white sits on rows 6-7 (it sees the board as sent), black on rows 0-1; pieces are numbered left to right
		public static int[] NewBoard()
		{
			int[] b = new int[64];
			int[] back = { 9, 13, 11, 15, 16, 12, 14, 10 };	// rook1 knight1 bishop1 queen king bishop2 knight2 rook2
			for (int c = 0; c < 8; c++)
			{
				b[c] = back[c]; b[8 + c] = 1 + c;
				b[48 + c] = 50 + c; b[56 + c] = back[c] + 49;
			}
			return b;
		}

		public static int Team(int k) { return k == 0 ? 0 : k < 49 ? BLACK : WHITE; }

		// P R B N Q K, promoted kinds by their new kind
		public static char Type(int k)
		{
			int t = k < 49 ? k : k - 49;
			return t <= 8 ? 'P' : t <= 10 ? 'R' : t <= 12 ? 'B' : t <= 14 ? 'N' : t == 15 ? 'Q' : t == 16 ? 'K' : t <= 24 ? 'R' : t <= 32 ? 'B' : t <= 40 ? 'N' : 'Q';
		}

		static readonly int[,] KN = { { 1, 2 }, { 2, 1 }, { -1, 2 }, { -2, 1 }, { 1, -2 }, { 2, -1 }, { -1, -2 }, { -2, -1 } };
		static readonly int[,] DIR = { { 0, 1 }, { 0, -1 }, { 1, 0 }, { -1, 0 }, { 1, 1 }, { 1, -1 }, { -1, 1 }, { -1, -1 } };

		// squares the piece on sq may go to (bAttack: the squares it attacks, pawns diagonally only); no castling
		public static List<int> Moves(int[] b, int sq, bool bAttack)
		{
			List<int> l = new List<int>();
			int k = b[sq], team = Team(k), r = sq / 8, c = sq % 8;
			bool Free(int rr, int cc) { return rr >= 0 && rr < 8 && cc >= 0 && cc < 8 && Team(b[rr * 8 + cc]) != team; }
			switch (Type(k))
			{
			case 'P':
				int d = team == WHITE ? -1 : 1;
				if (!bAttack && r + d >= 0 && r + d < 8 && b[(r + d) * 8 + c] == 0)
				{
					l.Add((r + d) * 8 + c);
					if (r == (team == WHITE ? 6 : 1) && b[(r + 2 * d) * 8 + c] == 0) l.Add((r + 2 * d) * 8 + c);
				}
				for (int dc = -1; dc <= 1; dc += 2)
					if (Free(r + d, c + dc) && (bAttack || b[(r + d) * 8 + c + dc] != 0)) l.Add((r + d) * 8 + c + dc);
				break;
			case 'N':
			case 'K':
				int[,] o = Type(k) == 'N' ? KN : DIR;
				for (int i = 0; i < 8; i++)
					if (Free(r + o[i, 0], c + o[i, 1])) l.Add((r + o[i, 0]) * 8 + c + o[i, 1]);
				break;
			default:
				int from = Type(k) == 'B' ? 4 : 0, to = Type(k) == 'R' ? 4 : 8;
				for (int i = from; i < to; i++)
					for (int rr = r + DIR[i, 0], cc = c + DIR[i, 1]; Free(rr, cc); rr += DIR[i, 0], cc += DIR[i, 1])
					{
						l.Add(rr * 8 + cc);
						if (b[rr * 8 + cc] != 0) break;
					}
				break;
			}
			return l;
		}

		public static bool Attacked(int[] b, int sq, int byTeam)
		{
			for (int i = 0; i < 64; i++)
				if (Team(b[i]) == byTeam && Moves(b, i, true).Contains(sq)) return true;
			return false;
		}

		public static int Other(int team) { return team == WHITE ? BLACK : WHITE; }

		public static bool InCheck(int[] b, int team)
		{
			int k = Array.IndexOf(b, team == WHITE ? WK : BK);
			return k >= 0 && Attacked(b, k, Other(team));
		}

		// every move of team leaves its king attacked
		public static bool Mated(int[] b, int team)
		{
			if (!InCheck(b, team)) return false;
			for (int i = 0; i < 64; i++)
			{
				if (Team(b[i]) != team) continue;
				foreach (int t in Moves(b, i, false))
				{
					int[] n = (int[])b.Clone();
					n[t] = n[i]; n[i] = 0;
					if (!InCheck(n, team)) return false;
				}
			}
			return true;
		}

		// the piece's squares with castling: king and rook unmoved, the squares between empty, the king's path not attacked
		public static List<int> Reachable(int[] b, int sq, HashSet<int> moved)
		{
			List<int> l = Moves(b, sq, false);
			int k = b[sq], team = Team(k);
			if (Type(k) != 'K' || moved.Contains(k) || Attacked(b, sq, Other(team))) return l;
			for (int side = -1; side <= 1; side += 2)
			{
				int rook = sq - sq % 8 + (side < 0 ? 0 : 7);
				if (moved.Contains(b[rook]) || Type(b[rook]) != 'R' || Team(b[rook]) != team) continue;
				bool ok = true;
				for (int s = sq + side; s != rook; s += side) ok &= b[s] == 0;
				for (int s = 1; s <= 2 && ok; s++) ok &= !Attacked(b, sq + side * s, Other(team));
				if (ok) l.Add(sq + 2 * side);
			}
			return l;
		}

		// the square's name as white sees it: col 0 is a, row 7 is 1
		public static string Name(int sq) { return (char)('a' + sq % 8) + (8 - sq / 8).ToString(); }
	}
}
