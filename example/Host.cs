// The example host: plays Unity's part for the game's scripts. It builds the scenes they expect,
// runs the frame loop and turns commands into taps, touches and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using pumpkin.display;
using pumpkin.events;
using Ranking;
using UnityEngine;

/// <summary>
/// Holds the whole run: the constructor resets the shared static engine state and loads SelectArea,
/// Load rebuilds the objects of a scene, and Frame advances one tick. Tap, Drag, Touch, Key and Hit
/// each inject their input and then run one Frame; Land and Trigger do the same when they find a
/// skater.
/// </summary>
public class Host
{
	/// <summary>
	/// Scene names that Load builds as a park. Matching is case-sensitive, so "parkD" matches and
	/// "ParkD" does not; any other name except SelectArea only prints "no scene" and leaves just
	/// the Overlay object.
	/// </summary>
	public static readonly string[] PlayScenes = { "Park_0", "ParkA", "ParkB", "ParkC", "parkD", "parkE", "ParkF", "ParkG", "eventA", "eventB", "eventC" };

	public readonly TextWriter Out;
	readonly string bundleDir;
	/// <summary>
	/// Held touches by finger id. Frame copies them into Input.touches at its start, then drops
	/// Ended ones and turns the rest Stationary, so a Began, Moved or Ended phase is seen by
	/// exactly one frame.
	/// </summary>
	readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
	public string scene;
	public bool quit;
	/// <summary>
	/// Ramp triggers since the scene was loaded; only the first three set a HUD record flag, later
	/// ones just count.
	/// </summary>
	int ramps;

	public Host(string dataDir, int width, int height, string bundleDir, TextWriter output)
	{
		// The paths and screen size go into static fields, so they must be set before the first
		// Frame sends Start to GameData, which opens its database under persistentDataPath.
		Out = output;
		this.bundleDir = Path.GetFullPath(bundleDir);
		Directory.CreateDirectory(dataDir);
		Application.persistentDataPath = dataDir;
		RankingServer.dataFile = Path.Combine(dataDir, "ranking-server.txt");
		Screen.width = width;
		Screen.height = height;
		Debug.output = output;
		// A fresh start of the program: no stage, no scene, the clock at 0.
		MovieClipOverlayCameraBehaviour.instance = null;
		Time.time = 0;
		Time.timeScale = 1;
		Time.frameCount = 0;
		Input.keys.Clear();
		Application.levelToLoad = null;
		Application.quitRequested = false;
		ShopScreen.flgBundleError = false;
		Load("SelectArea");
	}

	/// <summary>
	/// Null when no object has that name, thanks to ?., otherwise whatever GetComponent returns.
	/// </summary>
	public static T Find<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();

	static AudioClip Sound(string name) => new AudioClip { name = name };

	void Load(string name)
	{
		// Every object, pending coroutine, held finger and the ramp count of the previous scene
		// are dropped before building, so nothing carries over between scenes except static
		// fields.
		GameObject.all.Clear();
		MonoBehaviour.coroutines.Clear();
		fingers.Clear();
		ramps = 0;
		GameObject.building = true;
		// The Overlay object is made first in every scene, before the scene's own objects.
		new GameObject("Overlay").AddComponent<MovieClipOverlayCameraBehaviour>();
		if (name == "SelectArea") BuildMenu();
		else if (PlayScenes.Contains(name)) BuildPlay(name);
		else Out.WriteLine("no scene " + name);
		// Awake runs here for what was built; Start waits for the next Frame.
		GameObject.AwakeAll();
		scene = name;
	}

	void BuildMenu()
	{
		// Each object is named as the menu scripts look it up, and the lambda given to
		// AddComponent sets the fields the scene would otherwise provide.
		new GameObject("GameData").AddComponent<GameData>();
		new GameObject("SoundBGM").AddComponent<AudioSource>(a => a.clip = Sound("menu bgm"));
		new GameObject("skater_wear").AddComponent<Rigidbody>();
		GameObject box = new GameObject("box_tex");
		box.AddComponent<Animation>();
		box.AddComponent<Rigidbody>();
		GameObject select = new GameObject("SoundSelect");
		select.AddComponent<AudioSource>();
		select.AddComponent<CheerEffects>(c => c.cheen = Sound("cheer"));
		new GameObject("BillingService").AddComponent<BillingService>();
		new GameObject("ShopScreen").AddComponent<ShopScreen>(s => s.boxMat = new Material());
	}

