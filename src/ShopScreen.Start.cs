public partial class ShopScreen : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Builds the shop screen's UI once. It returns early until the overlay camera singleton
	/// exists, and again after flgSetUI is set. Otherwise it finds the 3D scene objects, resets
	/// flags and counters, assigns mode and sequence ids, and loads the movie clips for the covers,
	/// header, tabs, quit alert and loader. It then scales and places those clips for the screen's
	/// aspect ratio, moves hidden items off screen and wires click handlers. Sizes computed here
	/// (ratio, oneTabHeight, ajustTop, displayHeight) are stored in fields for use after setup.
	/// </summary>
	public virtual void Start ()
	{
		// Returning here leaves flgSetUI false, so a later call to Start runs the full setup.
		if (MovieClipOverlayCameraBehaviour.instance == null)
			return;
		if (flgSetUI)
			return;
		skater_wear = UnityEngine.GameObject.Find("skater_wear");
		box_model = UnityEngine.GameObject.Find("box_tex");
		soundObj = UnityEngine.GameObject.Find("SoundSelect");
		// The box model's animation is stopped at once, so it stays still until something else
		// restarts it.
		box_model.GetComponent<UnityEngine.Animation>().Stop();
		boxColor100 = new UnityEngine.Color(0.6f, 0.5f, 0.5f);
		boxColor1000 = new UnityEngine.Color(1f, 1f, 1f);
		otoui = soundObj.GetComponent<CheerEffects>();
		BackgroundPending = false;
		FLG_YETBG_AJUST = false;
		FLG_YET_SHIRTS = false;
		FLG_YET_CAP = false;
		FLG_YET_PANTS = false;
		FLG_YET_BOARD = false;
		FLG_YET_SHOES = false;
		FLG_YET_RESET = false;
		isResoWide = false;
		ajustTop = 0;
		ajustTopHead = 0;
		texID = 1;
		flgSetStatus = false;
		flgMotion = true;
		flgQuit = 0;
		flgItems = 0;
		MaterialKind = string.Empty;
		listFirstTouchY = -10000;
		gettingCoin = 0;
		// Both arrays hold five entries, all false at creation.
		flgAryRollToB = new bool[5];
		flgAryRollToSpace = new bool[5];
		// This character table has 42 entries: index 0 is '_', 1–26 are A–Z, 27–36 are 0–9, and
		// the last, 41, is a space.
		charName = "_ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789?!-. ";
		// Park codes run 0–8 (0 means nothing chosen), mode codes are 11–13, and event codes are
		// 20–22, so every code is distinct and a park and a mode can share one variable type
		// without clashing.
		DESIDE_NONE = 0;
		DESIDE_TUTOR = 1;
		DESIDE_SUNNY = 2;
		DESIDE_NIGHT = 3;
		DESIDE_BIG = 4;
		DESIDE_SEA = 5;
		DESIDE_STEEL = 6;
		DESIDE_GARDEN = 7;
		DESIDE_UPPER = 8;
		DESIDE_FREE = 11;
		DESIDE_SCORE = 12;
		DESIDE_RANK = 13;
		DESIDE_TIMEATTACK = 20;
		DESIDE_ACROSS = 21;
		DESIDE_DOWNHILL = 22;
		desidePark = DESIDE_NONE;
		desideMode = DESIDE_NONE;
		// Each seq++ hands out the next integer in declaration order: SEQ_SKATE_PARK_IN is 0,
		// SEQ_SKATE_PARK_IN_INIT is 41 and SEQ_EVENT_DESIDE is 51. Inserting or moving a line
		// renumbers every state after it.
		int seq = 0;
		SEQ_SKATE_PARK_IN = seq++;
		SEQ_SKATE_PARK_DEF = seq++;
		SEQ_SKATE_PARK_TUTOR = seq++;
		SEQ_SKATE_PARK_SUNNY = seq++;
		SEQ_SKATE_PARK_NIGHT = seq++;
		SEQ_SKATE_PARK_BIG = seq++;
		SEQ_SKATE_PARK_SEA = seq++;
		SEQ_SKATE_PARK_STEEL = seq++;
		SEQ_SKATE_PARK_GARDEN = seq++;
		SEQ_SKATE_PARK_UPPER = seq++;
		SEQ_SKATE_PARK_OUT = seq++;
		SEQ_SKATE_MODE_IN = seq++;
		SEQ_SKATE_MODE = seq++;
		SEQ_SKATE_MODE_OUT = seq++;
		SEQ_NAME_IN = seq++;
		SEQ_NAME = seq++;
		SEQ_NAME_OUT = seq++;
		SEQ_RANK_IN = seq++;
		SEQ_RANK = seq++;
		SEQ_RANK_OUT = seq++;
		SEQ_SKATE_DESIDE = seq++;
		SEQ_SHOP_DEF = seq++;
		SEQ_SHOP_BOX100_CHANGE = seq++;
		SEQ_SHOP_BOX1000_CHANGE = seq++;
		SEQ_SHOP_BOXSELECT_OUT = seq++;
		SEQ_SHOP_COINSELECT_IN = seq++;
		SEQ_SHOP_COINSELECT = seq++;
		SEQ_SHOP_COINSELECT_OUT = seq++;
		SEQ_SHOP_BOXSELECT_IN = seq++;
		SEQ_SHOP_SEEITEMS_IN = seq++;
		SEQ_SHOP_SEEITEMS = seq++;
		SEQ_SHOP_SEEITEMS_OUT = seq++;
		SEQ_SHOP_GET = seq++;
		SEQ_SHOP_GOT = seq++;
		SEQ_PROFILE_DEF = seq++;
		SEQ_PROFILE_MATERIAL_OUT = seq++;
		SEQ_PROFILE_MATERIAL_IN = seq++;
		SEQ_PROFILE_TEXTURE_OUT = seq++;
		SEQ_PROFILE_TEXTURE = seq++;
		SEQ_PROFILE_TEXTURE_IN = seq++;
		SEQ_QUIT = seq++;
		SEQ_SKATE_PARK_IN_INIT = seq++;
		SEQ_EVENT_PARK_IN = seq++;
		SEQ_EVENT_PARK_DEF = seq++;
		SEQ_EVENT_PARK_TIMEATTACK = seq++;
		SEQ_EVENT_PARK_ACROSS = seq++;
		SEQ_EVENT_PARK_DOWNHILL = seq++;
		SEQ_EVENT_PARK_OUT = seq++;
		SEQ_EVENT_MODE_IN = seq++;
		SEQ_EVENT_MODE = seq++;
		SEQ_EVENT_MODE_OUT = seq++;
		SEQ_EVENT_DESIDE = seq++;
		// The screen starts in SEQ_SKATE_PARK_IN_INIT, which gets its number late in the list but
		// is the first state the screen enters.
		SEQUENCE = SEQ_SKATE_PARK_IN_INIT;
		stage = MovieClipOverlayCameraBehaviour.instance.stage;
		covertop = new pumpkin.display.MovieClip("swf/covertop.swf:CoverTop");
		coverbottom = new pumpkin.display.MovieClip("swf/coverbottom.swf:CoverBottom");
		covertop.gotoAndStop(1);
		coverbottom.gotoAndStop(1);
		header_bg = new pumpkin.display.MovieClip("swf/header_bg.swf:HeaderBg");
		header_status = new pumpkin.display.MovieClip("swf/header_status.swf:HeaderStatus");
		header_coin = new pumpkin.display.MovieClip("swf/header_coin.swf:HeaderCoin");
		header_sound = new pumpkin.display.MovieClip("swf/header_sound.swf:HeaderSound");
		pumpkin.display.MovieClip pushNum1 = (pumpkin.display.MovieClip)header_status.getChildByName("push_num1");
		pumpkin.display.MovieClip pushNum10 = (pumpkin.display.MovieClip)header_status.getChildByName("push_num10");
		pumpkin.display.MovieClip pushNum100 = (pumpkin.display.MovieClip)header_status.getChildByName("push_num100");
		// Digit arrays are ordered most significant first: hundreds, tens, ones.
		aryNumPushHead = new pumpkin.display.MovieClip[]{pushNum100, pushNum10, pushNum1};
		pumpkin.display.MovieClip ollieNum1 = (pumpkin.display.MovieClip)header_status.getChildByName("ollie_num1");
		pumpkin.display.MovieClip ollieNum10 = (pumpkin.display.MovieClip)header_status.getChildByName("ollie_num10");
		pumpkin.display.MovieClip ollieNum100 = (pumpkin.display.MovieClip)header_status.getChildByName("ollie_num100");
		aryNumOllieHead = new pumpkin.display.MovieClip[]{ollieNum100, ollieNum10, ollieNum1};
		pumpkin.display.MovieClip spinNum1 = (pumpkin.display.MovieClip)header_status.getChildByName("spin_num1");
		pumpkin.display.MovieClip spinNum10 = (pumpkin.display.MovieClip)header_status.getChildByName("spin_num10");
		pumpkin.display.MovieClip spinNum100 = (pumpkin.display.MovieClip)header_status.getChildByName("spin_num100");
		aryNumSpinHead = new pumpkin.display.MovieClip[]{spinNum100, spinNum10, spinNum1};
		pumpkin.display.MovieClip coinNum1 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num1");
		pumpkin.display.MovieClip coinNum10 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num10");
		pumpkin.display.MovieClip coinNum100 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num100");
		pumpkin.display.MovieClip coinNum1000 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num1000");
		pumpkin.display.MovieClip coinNum10000 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num10000");
		pumpkin.display.MovieClip coinNum100000 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num100000");
		pumpkin.display.MovieClip coinNum1000000 = (pumpkin.display.MovieClip)header_coin.getChildByName("coin_num1000000");
		// Seven coin digits, millions first, so the header can show up to 9,999,999.
		aryNumCoin = new pumpkin.display.MovieClip[]{coinNum1000000, coinNum100000, coinNum10000, coinNum1000, coinNum100, coinNum10, coinNum1};
		header_bg.gotoAndStop(1);
		header_status.gotoAndStop(1);
		// This loop runs to the push array's length (3) and also indexes the ollie and spin
		// arrays, which are built with the same three entries.
		for (int i = 0; i < aryNumPushHead.Length; i++)
		{
			aryNumPushHead[i].gotoAndStop(10);
			aryNumOllieHead[i].gotoAndStop(10);
			aryNumSpinHead[i].gotoAndStop(10);
		}
		for (int i = 0; i < aryNumCoin.Length; i++)
			aryNumCoin[i].gotoAndStop(10);
		tab = new pumpkin.display.MovieClip("swf/tab.swf:Tab");
		tab_skate = (pumpkin.display.MovieClip)tab.getChildByName("tab_skate");
		tab_event = (pumpkin.display.MovieClip)tab.getChildByName("tab_event");
		tab_shop = (pumpkin.display.MovieClip)tab.getChildByName("tab_shop");
		tab_profile = (pumpkin.display.MovieClip)tab.getChildByName("tab_profile");
		tab.gotoAndStop(1);
		// Only the skate tab starts on frame 2, so it begins as the only tab not on frame 1.
		tab_skate.gotoAndStop(2);
		tab_event.gotoAndStop(1);
		tab_shop.gotoAndStop(1);
		tab_profile.gotoAndStop(1);
		quit = new pumpkin.display.MovieClip("swf/quit_alert.swf:Quit");
		quit_yes = (pumpkin.display.MovieClip)quit.getChildByName("yes");
		quit_no = (pumpkin.display.MovieClip)quit.getChildByName("no");
		quit_ok = (pumpkin.display.MovieClip)quit.getChildByName("ok");
		quit_off = (pumpkin.display.MovieClip)quit.getChildByName("t_off");
		quit_on = (pumpkin.display.MovieClip)quit.getChildByName("t_on");
		quit.gotoAndStop(1);
		load_scene = new pumpkin.display.MovieClip("swf/load_scene.swf:LoadScene");
		displayWidth = UnityEngine.Screen.width;
		displayHeight = UnityEngine.Screen.height;
		float aspect = displayWidth / displayHeight;
		// Screens narrower than 1.666:1 get a centered band of that aspect. For 1024x768:
		// displayHeight = 1024/1.666 ≈ 614.6, ajustScale ≈ 0.800, ajustTop = round(0.1997 × 384) =
		// 77.
		if (aspect < 1.666f)
		{
			displayHeight = displayWidth / 1.666f;
			ajustScale = displayHeight / UnityEngine.Screen.height;
			FLG_YETBG_AJUST = true;
			ajustTop = UnityEngine.Mathf.Round((1 - ajustScale) * (UnityEngine.Screen.height / 2));
			ajustTopHead = ajustTop;
			// The 3D skater and box shrink by the same factor as the band. The box also keeps its
			// extra 1.5× size.
			skater_wear.transform.localScale = new UnityEngine.Vector3(ajustScale, ajustScale, ajustScale);
			box_model.transform.localScale = new UnityEngine.Vector3(1.5f * ajustScale, 1.5f * ajustScale, 1.5f * ajustScale);
		}
		// The tab clip's height is taken as three tab units, and the area is 3.5 units. ratio fits
		// that area to displayHeight. With tab.height 300 and displayHeight 614.6, ratio ≈ 1.756
		// and oneTabHeight ≈ 175.6.
		tabAreaHeightOrigin = tab.height / 3 * 3.5f;
		ratio = displayHeight / tabAreaHeightOrigin;
		oneTabHeight = tabAreaHeightOrigin / 3.5f * ratio;
		oneHeadHeight = header_bg.height * ratio;
		tabWidth = tab.width * ratio;
		header_coin.scaleX = header_status.scaleX = header_sound.scaleX = tab.scaleX = ratio;
		// The header background and both covers are drawn 10% wider than the other clips.
		header_bg.scaleX = covertop.scaleX = coverbottom.scaleX = ratio * 1.1f;
		header_coin.scaleY = header_bg.scaleY = header_status.scaleY = header_sound.scaleY = tab.scaleY = covertop.scaleY = coverbottom.scaleY = ratio;
		header_status.x = header_status.width * ratio / 5;
		// The coin and sound headers are placed from the right edge, using their scaled widths.
		header_coin.x = displayWidth - header_coin.width * ratio * 1.3f;
		header_sound.x = displayWidth - header_sound.width * ratio;
		header_bg.y = header_sound.y = ajustTop;
		// Every vertical position adds ajustTop, so the whole UI moves down into the letterbox
		// band.
		header_status.y = header_coin.y = header_status.height * ratio / 1.8f + ajustTop;
		tab.y = oneTabHeight / 3 + ajustTop;
		quit.scaleX = quit.scaleY = ratio;
		load_scene.scaleX = load_scene.scaleY = ratio;
		quit.y = oneTabHeight + ajustTop;
		load_scene.y = displayHeight / 2 + ajustTop;
		x_quit = displayWidth / 3;
		covertop.y = ajustTop;
		// coverbottom sits at the bottom edge of the band, and covertop sits at its top.
		coverbottom.y = displayHeight + ajustTop;
		// Screens wider than 2:1 are stretched in proportion. At aspect 2.1653, resoWideRatio = 1:
		// the header background grows 15%, the tabs move right by 0.95 × oneTabHeight/3.5, and the
		// sound and coin headers move left by oneTabHeight/3.5.
		if (aspect > 2)
		{
			isResoWide = true;
			resoWideRatio = (aspect - 2) / 0.1653f;
			header_bg.scaleX = header_bg.scaleX * (1 + 0.15f * resoWideRatio);
			tab.x = oneTabHeight / 3.5f * resoWideRatio * 0.95f;
			header_sound.x = header_sound.x - oneTabHeight / 3.5f * resoWideRatio;
			header_coin.x = header_coin.x - oneTabHeight / 3.5f * resoWideRatio;
		}
		// The quit alert and loader are parked at x = 10000, off screen, until code elsewhere
		// moves them back.
		quit.x = 10000f;
		load_scene.x = 10000f;
		// Vector3 is a struct, so the position is copied, changed and written back. Changing the
		// copy alone would not move the object. x = 1000 keeps the skater and box out of view.
		UnityEngine.Vector3 skaterPosition = skater_wear.GetComponent<UnityEngine.Rigidbody>().transform.position;
		skaterPosition.x = 1000f;
		skater_wear.GetComponent<UnityEngine.Rigidbody>().transform.position = skaterPosition;
		UnityEngine.Vector3 boxPosition = box_model.GetComponent<UnityEngine.Rigidbody>().transform.position;
		boxPosition.x = 1000f;
		box_model.GetComponent<UnityEngine.Rigidbody>().transform.position = boxPosition;
		// Each button runs its handler on click. quit_ok is the only one wired through
		// OkEventAdapter with an OkClickHandler; the rest use DelegateAdapter.
		tab_skate.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toTabSkate)));
		tab_event.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toTabEvent)));
		tab_shop.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toTabShop)));
		tab_profile.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toTabProfile)));
		quit_yes.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitYes)));
		quit_no.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitNo)));
		quit_ok.addEventListener(pumpkin.events.MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(toQuitOk)));
		quit_on.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitOn)));
		quit_off.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitOff)));
		header_sound.addEventListener(pumpkin.events.MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(setMute)));
		// Set last, so the guard at the top skips only a setup that reached its end.
		flgSetUI = true;
	}
}
