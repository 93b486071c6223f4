// Stand-in for the game's ranking server, in process: it registers player names and keeps each
// player's best entry per board in a text file (a setting of the host), and answers a board
// request with the top ten, the player's own rank and the number of entries.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ranking
{
	public static class RankingServer
	{
		/// <summary>Where the server keeps its players and entries.</summary>
		public static string dataFile = "ranking.txt";

		/// <summary>The boards ranked lowest first (times).</summary>
		static bool LowestFirst(string board) => board == "RANK_EVENT_A";

		static List<string[]> Load() => File.Exists(dataFile)
			? File.ReadAllLines(dataFile).Select(l => l.Split('\t')).ToList()
			: new List<string[]>();

		static void Save(List<string[]> rows) => File.WriteAllLines(dataFile, rows.Select(r => string.Join("\t", r)));

		/// <summary>Registers a name; gives the new player's id, or -1 for a blank or taken name.</summary>
		public static int Register(string name)
		{
			List<string[]> rows = Load();
			List<string[]> players = rows.Where(r => r[0] == "player").ToList();
			if (string.IsNullOrWhiteSpace(name) || players.Any(p => p[2] == name)) return -1;
			int id = players.Count + 1;
			rows.Add(new[] { "player", id.ToString(), name });
			Save(rows);
			return id;
		}

		/// <summary>Keeps the entry if it is the player's best on that board; false for an unknown player.</summary>
		public static bool Submit(int id, string board, int value)
		{
			List<string[]> rows = Load();
			if (!rows.Any(r => r[0] == "player" && r[1] == id.ToString())) return false;
			string[] old = rows.FirstOrDefault(r => r[0] == "entry" && r[1] == id.ToString() && r[2] == board);
			int best = old == null ? value : int.Parse(old[3]);
			if (old == null || (LowestFirst(board) ? value < best : value > best)) best = value;
			rows.Remove(old);
			rows.Add(new[] { "entry", id.ToString(), board, best.ToString() });
			Save(rows);
			return true;
		}

		/// <summary>
		/// The board as text: "entries N", then "rank TAB name TAB value" for the top ten, then
		/// "you TAB rank TAB name TAB value". Null for an unknown player.
		/// </summary>
		public static string Board(int id, string board)
		{
			List<string[]> rows = Load();
			Dictionary<string, string> names = rows.Where(r => r[0] == "player").ToDictionary(r => r[1], r => r[2]);
			if (!names.ContainsKey(id.ToString())) return null;
			List<string[]> entries = rows.Where(r => r[0] == "entry" && r[2] == board).ToList();
			entries = (LowestFirst(board) ? entries.OrderBy(r => int.Parse(r[3])) : entries.OrderByDescending(r => int.Parse(r[3]))).ToList();
			StringBuilder text = new StringBuilder($"entries\t{entries.Count}\n");
			for (int i = 0; i < entries.Count; i++)
			{
				string line = $"{i + 1}\t{names[entries[i][1]]}\t{entries[i][3]}";
				if (i < 10) text.Append(line).Append('\n');
				if (entries[i][1] == id.ToString()) text.Append("you\t").Append(line).Append('\n');
			}
			return text.ToString();
		}
	}
}
