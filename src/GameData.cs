/*
 * Keeps the player's state in a SQLite key/value table and a table of owned items, plus the item
 * catalogue read from items.tsv, all in static fields. Start loads the catalogue, opens the
 * database and loads the player in that order, because a new player's starter items take their
 * stats from the catalogue and are written to the database. Each setter changes its field and
 * stores the change at once through put or updateTable. Update answers a ranking request from
 * RankingServer and fills the board arrays row by row.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.Data.Sqlite;
using Ranking;
using UnityEngine;

/// <summary>
/// The game's data: the player's state, kept in a SQLite database under
/// Application.persistentDataPath, and the item catalogue (items.tsv). Lives in SelectArea; every
/// member is static so the play scenes read the same values. Every setter stores its change.
/// </summary>
[Serializable]
public class GameData : MonoBehaviour
{
	/// <summary>
	/// Empty until a language is chosen; Start then calls ShopScreen.selectLanguage and leaves
	/// flgSetDB false.
	/// </summary>
	public static string language = string.Empty;
	public static string userName = string.Empty;
	/// <summary>
	/// The name registered on the next ranking request when no userName is stored.
	/// </summary>
	public static string kariName = string.Empty;
	public static int userId;
	public static bool flgSetDB;

	public static bool isWLogBo;
	public static bool isDLogBo;
	public static int eventTodayPark;
	public static int lastParkCoin;
	public static int eventPlayCount;
	public static int ep;
	public static bool flgBoost;
	public static int flgSale = 1;
	public static bool flgNoAd;
	public static int currentHaveCoin;
	public static bool isFirstRecycle;
	public static int muteLevel;
	public static int btnType;
	public static int btnSize;
	/// <summary>
	/// One entry per bonus, with the states described at setGotBonus.
	/// </summary>
	public static int[] gotBonus = new int[23];

	public static int scoreTutor;
	public static int scoreSunny;
	public static int scoreNight;
	public static int scoreBig;
	public static int scoreSea;
	public static int scoreSteel;
	public static int scoreGarden;
	public static int scoreUpper;
	public static int recordTimeattack;
	public static int recordAcross;
	public static int recordDownhill;

	// The item catalogue, by id 0-164.
	public static string[] viewItemTexAry;
	/// <summary>
	/// Push, ollie and spin for each id, from catalogue columns 2 to 4.
	/// </summary>
	public static int[,] itemParam;
	public static UnityScript.Lang.Array itemTex100Ary;
	public static UnityScript.Lang.Array itemTex1000Ary;
	public static UnityScript.Lang.Array itemTex1000ForBox;

	// Owned items of each kind (ids) and their push / ollie / spin, row by row.
	public static UnityScript.Lang.Array currentHaveShirts;
	public static UnityScript.Lang.Array currentHaveCap;
	public static UnityScript.Lang.Array currentHavePants;
	public static UnityScript.Lang.Array currentHaveBoard;
	public static UnityScript.Lang.Array currentHaveShoes;
	/// <summary>
	/// Rows match the owned list of the same kind slot by slot, with room for 31 items per kind.
	/// </summary>
	public static float[,] paramHaveShirts;
	public static float[,] paramHaveCap;
	public static float[,] paramHavePants;
	public static float[,] paramHaveBoard;
	public static float[,] paramHaveShoes;
	/// <summary>Slots: 0 shirts, 1 cap, 2 pants, 3 board, 4 shoes.</summary>
	public static int[] currentEquipIndex = new int[5];
	/// <summary>
	/// The slots being tried on; changeEquip copies one slot into currentEquipIndex and stores it.
	/// </summary>
	public static int[] tryEquipIndex = new int[5];

	// Ranking: the menu sets flgRankInfo 4 to ask, Update answers with 2.
	public static int flgRankInfo;
	public static string rankingText = string.Empty;
	/// <summary>
	/// 231 cells = 11 rows of 21 characters.
	/// </summary>
	public static int[] rankingAllIndex = new int[231];
	public static int[] rankingDots = new int[11];
	/// <summary>
	/// The player's 0-based board row, 10 when outside the top ten.
	/// </summary>
	public static int userPos;
	public static string rankAllCnt = string.Empty;

	/// <summary>Today's date comes from here, so the login bonuses follow the calendar.</summary>
	public static TimeProvider clock = TimeProvider.System;

	/// <summary>
	/// One connection shared by every query helper; all of them depend on Start having opened it.
	/// </summary>
	static SqliteConnection db;
	static readonly string[] kinds = { "shirts", "cap", "pants", "board", "shoes" };
	// The first item of each kind, in slot order, that a new player owns and wears.
	static readonly int[] starterItems = { 0, 107, 53, 83, 112 };

	public void Start()
	{
		// flgSetDB becomes true again only after a language is known.
		flgSetDB = false;
		ShopScreen.setLoadingMC();
		ShopScreen.showLoadingDb();
		loadCatalogue();
		openDatabase();
		loadPlayer();
		DateTime today = clock.GetLocalNow().Date;
		// A week key "<ISO year>-W<week>" with the week not padded; a stored key that differs from
		// today's, including none at all, makes the bonus available.
		string week = ISOWeek.GetYear(today) + "-W" + ISOWeek.GetWeekOfYear(today);
		string day = today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		isWLogBo = get("weekBonus") != week;
		isDLogBo = get("dayBonus") != day;
		// A value of 0, 1 or 2 that moves on by one each day.
		eventTodayPark = DateOnly.FromDateTime(today).DayNumber % 3;
		ShopScreen.hideLoadingDb();
		if (language == string.Empty) ShopScreen.selectLanguage();
		else flgSetDB = true;
	}

	public void Update()
	{
		if (flgRankInfo == 4) answerRanking();
	}

	/// <summary>
	/// The header line is skipped by its "id" field, and ids must lie in 0 to 164. Columns: id,
	/// texture name, three stats, box. Each Start replaces the arrays, so nothing is listed twice.
	/// </summary>
	static void loadCatalogue()
	{
		viewItemTexAry = new string[165];
		itemParam = new int[165, 3];
		itemTex100Ary = new UnityScript.Lang.Array();
		itemTex1000Ary = new UnityScript.Lang.Array();
		itemTex1000ForBox = new UnityScript.Lang.Array();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "items.tsv")))
		{
			string[] f = line.Split('\t');
			if (f[0] == "id") continue;
			int id = int.Parse(f[0]);
			viewItemTexAry[id] = f[1];
			for (int i = 0; i < 3; i++) itemParam[id, i] = int.Parse(f[2 + i]);
			// Box column: 100 lists it in the 100 box; 1000 lists it in the 1000 box, 1000+ also
			// lets the 1000 box give it.
			if (f[5] == "100") itemTex100Ary.push(id);
			// "1000+" passes both of these tests, so it lands in the 1000 list and the box list.
			if (f[5].StartsWith("1000")) itemTex1000Ary.push(id);
			if (f[5] == "1000+") itemTex1000ForBox.push(id);
		}
	}

	static void openDatabase()
	{
		// A repeated Start closes the previous connection before opening the file again.
		db?.Dispose();
		db = new SqliteConnection("Data Source=" + Path.Combine(Application.persistentDataPath, "gamedata.db"));
		db.Open();
		exec("CREATE TABLE IF NOT EXISTS player (key TEXT PRIMARY KEY, value TEXT NOT NULL)");
		exec("CREATE TABLE IF NOT EXISTS items (kind TEXT, slot INTEGER, id INTEGER, push REAL, ollie REAL, spin REAL, PRIMARY KEY (kind, slot))");
	}

	static SqliteCommand command(string sql, params object[] values)
	{
		SqliteCommand c = db.CreateCommand();
		c.CommandText = sql;
		// Values become $0, $1 and so on in order, which is how every SQL string here refers to
		// them.
		for (int i = 0; i < values.Length; i++) c.Parameters.AddWithValue("$" + i, values[i]);
		return c;
	}

	static void exec(string sql, params object[] values)
	{
		using SqliteCommand c = command(sql, values);
		c.ExecuteNonQuery();
	}

	static string get(string key, string fallback = "")
	{
		using SqliteCommand c = command("SELECT value FROM player WHERE key = $0", key);
		// ExecuteScalar gives null when the key has no row, and the as-cast turns that into the
		// fallback.
		return c.ExecuteScalar() as string ?? fallback;
	}

	/// <summary>
	/// The fallback goes through text, so a stored value and a default are parsed alike.
	/// </summary>
	static int getInt(string key, int fallback = 0) => int.Parse(get(key, fallback.ToString()));

	/// <summary>
	/// Values are stored as invariant text, so booleans become "True" or "False", which is what
	/// loadPlayer compares with.
	/// </summary>
	static void put(string key, object value) =>
		exec("INSERT OR REPLACE INTO player (key, value) VALUES ($0, $1)", key, Convert.ToString(value, CultureInfo.InvariantCulture));

	static void loadPlayer()
	{
		language = get("language");
		userName = get("userName");
		userId = getInt("userId");
		currentHaveCoin = getInt("coin");
		muteLevel = getInt("muteLevel");
		btnSize = getInt("btnSize");
		btnType = getInt("btnType", 1);
		flgNoAd = get("flgNoAd") == "True";
		flgBoost = get("flgBoost") == "True";
		isFirstRecycle = get("isFirstRecycle", "True") == "True";
		lastParkCoin = getInt("lastParkCoin");
		ep = getInt("ep");
		eventPlayCount = getInt("eventPlayCount");
		// The default is 23 zeros joined by commas.
		gotBonus = Array.ConvertAll(get("gotBonus", string.Join(",", new int[23])).Split(','), int.Parse);
		foreach (string record in new[] { "scoreTutor", "scoreSunny", "scoreNight", "scoreBig", "scoreSea", "scoreSteel", "scoreGarden", "scoreUpper", "recordTimeattack", "recordAcross", "recordDownhill" })
			typeof(GameData).GetField(record).SetValue(null, getInt(record));
		flgRankInfo = 0;
		rankingText = string.Empty;

		currentHaveShirts = new UnityScript.Lang.Array(); paramHaveShirts = new float[31, 3];
		currentHaveCap = new UnityScript.Lang.Array(); paramHaveCap = new float[31, 3];
		currentHavePants = new UnityScript.Lang.Array(); paramHavePants = new float[31, 3];
		currentHaveBoard = new UnityScript.Lang.Array(); paramHaveBoard = new float[31, 3];
		currentHaveShoes = new UnityScript.Lang.Array(); paramHaveShoes = new float[31, 3];
		for (int k = 0; k < 5; k++)
		{
			using (SqliteCommand c = command("SELECT id, push, ollie, spin FROM items WHERE kind = $0 ORDER BY slot", kinds[k]))
			using (SqliteDataReader r = c.ExecuteReader())
			{
				// Rows come in slot order, so each owned id and its stats share an index.
				while (r.Read())
				{
					have(k).push(r.GetInt32(0));
					for (int i = 0; i < 3; i++) param(k)[have(k).length - 1, i] = (float)r.GetDouble(1 + i);
				}
			}
			// A kind with no stored items gets its starter item, which addItem writes at once.
			if (have(k).length == 0) addItem(k, starterItems[k]);
		}
		currentEquipIndex = Array.ConvertAll(get("equip", "0,0,0,0,0").Split(','), int.Parse);
		// A copy, so trying items on leaves the worn set unchanged until changeEquip.
		tryEquipIndex = (int[])currentEquipIndex.Clone();
	}

	/// <summary>
	/// Kinds 0 to 3 as in currentEquipIndex; any other value gives shoes.
	/// </summary>
	static UnityScript.Lang.Array have(int kind) => kind switch
	{
		0 => currentHaveShirts, 1 => currentHaveCap, 2 => currentHavePants, 3 => currentHaveBoard, _ => currentHaveShoes
	};

	static float[,] param(int kind) => kind switch
	{
		0 => paramHaveShirts, 1 => paramHaveCap, 2 => paramHavePants, 3 => paramHaveBoard, _ => paramHaveShoes
	};

	static void addItem(int kind, int id)
	{
		have(kind).push(id);
		// The catalogue's integer stats are copied as floats into the new row.
		for (int i = 0; i < 3; i++) param(kind)[have(kind).length - 1, i] = itemParam[id, i];
		updateTable(kind);
	}

	static void updateTable(int kind)
	{
		// The whole kind is rewritten from memory, so the stored slots always run 0 to n-1 in list
		// order.
		exec("DELETE FROM items WHERE kind = $0", kinds[kind]);
		for (int slot = 0; slot < have(kind).length; slot++)
			exec("INSERT INTO items (kind, slot, id, push, ollie, spin) VALUES ($0, $1, $2, $3, $4, $5)",
				kinds[kind], slot, Convert.ToInt32(have(kind)[slot]), param(kind)[slot, 0], param(kind)[slot, 1], param(kind)[slot, 2]);
	}

	public static void addItemShirts(int id) => addItem(0, id);
	public static void addItemCap(int id) => addItem(1, id);
	public static void addItemPants(int id) => addItem(2, id);
	public static void addItemBoard(int id) => addItem(3, id);
	public static void addItemShoes(int id) => addItem(4, id);
	public static void updateTableShirts() => updateTable(0);
	public static void updateTableCap() => updateTable(1);
	public static void updateTablePants() => updateTable(2);
	public static void updateTableBoard() => updateTable(3);
	public static void updateTableShoes() => updateTable(4);

	public static void changeEquip(int kind)
	{
		currentEquipIndex[kind] = tryEquipIndex[kind];
		put("equip", string.Join(",", currentEquipIndex));
	}

	/// <summary>100 plus the stat of every equipped item; stat 0 push, 1 ollie, 2 spin.</summary>
	static float equippedParam(int stat)
	{
		// E.g. worn items with push 5, 0, 3, 0 and 2 give 110; the put methods truncate the result
		// to int, and getCurrentParam treats any name but push or ollie as spin.
		float sum = 100;
		for (int k = 0; k < 5; k++) sum += param(k)[currentEquipIndex[k], stat];
		return sum;
	}

	public static int putPushParam() => (int)equippedParam(0);
	public static int putOllieParam() => (int)equippedParam(1);
	public static int putSpinParam() => (int)equippedParam(2);

	public static float getCurrentParam(string type) => equippedParam(type == "push" ? 0 : type == "ollie" ? 1 : 2);

	public static void setLanguage(string lang)
	{
		language = lang;
		put("language", lang);
		flgSetDB = true;
	}

	public static void setCoinFluct(int amount)
	{
		// A negative amount spends coins.
		currentHaveCoin += amount;
		put("coin", currentHaveCoin);
	}

	public static void changeMuteLevel(int level) { muteLevel = level; put("muteLevel", level); }
	public static void changeButtonSize(int size) { btnSize = size; put("btnSize", size); }
	public static void changeButtonType(int type) { btnType = type; put("btnType", type); }
	public static void setFlgNoAd() { flgNoAd = true; put("flgNoAd", true); }
	public static void setFlgBoost(bool value) { flgBoost = value; put("flgBoost", value); }
	public static void endFlgRecycleTutor() { isFirstRecycle = false; put("isFirstRecycle", false); }
	/// <summary>
	/// These counters exist only in the database and are read back on each call.
	/// </summary>
	public static void setBoxCountH() => put("boxCountH", getInt("boxCountH") + 1);
	public static void setBoxCountT() => put("boxCountT", getInt("boxCountT") + 1);

	public static void setGotWLB()
	{
		// Storing this week's key makes Start's comparison false until the week changes.
		isWLogBo = false;
		DateTime today = clock.GetLocalNow().Date;
		put("weekBonus", ISOWeek.GetYear(today) + "-W" + ISOWeek.GetWeekOfYear(today));
	}

	public static void setGotDLB()
	{
		isDLogBo = false;
		put("dayBonus", clock.GetLocalNow().Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
	}

	/// <summary>Bonus states: 0 not got, 1 got and on, 2 got and off.</summary>
	public static void setGotBonus(int id) { gotBonus[id] = 1; put("gotBonus", string.Join(",", gotBonus)); }
	/// <summary>
	/// The whole bonus list is stored again on each change.
	/// </summary>
	public static void setGotBonusOff(int id) { gotBonus[id] = 2; put("gotBonus", string.Join(",", gotBonus)); }

	/// <summary>The record field of the chosen park or event (ShopScreen.desidePark).</summary>
	static string recordName()
	{
		// Any value not listed falls through to recordDownhill.
		int p = ShopScreen.desidePark;
		if (p == ShopScreen.DESIDE_TUTOR) return "scoreTutor";
		if (p == ShopScreen.DESIDE_SUNNY) return "scoreSunny";
		if (p == ShopScreen.DESIDE_NIGHT) return "scoreNight";
		if (p == ShopScreen.DESIDE_BIG) return "scoreBig";
		if (p == ShopScreen.DESIDE_SEA) return "scoreSea";
		if (p == ShopScreen.DESIDE_STEEL) return "scoreSteel";
		if (p == ShopScreen.DESIDE_GARDEN) return "scoreGarden";
		if (p == ShopScreen.DESIDE_UPPER) return "scoreUpper";
		if (p == ShopScreen.DESIDE_TIMEATTACK) return "recordTimeattack";
		if (p == ShopScreen.DESIDE_ACROSS) return "recordAcross";
		return "recordDownhill";
	}

	/// <summary>
	/// Stores value as the chosen park's best score or the event's record when it beats the stored
	/// one (a time beats it by being lower; 0 means none yet). True when it was stored.
	/// </summary>
	public static bool setParkRecord(int value)
	{
		// E.g. time attack: stored 0 and value 4500 stores it; stored 4500 and value 4600 returns
		// false; a value of 0 is never stored. Other records need value > old.
		string name = recordName();
		int old = (int)typeof(GameData).GetField(name).GetValue(null);
		bool better = name == "recordTimeattack" ? value > 0 && (old == 0 || value < old) : value > old;
		if (!better) return false;
		typeof(GameData).GetField(name).SetValue(null, value);
		put(name, value);
		return true;
	}

	/// <summary>
	/// Answers a ranking request: registers kariName when no name is stored, sends the player's
	/// record for the chosen board and fills the board rows from the reply.
	/// </summary>
	static void answerRanking()
	{
		// Registration happens only while no name is stored; a negative id leaves it empty, so
		// nothing is sent and rankingText stays empty.
		if (userName == string.Empty)
		{
			int id = RankingServer.Register(kariName);
			if (id >= 0)
			{
				userName = kariName;
				userId = id;
				put("userName", userName);
				put("userId", userId);
			}
		}
		rankingText = string.Empty;
		if (userName != string.Empty)
		{
			string board = ShopScreen.getRankParkName();
			int best = (int)typeof(GameData).GetField(recordName()).GetValue(null);
			string reply = RankingServer.Submit(userId, board, best) ? RankingServer.Board(userId, board) : null;
			if (reply != null)
			{
				rankingText = reply;
				// Only the RANK_EVENT_A board is laid out as a time.
				fillBoard(reply, board == "RANK_EVENT_A");
			}
		}
		// Set whether or not a reply came, so the request always ends with 2.
		flgRankInfo = 2;
	}

	/// <summary>
	/// 11 rows of 21 characters, each a frame in ShopScreen.charName: rank in columns 0-2, name in
	/// 4-8, value right-aligned in 10-20. Rows 0-9 are the top ten; row 10 holds the player when
	/// outside them. Empty rows are all '-'.
	/// </summary>
	static void fillBoard(string reply, bool time)
	{
		// Every cell starts as '-' and every row's dot mark as 1 before the reply fills rows.
		for (int i = 0; i < rankingAllIndex.Length; i++) rankingAllIndex[i] = ShopScreen.charName.IndexOf('-');
		for (int i = 0; i < rankingDots.Length; i++) rankingDots[i] = 1;
		int row = 0;
		// Reply lines: "entries" with a count, "you" with rank, name and value, and any other line
		// is rank, name and value, placed in the next row.
		foreach (string line in reply.Split('\n', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] f = line.Split('\t');
			if (f[0] == "entries") rankAllCnt = f[1];
			else if (f[0] != "you") putRow(row++, f[0], f[1], f[2], time);
			else if (int.Parse(f[1]) <= 10) userPos = int.Parse(f[1]) - 1;
			else
			{
				userPos = 10;
				putRow(10, f[1], f[2], f[3], time);
			}
		}
	}

	static void putRow(int row, string rank, string name, string value, bool time)
	{
		// Rank right-aligned in 3, name cut or padded to 5, value right-aligned in 11, e.g. 7, Al,
		// 1234 give "  7 Al           1234", 21 characters. A character missing from charName
		// gives -1.
		string text = rank.PadLeft(3)[^3..] + " " + name.PadRight(5)[..5] + " " + value.PadLeft(11)[^11..];
		for (int j = 0; j < 21; j++) rankingAllIndex[row * 21 + j] = ShopScreen.charName.IndexOf(text[j]);
		rankingDots[row] = time ? 2 : 1;
	}
}