	void BuildPlay(string name)
	{
		// The play scene gathers the skater, camera, score and timer scripts on "attach", all
		// pointed at "subcam", which carries the HUD (uniswf) and the bundle loader; Skater and
		// Show find the skater through the name "attach".
		GameObject skaterObject = new GameObject("Skater");
		skaterObject.AddComponent<Rigidbody>();
		skaterObject.AddComponent<Collider>();
		new GameObject("SkaterModel").AddComponent<Animation>();
		new GameObject("Sparks") { tag = "Sparks" }.AddComponent<ParticleEmitter>();
		GameObject se = new GameObject("SE");
		se.AddComponent<AudioSource>();
		se.AddComponent<oto_skate>(o =>
		{
			o.seRail = Sound("rail"); o.seRailTo = Sound("rail to"); o.seRanding = Sound("landing"); o.seTumble = Sound("tumble");
			o.seCoin = Sound("coin"); o.seContainer = Sound("container"); o.seWater = Sound("water");
		});
		GameObject mainCamera = new GameObject("MainCamera");
		new GameObject("speaker").AddComponent<AudioSource>(a => a.clip = Sound("park bgm"));
		new GameObject("CubeAdFlg");
		// Only parkD and eventB get a "sea" object.
		if (name == "parkD" || name == "eventB") new GameObject("sea");
		GameObject halfPipe = new GameObject("pipe");
		halfPipe.transform.position = new Vector3(40, 3, 40);
		halfPipe.AddComponent<pipe>();
		GameObject attach = new GameObject("attach");
		GameObject subcam = new GameObject("subcam");
		subcam.AddComponent<uniswf>(u => u.attach = attach);
		subcam.AddComponent<loadAsset>(l =>
		{
			l.subcam = subcam;
			l.BundleURL = "file://" + Path.Combine(bundleDir, name + ".unity3d");
			l.AssetName = string.Empty;
		});
		attach.AddComponent<skater>(s => s.subcam = subcam);
		attach.AddComponent<skaterCamera>(c => { c.subcam = subcam; c.MainCamera = mainCamera; });
		attach.AddComponent<score>(s => s.subcam = subcam);
		attach.AddComponent<timer>(t => { t.subcam = subcam; t.runLength = 60; });
		// Three coins named cube1 to cube3 at x 20, 40 and 60 (y 1, z 20), so "hit cube2" reaches
		// the middle one; each cube records this position in Awake.
		for (int i = 1; i <= 3; i++)
		{
			GameObject coin = new GameObject("cube" + i);
			coin.transform.position = new Vector3(20 * i, 1, 20);
			coin.AddComponent<cube>(c => c.attach = attach);
		}
	}

	/// <summary>One frame, as Unity runs it; a scene asked for during it is loaded after it.</summary>
	public void Frame()
	{
		// The step is fixed at 1/60 s scaled by timeScale: at scale 1 time grows by about 0.0167
		// per frame, at 0 it stands still while frameCount still counts.
		Time.frameCount++;
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		Input.touches = fingers.Values.ToArray();
		// The list of behaviours is taken once, from active objects only, so components added
		// during Start or Update first run on the next frame. Every unstarted behaviour gets Start
		// before any gets Update, so a new one sees Start and Update in the same frame.
		List<MonoBehaviour> behaviours = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
		{
			b.started = true;
			b.SendMessage("Start");
		}
		// activeSelf is checked again because a Start may have deactivated its object.
		foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeSelf)) b.SendMessage("Update");
		// The copy lets routines start or end coroutines while the loop runs; each routine
		// advances once per frame and is removed when MoveNext returns false.
		foreach (IEnumerator routine in MonoBehaviour.coroutines.ToList())
			if (!routine.MoveNext()) MonoBehaviour.coroutines.Remove(routine);
		// Physics and animation step after all scripts, and only on active objects.
		foreach (Rigidbody body in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Rigidbody>()) body.Step(Time.deltaTime);
		foreach (Animation anim in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Animation>()) anim.Step(Time.deltaTime);
		foreach (Touch t in fingers.Values.ToList())
		{
			if (t.phase == TouchPhase.Ended) fingers.Remove(t.fingerId);
			else fingers[t.fingerId] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
		}
		// A key added by Key is visible only to the frame Key runs.
		Input.keys.Clear();
		if (Application.quitRequested) quit = true;
		// A requested scene is loaded only after all of this frame's work. The request is cleared
		// before Load so it is not repeated, and a quit request in the same frame still sets quit.
		if (Application.levelToLoad != null)
		{
			string next = Application.levelToLoad;
			Application.levelToLoad = null;
			Load(next);
		}
	}

	public void Run(int frames)
	{
		// Stops early once quit is set, e.g. "wait 100" with a quit request in frame 3 runs 3
		// frames.
		for (int i = 0; i < frames && !quit; i++) Frame();
	}

	/// <summary>The clip at PATH: a stage clip's symbol name, then instance names, dot-separated.</summary>
	public MovieClip Clip(string path, bool quiet = false)
	{
		// The first part matches a top-level stage clip whose symbol ends in ":" plus that part,
		// taking the last such clip; each later part picks the first child with that instance
		// name. The result is null when any step fails, when the stage is missing or when the
		// final object is not a MovieClip; the last case prints nothing.
		string[] parts = path.Split('.');
		DisplayObject clip = MovieClipOverlayCameraBehaviour.instance?.stage.children.OfType<MovieClip>()
			.LastOrDefault(c => c.symbol.EndsWith(":" + parts[0]));
		foreach (string part in parts.Skip(1))
			clip = (clip as DisplayObjectContainer)?.children.FirstOrDefault(c => c.name == part);
		if (clip == null && !quiet) Out.WriteLine("no clip " + path);
		return clip as MovieClip;
	}

	/// <summary>Where the clip sits on the stage.</summary>
	static (float, float) StagePosition(DisplayObject clip)
	{
		float x = 0, y = 0;
		// Offsets are summed up the parent chain with no scale or rotation, e.g. a child at (5, 2)
		// inside a clip at (100, 50) gives (105, 52).
		for (DisplayObject d = clip; d != null; d = d.parent) { x += d.x; y += d.y; }
		return (x, y);
	}

	/// <summary>
	/// The event goes straight to the clip and carries only its type and stage coordinates.
	/// </summary>
	static void Mouse(MovieClip clip, string type, float x, float y) => clip.dispatchEvent(new MouseEvent { type = type, stageX = x, stageY = y });

	public void Tap(string path)
	{
		MovieClip clip = Clip(path);
		if (clip == null) return;
		(float x, float y) = StagePosition(clip);
		// Down, up and click all reach the clip's origin before the one frame runs.
		foreach (string type in new[] { MouseEvent.MOUSE_DOWN, MouseEvent.MOUSE_UP, MouseEvent.CLICK }) Mouse(clip, type, x, y);
		Frame();
	}

	public void Drag(string path, float dy)
	{
		MovieClip clip = Clip(path);
		if (clip == null) return;
		(float x, float y) = StagePosition(clip);
		Mouse(clip, MouseEvent.MOUSE_DOWN, x, y);
		// Five even vertical steps, e.g. dy 100 moves to y+20, y+40, up to y+100, where the button
		// is released.
		for (int i = 1; i <= 5; i++) Mouse(clip, MouseEvent.MOUSE_MOVE, x, y + dy * i / 5);
		Mouse(clip, MouseEvent.MOUSE_UP, x, y + dy);
		Frame();
	}

	/// <summary>A finger in screen coordinates (origin bottom left); it stays down until ended.</summary>
	public void Touch(int finger, TouchPhase phase, float x, float y)
	{
		// The phase is stored as given; to lift the finger, send Ended.
		fingers[finger] = new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase };
		Frame();
	}

	public void Key(KeyCode key)
	{
		Input.keys.Add(key);
		Frame();
	}

	/// <summary>The skater touches the named object: its scripts' OnTriggerEnter.</summary>
	public void Hit(string name)
	{
		GameObject target = GameObject.Find(name);
		// No frame runs when the target is missing.
		if (target == null) { Out.WriteLine("no object " + name); return; }
		Collider skaterCollider = Find<Collider>("Skater");
		// Every script on the target gets OnTriggerEnter with the Skater's collider, which is null
		// in scenes without a Skater; the copy guards against components changing during the
		// calls.
		foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.SendMessage("OnTriggerEnter", skaterCollider);
		Frame();
	}

	/// <summary>
	/// Surfaces Land accepts: "ground" becomes POS_GROUND, names starting with "pipe" POS_PIPE, the
	/// rest POS_BANK.
	/// </summary>
	static readonly string[] Surfaces = { "ground", "bankA", "bankA_light", "bankB", "bankC", "bankD", "pipeA", "pipeB", "pipeC", "pipeD" };

	/// <summary>The play scene's skater, or null (reported) in the menu.</summary>
	skater Skater()
	{
		skater sk = Find<skater>("attach");
		if (sk == null) Out.WriteLine("no skater in this scene");
		return sk;
	}

	/// <summary>
	/// The skater comes down on a surface of the park: its vertical speed stops, randing judges the
	/// landing and the skater is on that ground, bank or pipe. Downhill adds the landing to its total.
	/// </summary>
	public int Land(string type)
	{
		// Returns 0 without running a frame when there is no skater or the surface is unknown.
		skater sk = Skater();
		if (sk == null) return 0;
		if (!Surfaces.Contains(type)) { Out.WriteLine("no surface " + type); return 0; }
		// Only the vertical speed is cleared before randing runs; the horizontal speed is kept.
		sk.Rigid.velocity = new Vector3(sk.Rigid.velocity.x, 0, sk.Rigid.velocity.z);
		int r = sk.randing(type);
		sk.flgPos = type == "ground" ? sk.POS_GROUND : type.StartsWith("pipe") ? sk.POS_PIPE : sk.POS_BANK;
		if (sk.uniswfval.mode == "downhill") sk.uniswfval.setRecordTotal(r);
		Frame();
		return r;
	}

	/// <summary>A park object's trigger: a downhill ramp, a rail, a bank's slope, the goal line or a tutorial sign.</summary>
	public void Trigger(string[] w)
	{
		// w[0] is the kind and later words its arguments. A missing word throws
		// IndexOutOfRangeException, a bad number FormatException and an unknown kind or rail
		// argument ArgumentException, all of which Command reports as "bad command". No frame runs
		// without a skater.
		string kind = w[0], arg = w.Length > 1 ? w[1] : null;
		skater sk = Skater();
		if (sk == null) return;
		uniswf hud = sk.uniswfval;
		if (kind == "ramp")
		{
			ramps++;
			if (ramps == 1) hud.totalRecordTrigger1 = true;
			else if (ramps == 2) hud.totalRecordTrigger2 = true;
			else if (ramps == 3) hud.totalRecordTrigger3 = true;
		}
		else if (kind == "rail" && arg == "enter") sk.railEnter();
		else if (kind == "rail" && arg == "exit") sk.railExit();
		else if (kind == "rail" && arg == "stay") sk.railStay(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
		else if (kind == "tilt" && arg == "off") sk.returnTilt();
		else if (kind == "tilt") sk.tilt(float.Parse(w[1]), float.Parse(w[2]));
		else if (kind == "goal") sk.timerval.s = -1;
		else if (kind == "window") hud.putTutorWindow(int.Parse(arg));
		else throw new ArgumentException(kind);
		Frame();
	}

	/// <summary>Runs one command line; false once the program should end.</summary>
	public bool Command(string line)
	{
		// Runs of spaces count as one separator, and blank lines or lines starting with "#" do
		// nothing.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return !quit;
		try
		{
			switch (w[0])
			{
				case "wait": Run(int.Parse(w[1])); break;
				case "tap": Tap(w[1]); break;
				case "drag": Drag(w[1], float.Parse(w[2])); break;
				case "touch": Touch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2], true), float.Parse(w[3]), float.Parse(w[4])); break;
				// "key" with any word but escape fails the guard and falls to "unknown command";
				// "key" with no word throws inside the guard and is reported as "bad command".
				case "key" when w[1] == "escape": Key(KeyCode.Escape); break;
				case "hit": Hit(w[1]); break;
				case "land": Land(w[1]); break;
				case "ramp": case "goal": case "rail": case "window": case "tilt": Trigger(w); break;
				case "show" when w.Length > 1: Out.Write(ShowClip(w[1])); break;
				case "show": Out.Write(Show()); break;
				case "quit": quit = true; break;
				default: Out.WriteLine("unknown command: " + line.Trim()); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Out.WriteLine("bad command: " + line.Trim());
		}
		// Once quit is set, "quit" is printed and false is returned, which ends Program's read
		// loop.
		if (quit) Out.WriteLine("quit");
		return !quit;
	}

	/// <summary>Digit clips as text: frames 1-9 are digits, 10 is zero, others blank.</summary>
	public static string Digits(IEnumerable<MovieClip> clips) =>
		new string(clips.Select(c => c.currentFrame >= 1 && c.currentFrame <= 9 ? (char)('0' + c.currentFrame) : c.currentFrame == 10 ? '0' : ' ').ToArray()).Trim();

	public string Show()
	{
		StringWriter s = new StringWriter();
		s.WriteLine($"scene {scene}, frame {Time.frameCount}, time scale {Time.timeScale}");
		// Each section prints only when its objects exist: the menu line needs a ShopScreen with
		// its quit clip, the items line needs GameData loaded and the skater lines need a play
		// scene.
		ShopScreen menu = Find<ShopScreen>("ShopScreen");
		if (menu != null && menu.quit != null)
		{
			// The sequence name is found by reflection: the first public static ShopScreen field
			// named SEQ_ whose value equals SEQUENCE, or empty when none matches.
			string seq = typeof(ShopScreen).GetFields(BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault(f => f.Name.StartsWith("SEQ_") && (int)f.GetValue(null) == ShopScreen.SEQUENCE)?.Name;
			s.WriteLine($"sequence {seq}, flgQuit {menu.flgQuit}, quit dialog frame {menu.quit.currentFrame}");
			s.WriteLine($"bgm {(Find<AudioSource>("SoundBGM").isPlaying ? "playing" : "stopped")}, cheer {Find<AudioSource>("SoundSelect").lastPlayed ?? "-"}");
		}
		if (GameData.currentHaveShirts != null)
		{
			s.WriteLine($"coins {GameData.currentHaveCoin}, language {GameData.language}, mute {GameData.muteLevel}, name '{GameData.userName}', push/ollie/spin {GameData.putPushParam()}/{GameData.putOllieParam()}/{GameData.putSpinParam()}");
			string[] kinds = { "shirts", "cap", "pants", "board", "shoes" };
			UnityScript.Lang.Array[] have = { GameData.currentHaveShirts, GameData.currentHaveCap, GameData.currentHavePants, GameData.currentHaveBoard, GameData.currentHaveShoes };
			// The equipped slot of each kind is starred, e.g. "shirts 0,12*" means the item in
			// slot 1 is worn.
			s.WriteLine("items " + string.Join("; ", kinds.Select((k, i) =>
				k + " " + string.Join(",", Enumerable.Range(0, have[i].length).Select(j => have[i][j] + (GameData.currentEquipIndex[i] == j ? "*" : ""))))));
		}
		// The board is printed only while attached to the display tree and not parked at x 10000.
		if (menu?.ranking != null && menu.ranking.parent != null && menu.ranking.x != 10000)
		{
			s.WriteLine($"ranking board, cursor row {menu.rankCursor.currentFrame - 1}");
			for (int i = 0; i < 11; i++)
				s.WriteLine("  |" + new string(Enumerable.Range(0, 21).Select(j => ShopScreen.charName[menu.aryRankN[i, j].currentFrame]).ToArray()) + "|");
		}
		if (menu?.setname != null && menu.setname.parent != null && menu.setname.x != 10000)
			s.WriteLine("name entry |" + new string(menu.aryNameN.Select(n => ShopScreen.charName[n.currentFrame]).ToArray()) + "|");
		skater sk = Find<skater>("attach");
		if (sk != null)
		{
			uniswf hud = sk.uniswfval;
			s.WriteLine($"skater at {sk.Trans.position} velocity {sk.Rigid.velocity} flgPos {sk.flgPos} animation {sk.Anim.playing}, camera at {Find<Transform>("MainCamera").position}");
			// The result frame is printed only while the result clip sits at x_result, otherwise
			// 0.
			s.WriteLine($"mode {hud.mode}, score {Digits(hud.aryNumScore)}, time {Digits(hud.aryNumTime)}, record {Digits(hud.aryNumRec)}, cubes {Digits(hud.aryNumCube)}, timer {sk.timerval.s:0.00}, result frame {(hud.result.x == hud.x_result ? hud.result.currentFrame : 0)}, award {hud.isBonus}, replay '{hud.flgPauseAnm}'");
		}
		foreach (MovieClip c in MovieClipOverlayCameraBehaviour.instance.stage.children.OfType<MovieClip>())
			s.WriteLine($"  {c.symbol.Split(':').Last()} x {c.x:0} y {c.y:0} frame {c.currentFrame}{(c.isPlaying ? " playing" : "")}");
		return s.ToString();
	}

	/// <summary>The clip at PATH and the clips inside it, each with its instance name and frame.</summary>
	public string ShowClip(string path)
	{
		StringWriter s = new StringWriter();
		void Write(DisplayObject clip, string name, string indent)
		{
			MovieClip m = clip as MovieClip;
			// Objects that are not MovieClips print an empty frame, because m is null.
			s.WriteLine($"{indent}{name} frame {m?.currentFrame}{(m != null && m.isPlaying ? " playing" : "")}");
			if (clip is DisplayObjectContainer c)
				foreach (DisplayObject child in c.children) Write(child, child.name, indent + "  ");
		}
		MovieClip top = Clip(path);
		// The top clip is labelled with the path given, children with their instance names, each
		// level indented two spaces.
		if (top != null) Write(top, path, "");
		return s.ToString();
	}
}
