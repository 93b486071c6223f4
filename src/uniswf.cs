/*
 * Runs the in-game heads-up display: SWF movie clips for the control buttons, score, timer,
 * record, pause, tutorial, loading, ad and result panels are drawn on an overlay stage above a
 * skating scene. Awake turns the mode chosen in ShopScreen into the mode string and sets defaults.
 * Start builds, scales, places and wires every clip. Update then polls touches each frame, turns
 * them into trigger values on the skater component, and steps the combo, coin, tutorial, result
 * and ad animations. Panels are hidden by parking them at x = 10000 and shown by moving them to a
 * centre x, and Update and the handlers test those x values to tell which panel is open. Digit
 * clips show digit d on frame d, with zero mapped to frame 10 and frame 11 used for some leading
 * positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;

public class uniswf : MonoBehaviour
{
/// <summary>
/// Set true in Awake. While true, Start skips the mouse listeners on the push and ollie buttons, so
/// Update's touch polling is the only thing that drives them, and Update clears both triggers
/// whenever no finger is down.
/// </summary>
public bool flgDevice;
/// <summary>
/// One of "scoreattack", "tutorial", "timeattack", "across", "downhill" or "freeride", set once in
/// Awake; layout, staging and most setters branch on it.
/// </summary>
public string mode;
/// <summary>
/// The x position of this transform is used as a flag that is shared with other code. Update writes
/// 1 when the ad background reaches its hold frame, then waits until the x reads -1, resets it to 0
/// and leaves the scene.
/// </summary>
public Transform cubeAdFlg;
public int escCount;
public AudioSource speakerAudioSource;

/// <summary>
/// Finger coordinates are stored with y flipped (Screen.height - y) so they are measured from the
/// top, like the stage positions of the buttons they are tested against.
/// </summary>
public float firstFingerX;
public float secondFingerX;
public float firstFingerY;
public float secondFingerY;
/// <summary>
/// "push", "ollie" or empty: the button each finger went down on. Update uses these to release the
/// right trigger when that finger ends or disappears, and to stop both fingers from claiming the
/// same button.
/// </summary>
public string firstTouchType;
public string secondTouchType;

/// <summary>
/// Overall HUD scale, derived from the display height in Start; most panels use it directly.
/// </summary>
public float pratio; //比率
/// <summary>
/// Scale of the control buttons: pratio times 0.7 for the small size, 0.85 for medium, 1.0 for
/// large.
/// </summary>
public float cratio; //操作ボタン比率
public float dispW; //スマホの横解像度
public float dispH; //スマホの縦解像度

//--ボタン
public MovieClip btn_push;
public MovieClip btn_ollie;
public MovieClip longpush;
/// <summary>
/// Scaled size of the push button. switchTrg uses it to find the button centre, and switchTrgOllie
/// also uses it as the grid for the ollie button.
/// </summary>
public float btnPushWidth;
public float btnPushHeight;
//--ポーズ画面
public float x_pause;
public float x_result;
public float x_tutorial;
public float x_items_view;
/// <summary>
/// Starts at -1 and is set elsewhere; setBonus picks the result bonus from it and checks
/// isEventBonus only when no listed isBonus value matches.
/// </summary>
public int isBonus;
public int isEventBonus;
/// <summary>
/// Name of a result pose. While it is non-empty and the result clip is before frame 113, Update
/// counts flgPauseCnt up and then freezes time.
/// </summary>
public string flgPauseAnm;
/// <summary>
/// Counts in 60-per-second units (deltaTime × 60), so the thresholds stay the same at any frame
/// rate.
/// </summary>
public float flgPauseCnt;
/// <summary>
/// Frame the tutorial clip jumps to once its background animation has passed frame 14.
/// </summary>
public int tut_frm;
/// <summary>
/// Frames spent on tutorial frame 9; once the count passes 50, Update closes the window.
/// </summary>
public int okcnt;
public int tut_phase;
public bool flgSeMute;
/// <summary>
/// Set by a mouse-down on the tutorial clip; onTutorialUp acts only when it is set, so a release
/// alone does nothing.
/// </summary>
public bool flgTapTutor;

//--画面パーツ
public MovieClip scorePanel;
public MovieClip addcoin;
public MovieClip addcoinnum;
public MovieClip addscore;
public MovieClip addscorebig;
public MovieClip combination;
public MovieClip comboNum;
public MovieClip comboText;
public MovieClip time;
public MovieClip record;
public MovieClip countdown;
public MovieClip waterout;
public MovieClip fallout;
public MovieClip btn_pause;
public MovieClip btn_adend;

public MovieClip adbg;
public MovieClip load_bundle;
public MovieClip loadingbar;
public MovieClip pause;
public MovieClip tips;
public MovieClip btn_restart;
public MovieClip btn_interrupt;
public MovieClip btn_size;

public MovieClip bt_s; //操作ボタンサイズ
public MovieClip bt_m;
public MovieClip bt_l;
public MovieClip bt_def; //操作ボタンタイプ
public MovieClip bt_pro;
public MovieClip bt_ok;

/// <summary>
/// Holds SIZE_S, SIZE_M or SIZE_L. It is loaded from GameData in Start and saved back only when the
/// OK button is pressed.
/// </summary>
public int flgSize;
public int flgButtonType;

/// <summary>
/// Values S = 2, M = 1, L = 0 and DEF = 1, PRO = 0 are assigned in Awake; they have to match the
/// values that GameData stores.
/// </summary>
public int SIZE_S;
public int SIZE_M;
public int SIZE_L;

public int TYPE_DEF;
public int TYPE_PRO;

//--チュートリアル
public MovieClip tutorial;
public MovieClip tutor_bg;

//--リザルト
public MovieClip result;
public MovieClip scorecoin;
public MovieClip res_class;
public MovieClip res_num_score10000;
public MovieClip res_num_score1000;
public MovieClip res_num_score100;
public MovieClip res_num_score10;
public MovieClip res_num_score1;
public MovieClip res_num_score10t;
public MovieClip res_num_score1t;
public MovieClip res_num_coin100;
public MovieClip res_num_coin10;
public MovieClip res_num_coin1;

//表彰
public MovieClip res_bonus;
public MovieClip res_new;
public MovieClip res_ptc; //チュートリアル期間クリア称号
public MovieClip allcoin; //全キャラを入手後
public MovieClip res_num_bcoin100;
public MovieClip res_num_bcoin10;
public MovieClip res_num_bcoin1;

//--毎フレーム操作の数値
public MovieClip num_cube100;
public MovieClip num_cube10;
public MovieClip num_cube1;

public MovieClip num_score10000;
public MovieClip num_score1000;
public MovieClip num_score100;
public MovieClip num_score10;
public MovieClip num_score1; 

public MovieClip num_add10000; 
public MovieClip num_add1000;
public MovieClip num_add100;
public MovieClip num_add10;
public MovieClip num_add1;

public MovieClip num_addbig10000;
public MovieClip num_addbig1000;
public MovieClip num_addbig100;
public MovieClip num_addbig10;
public MovieClip num_addbig1;
public MovieClip bigair;
public MovieClip bigairbig;

public MovieClip num_time100;
public MovieClip num_time10;
public MovieClip num_time1;


public MovieClip num_rec1;
public MovieClip num_rec10;
public MovieClip num_rec100;
public MovieClip num_rec1000;
public MovieClip num_rec10000;

public MovieClip num_rec_total1;
public MovieClip num_rec_total10;
public MovieClip num_rec_total100;
public MovieClip num_rec_total1000;
public MovieClip num_rec_total10000;


//--アイテムの説明
public MovieClip items_view;
public MovieClip items_view_item;
public MovieClip items_view_bg;
public MovieClip items_view_num1_push;
public MovieClip items_view_num10_push;
public MovieClip items_view_num100_push;
public MovieClip items_view_num1_ollie;
public MovieClip items_view_num10_ollie;
public MovieClip items_view_num100_ollie;
public MovieClip items_view_num1_spin;
public MovieClip items_view_num10_spin;
public MovieClip items_view_num100_spin;

//数字切り替えに使用
public MovieClip[] aryNumCube;
public MovieClip[] aryNumScore;
public MovieClip[] aryNumAdd;
public MovieClip[] aryNumAddBig;
public MovieClip[] aryNumTime;
public MovieClip[] aryNumRec;
public MovieClip[] aryNumRecTotal;
public MovieClip[] aryResNumCoin;
public MovieClip[] aryResNumBCoin;
public MovieClip[] aryResNumScore;
public MovieClip[] aryNumPushView;
public MovieClip[] aryNumOllieView;
public MovieClip[] aryNumSpinView;

/// <summary>
/// An untyped array holding the three cube digits from setCube. setCoinNum converts each element
/// back to int before using it.
/// </summary>
public UnityScript.Lang.Array coinAry = new UnityScript.Lang.Array();
public float margin; //マージン

/// <summary>
/// Counts frames while the ad background is held on frame 31; the end-ad button is added when the
/// count reaches exactly 100.
/// </summary>
public int cntAdShowing; //広告表示中/広告終了ボタン表示タイミング調整用

/// <summary>
/// In across mode this is the skater's x minus 66, floored and clamped at 0.
/// </summary>
public float distance; //記録(距離)
/// <summary>
/// Filled from the distance in across mode, but setSpinRecord also writes the spin score into these
/// fields; setResultScore reads them in across mode.
/// </summary>
public int distanceDigit10000;
public int distanceDigit1000;
public int distanceDigit100;
public int distanceDigit10;
public int distanceDigit1;

/// <summary>
/// Digits of spinSum, written by setRecordTotal and read by setResultScore in downhill mode.
/// </summary>
public int spinSumDigit10000;    //記録(スピン数)
public int spinSumDigit1000;
public int spinSumDigit100;
public int spinSumDigit10;
public int spinSumDigit1;
public float spinScore;
/// <summary>
/// Running total of spinScore, added to once per consumed trigger in setRecordTotal.
/// </summary>
public float spinSum;    //記録(合計)

/// <summary>
/// Set elsewhere. Each call to setRecordTotal clears only the first of these that is true, and
/// clearing the third one ends the run.
/// </summary>
public bool totalRecordTrigger1;
public bool totalRecordTrigger2;
public bool totalRecordTrigger3;

/// <summary>
/// Set by adStart. While true, Update drives the ad sequence until toEnd clears it.
/// </summary>
public bool flgWaitFadeToAd;
/// <summary>
/// Stage-order requests from putLongPush and hideLongPush. Update carries each one out once and
/// then clears it.
/// </summary>
public bool flgPutLongPush;
public bool flgHideLongPush;
/// <summary>
/// Set elsewhere. Update shows the load panel while it is true and hides it, refreshes the speaker
/// and finds the sea once it turns false.
/// </summary>
public bool flgOnLoadBundle;

/// <summary>
/// Frame shown on the loading bar while the load panel is up.
/// </summary>
public int progress;

//----------

public GameObject attach;

	/// <summary>
	/// Looked up on the attach object in Awake; the handlers read and write many trigger and
	/// position fields through these references.
	/// </summary>
	public score scoreval;
	public timer timerval;
	public skaterCamera skatercameraval;
	public skater skaterval;
	/// <summary>
	/// Found only after bundle loading ends, and only in the sea parks; Update moves it each frame
	/// in those parks.
	/// </summary>
	public Transform seaTr;    //海

	/// <summary>
	/// Resolves sibling components, picks the mode and resets the UI state. Unity runs Awake before
	/// Start, so everything Start reads from here is already set.
	/// </summary>
	public virtual void Awake()
	{
		scoreval = attach.GetComponent<score>();
		timerval = attach.GetComponent<timer>();
		skatercameraval = attach.GetComponent<skaterCamera>();
		skaterval = attach.GetComponent<skater>();

		// Time.timeScale is a global engine setting that survives scene loads, and this class sets
		// it to 0 for pause and result poses. Resetting it here keeps a new run from starting
		// frozen.
		Time.timeScale = 1;

		// GameObject.Find returns null when no object has that name, so this line throws if the
		// scene has no CubeAdFlg object.
		cubeAdFlg = GameObject.Find("CubeAdFlg").transform;

		flgDevice = true; //UnityEditorで動作している場合はfalse

		// Any desideMode that matches none of these constants falls through to freeride.
		if(ShopScreen.desideMode == ShopScreen.DESIDE_SCORE){
			mode = "scoreattack";
		}else if(ShopScreen.desideMode == ShopScreen.DESIDE_TUTOR){
			mode = "tutorial";
		}else if(ShopScreen.desideMode == ShopScreen.DESIDE_TIMEATTACK){
			mode = "timeattack";
		}else if(ShopScreen.desideMode == ShopScreen.DESIDE_ACROSS){
			mode = "across";
		}else if(ShopScreen.desideMode == ShopScreen.DESIDE_DOWNHILL){
			mode = "downhill";
		}else{
			mode = "freeride";
		}

		// -1 matches no branch in setBonus, so no bonus is shown unless other code sets a value.
		isBonus = -1; //リザルト称号
		isEventBonus = -1; //リザルト称号(イベント)

		flgPauseAnm = string.Empty;
		flgPauseCnt = 0;
		flgSeMute = true;

		flgTapTutor = false;

		// These defaults are replaced in Start by GameData.btnSize and GameData.btnType.
		SIZE_S = 2;
		SIZE_M= 1;
		SIZE_L = 0;
		flgSize = SIZE_L;

		TYPE_DEF= 1;
		TYPE_PRO = 0;
		flgButtonType = TYPE_DEF;
		
		// Frame 1 of the loading bar is the starting point.
		progress = 1; //シーンロード

		setSpeaker();
	}

	/// <summary>
	/// Creates each SWF clip and looks up its named children, sets starting frames, scales and
	/// places everything from the display size, stages the clips the mode needs, and attaches the
	/// event handlers. Children are fetched with "as MovieClip", so a name not present in the SWF
	/// yields null and the first gotoAndStop on it throws.
	/// </summary>
	public virtual void Start () 
	{
		// Only score attack calls cube.setCoin here, before any clips exist.
		if(mode == "scoreattack")
			cube.setCoin();

		//--各swfファイルのダミーMC
		MovieClip tab = new MovieClip("swf/tab.swf:Tab");
		btn_push = new MovieClip("swf/btn_push.swf:BtnPush");
		btn_ollie = new MovieClip("swf/btn_ollie.swf:BtnOllie");
		scorePanel = new MovieClip("swf/score.swf:Score");
		addscore = new MovieClip("swf/addscore.swf:Addscore");
		addscorebig = new MovieClip("swf/addscore_big.swf:Addscore");

		combination = new MovieClip("swf/combination.swf:Combination");
		// The combo number and its text are nested clips; setCombination and Update step their
		// frames on their own, apart from the parent animation.
		comboNum = combination.getChildByName("comboNum") as MovieClip;
		comboText = comboNum.getChildByName("text") as MovieClip;

		time = new MovieClip("swf/time.swf:Time");
		record = new MovieClip("swf/record.swf:Record");
		countdown = new MovieClip("swf/countdown.swf:CountDown");

		pause = new MovieClip("swf/pause.swf:Pause");
		btn_pause = new MovieClip("swf/btn_pause.swf:PauseButton");
		btn_adend = new MovieClip("swf/btn_adend.swf:AdendButton");

		tips = pause.getChildByName("tips") as MovieClip;
		btn_restart = pause.getChildByName("restart") as MovieClip;
		btn_interrupt = pause.getChildByName("interrupt") as MovieClip;
		btn_size = pause.getChildByName("size") as MovieClip;
		bt_s = pause.getChildByName("bt_s") as MovieClip;
		bt_m = pause.getChildByName("bt_m") as MovieClip;
		bt_l = pause.getChildByName("bt_l") as MovieClip;
		bt_def = pause.getChildByName("bt_def") as MovieClip;
		bt_pro = pause.getChildByName("bt_pro") as MovieClip;
		bt_ok = pause.getChildByName("bt_ok") as MovieClip;


		waterout= new MovieClip("swf/waterout.swf:Waterout"); //海底アイテム獲得エフェクト
		fallout = new MovieClip("swf/blackout.swf:Blackout"); //階段下アイテム獲得エフェクト

		adbg = new MovieClip("swf/adbg.swf:Adbg");
		load_bundle = new MovieClip("swf/load_bundle.swf:LoadBundle");
		loadingbar = load_bundle.getChildByName("bar") as MovieClip;


		// Any language other than "jp" loads the _us variants, and unloadSkateTexture unloads the
		// variant chosen by the same test.
		if(GameData.language == "jp"){
			longpush = new MovieClip("swf/longpush.swf:Longpush");
			tutorial = new MovieClip("swf/tutorial.swf:Tutorial");
		}else{ //us
			longpush = new MovieClip("swf/longpush_us.swf:Longpush");
			tutorial = new MovieClip("swf/tutorial_us.swf:Tutorial");
		}
		tutor_bg = tutorial.getChildByName("bg") as MovieClip;

		result = new MovieClip("swf/result.swf:Result");
		scorecoin = result.getChildByName("scorecoin") as MovieClip;
		res_class = result.getChildByName("calss") as MovieClip;
		res_num_score10000 = scorecoin.getChildByName("num_score10000") as MovieClip;
		res_num_score1000 = scorecoin.getChildByName("num_score1000") as MovieClip;
		res_num_score100 = scorecoin.getChildByName("num_score100") as MovieClip;
		res_num_score10 = scorecoin.getChildByName("num_score10") as MovieClip;
		res_num_score1 = scorecoin.getChildByName("num_score1") as MovieClip;
		res_num_score10t = scorecoin.getChildByName("num_score10t") as MovieClip;
		res_num_score1t = scorecoin.getChildByName("num_score1t") as MovieClip;

		res_num_coin10 = scorecoin.getChildByName("num_coin10") as MovieClip;
		res_num_coin100 = scorecoin.getChildByName("num_coin100") as MovieClip;
		res_num_coin1 = scorecoin.getChildByName("num_coin1") as MovieClip;

		res_bonus = result.getChildByName("bonus") as MovieClip;
		res_new = scorecoin.getChildByName("record") as MovieClip;
		res_ptc = scorecoin.getChildByName("ptc") as MovieClip;

		allcoin = scorecoin.getChildByName("allcoin") as MovieClip;
		res_num_bcoin100 = allcoin.getChildByName("num_bcoin100") as MovieClip;
		res_num_bcoin10 = allcoin.getChildByName("num_bcoin10") as MovieClip;
		res_num_bcoin1 = allcoin.getChildByName("num_bcoin1") as MovieClip;

		addcoin = scorePanel.getChildByName("addcoin") as MovieClip;
		addcoinnum = addcoin.getChildByName("addnum") as MovieClip;
		num_cube100 = scorePanel.getChildByName("num_cube100") as MovieClip;
		num_cube10 = scorePanel.getChildByName("num_cube10") as MovieClip;
		num_cube1 = scorePanel.getChildByName("num_cube01") as MovieClip;

		num_score10000 = scorePanel.getChildByName("num_score10000") as MovieClip;
		num_score1000 = scorePanel.getChildByName("num_score01000") as MovieClip;
		num_score100 = scorePanel.getChildByName("num_score00100") as MovieClip;
		num_score10 = scorePanel.getChildByName("num_score00010") as MovieClip;
		num_score1 = scorePanel.getChildByName("num_score00001") as MovieClip;

		num_add10000 = addscore.getChildByName("num_add10000") as MovieClip;
		num_add1000 = addscore.getChildByName("num_add01000") as MovieClip;
		num_add100 = addscore.getChildByName("num_add00100") as MovieClip;
		num_add10 = addscore.getChildByName("num_add00010") as MovieClip;
		num_add1 = addscore.getChildByName("num_add00001") as MovieClip;

		num_addbig10000 = addscorebig.getChildByName("num_add10000") as MovieClip;
		num_addbig1000 = addscorebig.getChildByName("num_add01000") as MovieClip;
		num_addbig100 = addscorebig.getChildByName("num_add00100") as MovieClip;
		num_addbig10 = addscorebig.getChildByName("num_add00010") as MovieClip;
		num_addbig1 = addscorebig.getChildByName("num_add00001") as MovieClip;

		bigair = addscore.getChildByName("bigair") as MovieClip;
		bigairbig = addscorebig.getChildByName("bigair") as MovieClip;

		num_time100 = time.getChildByName("num_time100") as MovieClip;
		num_time10 = time.getChildByName("num_time010") as MovieClip;
		num_time1 = time.getChildByName("num_time001") as MovieClip;
		
		num_rec1 = record.getChildByName("num_1") as MovieClip;
		num_rec10 = record.getChildByName("num_10") as MovieClip;
		num_rec100 = record.getChildByName("num_100") as MovieClip;
		num_rec1000 = record.getChildByName("num_1000") as MovieClip;
		num_rec10000 = record.getChildByName("num_10000") as MovieClip;

		num_rec_total1 = record.getChildByName("to_1") as MovieClip;
		num_rec_total10 = record.getChildByName("to_10") as MovieClip;
		num_rec_total100 = record.getChildByName("to_100") as MovieClip;
		num_rec_total1000 = record.getChildByName("to_1000") as MovieClip;
		num_rec_total10000 = record.getChildByName("to_10000") as MovieClip;

		items_view = new MovieClip("swf/seeitems_view.swf:SeeItemsView");
		MovieClip motion = items_view.getChildByName("motion") as MovieClip;
		items_view_item = motion.getChildByName("item") as MovieClip;
		items_view_bg = motion.getChildByName("bg") as MovieClip;
		
		items_view_num1_push = motion.getChildByName("num1_push") as MovieClip;
		items_view_num10_push = motion.getChildByName("num10_push") as MovieClip;
		items_view_num100_push = motion.getChildByName("num100_push") as MovieClip;
		// Hundreds first, so index 0 lines up with the first value returned by
		// ShopScreen.paramToFrameView in setViewParam.
		aryNumPushView = new MovieClip[] {items_view_num100_push,items_view_num10_push,items_view_num1_push};
		
		items_view_num1_ollie = motion.getChildByName("num1_ollie") as MovieClip;
		items_view_num10_ollie = motion.getChildByName("num10_ollie") as MovieClip;
		items_view_num100_ollie = motion.getChildByName("num100_ollie") as MovieClip;
		aryNumOllieView = new MovieClip[] {items_view_num100_ollie,items_view_num10_ollie,items_view_num1_ollie};
		
		items_view_num1_spin = motion.getChildByName("num1_spin") as MovieClip;
		items_view_num10_spin = motion.getChildByName("num10_spin") as MovieClip;
		items_view_num100_spin = motion.getChildByName("num100_spin") as MovieClip;
		aryNumSpinView = new MovieClip[] {items_view_num100_spin,items_view_num10_spin,items_view_num1_spin};


		// All digit arrays are built only after every child lookup, so each element refers to a
		// clip resolved above.
		aryNumCube = new MovieClip[] {num_cube100,num_cube10,num_cube1};
		aryNumScore = new MovieClip[] {num_score10000,num_score1000,num_score100,num_score10,num_score1};
		aryNumAdd = new MovieClip[] {num_add10000,num_add1000,num_add100,num_add10,num_add1};
		aryNumAddBig = new MovieClip[] {num_addbig10000,num_addbig1000,num_addbig100,num_addbig10,num_addbig1};
		aryNumTime = new MovieClip[] {num_time100,num_time10,num_time1};
		aryNumRec = new MovieClip[] {num_rec10000,num_rec1000,num_rec100,num_rec10,num_rec1};
		aryNumRecTotal = new MovieClip[] {num_rec_total10000,num_rec_total1000,num_rec_total100,num_rec_total10,num_rec_total1};
		
		aryResNumCoin = new MovieClip[] {res_num_coin100,res_num_coin10,res_num_coin1};
		aryResNumBCoin = new MovieClip[] {res_num_bcoin100,res_num_bcoin10,res_num_bcoin1};
		aryResNumScore = new MovieClip[] {res_num_score10000,res_num_score1000,res_num_score100,res_num_score10,res_num_score1};


		// PRO shows push frame 1 and DEF shows frame 3, the same frames that onBtnTypePro and
		// onBtnTypeDef set.
		flgButtonType = GameData.btnType;
		if(flgButtonType == TYPE_PRO){
			btn_push.gotoAndStop(1);
		}else{
			btn_push.gotoAndStop(3);
		}

		// gotBonus[7] takes priority and gives frame 3; gotBonus[0] alone gives frame 2; otherwise
		// frame 1. isLongPush tests for frame 1, and switchTrgOllie unlocks grid cells from the
		// same two flags.
		if(GameData.gotBonus[7] == 1){ //ped獲得またはダウンヒル解放
			btn_ollie.gotoAndStop(3);
		}else if(GameData.gotBonus[0] == 1 && GameData.gotBonus[7] == 0){ //フィンガーボードでのオーリー
			btn_ollie.gotoAndStop(2);
		}else{
			btn_ollie.gotoAndStop(1);
		}
		
		scorePanel.gotoAndStop(1);
		addcoin.gotoAndStop(1);
		addscore.gotoAndStop(1);
		addscorebig.gotoAndStop(1);
		bigair.gotoAndStop(1);
		bigairbig.gotoAndStop(1);
		combination.gotoAndStop(1);
		comboNum.gotoAndStop(1);
		comboText.gotoAndStop(1);
		time.gotoAndStop(1);
		// The record clip has one starting frame per record mode; setRecordTotal later plays it
		// from frame 3 in downhill.
		if(mode == "across"){
			record.gotoAndStop(2);
		}else if(mode == "downhill"){
			record.gotoAndStop(3);
		}else{
			record.gotoAndStop(1);
		}
		countdown.gotoAndStop(1);
		pause.gotoAndStop(1);

		// Chooses the tips frame from the park: 1 to 8, with unknown parks staying at 1.
		// Non-Japanese adds 10, so a night park in English shows tips frame 3 + 10 = 13.
		int park_cnt = 1;
		if(ShopScreen.desidePark == ShopScreen.DESIDE_SUNNY || ShopScreen.desidePark == ShopScreen.DESIDE_TIMEATTACK){
			park_cnt = 2;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_NIGHT){
			park_cnt = 3;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_BIG){
			park_cnt = 4;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
			park_cnt = 5;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_STEEL || ShopScreen.desidePark == ShopScreen.DESIDE_DOWNHILL){
			park_cnt = 6;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_GARDEN){
			park_cnt = 7;
		}else if(ShopScreen.desidePark == ShopScreen.DESIDE_UPPER){
			park_cnt = 8;
		}
		if(GameData.language == "jp"){
			btn_restart.gotoAndStop(1);
			btn_interrupt.gotoAndStop(1);
			btn_size.gotoAndStop(1);
		}else{
			park_cnt = park_cnt + 10;
			btn_restart.gotoAndStop(2);
			btn_interrupt.gotoAndStop(2);
			btn_size.gotoAndStop(2);
		}


		tips.gotoAndStop(park_cnt);

		bt_s.gotoAndStop(1);
		bt_m.gotoAndStop(1);
		bt_l.gotoAndStop(1);
		bt_def.gotoAndStop(1);
		bt_pro.gotoAndStop(1);

		waterout.gotoAndStop(1);
		fallout.gotoAndStop(1);
		adbg.gotoAndStop(1);
		load_bundle.gotoAndStop(1);
		loadingbar.gotoAndStop(1);
		btn_pause.gotoAndStop(1);
		btn_adend.gotoAndStop(1);
		tutorial.gotoAndStop(1);
		tutor_bg.gotoAndStop(1);
		result.gotoAndStop(1);
		scorecoin.gotoAndStop(1);
		res_class.gotoAndStop(1);
		res_bonus.gotoAndStop(1);
		res_new.gotoAndStop(1);
		res_ptc.gotoAndStop(1);
		allcoin.gotoAndStop(1);
		items_view.gotoAndStop(1);
		motion.gotoAndStop(6);
		items_view_item.gotoAndStop(1);
		items_view_bg.gotoAndStop(3);

		int i;
		// Cube digits start with the leading position on frame 11 and the others on 10, the same
		// mapping setCoinNum uses for zeros.
		for(i=0; i<aryNumCube.Length; i++){
			if(i==0){
				aryNumCube[i].gotoAndStop(11);
			}else{
				aryNumCube[i].gotoAndStop(10);
			}
		}

		int l;
		for(l=0; l<aryNumAdd.Length; l++){
			aryNumAdd[l].gotoAndStop(10);
		}

		int j;
		for(j=0; j<aryNumScore.Length; j++){
			aryNumScore[j].gotoAndStop(10);
		}

		int k;
		for(k=0; k<aryNumTime.Length; k++){
			aryNumTime[k].gotoAndStop(10);
		}
		int m;
		for(m=0; m<aryNumRec.Length; m++){
			aryNumRec[m].gotoAndStop(10);
		}
		int n;
		for(n=0; n<aryNumRecTotal.Length; n++){
			aryNumRecTotal[n].gotoAndStop(10);
		}
		int o;
		for(o=0; o<aryResNumScore.Length; o++){
			aryResNumScore[o].gotoAndStop(10);
		}
		// The two separate time digits are used instead of aryResNumScore[3] and [4] only in time
		// attack (see setResultScore); the second one starts on frame 1 instead of 10.
		res_num_score10t.gotoAndStop(10);
		res_num_score1t.gotoAndStop(1);

		int p;
		for(p=0; p<aryResNumCoin.Length; p++){
			aryResNumCoin[p].gotoAndStop(10);
		}
		int q;
		for(q=0; q<aryResNumBCoin.Length; q++){
			aryResNumBCoin[q].gotoAndStop(10);
		}

		int s;
		for(s=0; s<aryNumPushView.Length; s++){
			aryNumPushView[s].gotoAndStop(10);
		}
		int t;
		for(t=0; t<aryNumOllieView.Length; t++){
			aryNumOllieView[t].gotoAndStop(10);
		}
		int u;
		for(u=0; u<aryNumSpinView.Length; u++){
			aryNumSpinView[u].gotoAndStop(10);
		}


		dispW = ShopScreen.displayWidth;
		dispH = ShopScreen.displayHeight;
		//パーツの初期配置
		//ratio比率は、画面サイズ変更に伴う拡大倍率
		pratio = dispH / (tab.height/3*4) * 1.3f; //基準は背景大きさ × ボタンが大きく見えるよう現象調整
		cratio = pratio;
		
		// With pratio 1.755, size S gives cratio 1.2285, M gives 1.49175 and L keeps 1.755.
		// setRatio recomputes positions when the size changes in the pause menu.
		flgSize = GameData.btnSize;
		if(flgSize == SIZE_S){
			cratio = pratio * 0.7f;
		}else if(flgSize == SIZE_M){
			cratio = pratio * 0.85f;
		}
		
		// Read before btn_push gets its scale; setRatio resets the scale to 1 before reading width
		// and height, so both paths give the same product.
		btnPushWidth = btn_push.width * cratio; //押す操作ボタン
		btnPushHeight = btn_push.height * cratio;
		
		btn_push.scaleX = 
		btn_push.scaleY = cratio;
		
		btn_ollie.scaleX = 
		btn_ollie.scaleY = cratio;

		longpush.scaleX = 
		longpush.scaleY = cratio;

		scorePanel.scaleX = 
		scorePanel.scaleY = pratio;
		
		addscore.scaleX = 
		addscore.scaleY = pratio;

		addscorebig.scaleX = 
		addscorebig.scaleY = pratio;
		
		combination.scaleX = 
		combination.scaleY = pratio;
		
		time.scaleX = 
		time.scaleY = pratio;

		record.scaleX = 
		record.scaleY = pratio;

		countdown.scaleX = 
		countdown.scaleY = pratio;

		pause.scaleX = 
		pause.scaleY = pratio;

		waterout.scaleX = waterout.scaleY =
		fallout.scaleX = fallout.scaleY = pratio;
		
		adbg.scaleX = 
		adbg.scaleY = pratio;

		load_bundle.scaleX = 
		load_bundle.scaleY = pratio;

		// The pause button follows the control-button size, not the HUD scale, so it shrinks with
		// the small and medium settings.
		btn_pause.scaleX = 
		btn_pause.scaleY = cratio * 0.7f;

		btn_adend.scaleX = 
		btn_adend.scaleY = pratio * 0.5f;

		tutorial.scaleX =
		tutorial.scaleY = pratio;
		
		// The result panel is scaled so that its width fills the display width, independent of
		// pratio.
		result.scaleX =
		result.scaleY = dispW / result.width;

		items_view.scaleX = 
		items_view.scaleY = pratio;
		
		// Gap from the screen edges, as a fraction of the button's own size.
		margin = 0.05f; //マージン
		
		// Bottom-right corner: x = dispW − w·cratio·(1 + margin), and y is worked out the same way
		// from the height.
		btn_ollie.x = dispW - btn_ollie.width * cratio - btn_ollie.width * cratio * margin;
		btn_ollie.y = Screen.height - btn_ollie.height * cratio - btn_ollie.height * cratio * margin;
		
		longpush.x = btn_ollie.x;
		longpush.y = btn_ollie.y;

		// The push button's bottom gap reuses its x, so the left and bottom gaps are equal.
		btn_push.x = btnPushWidth * margin;
		btn_push.y = Screen.height - btnPushHeight - btn_push.x;

		time.x = dispW - time.width * pratio;
		
		record.x = dispW - record.width * pratio;
		
		countdown.x = dispW/2;
		countdown.y = dispH/4;
		
		x_pause = dispW/2;
		
		// Parked off-screen at x 10000. Update compares load_bundle.x with 10000 and x_pause to
		// tell whether the load panel is up, so these two values are the only states it expects.
		pause.x = waterout.x = fallout.x = adbg.x = load_bundle.x = 10000;
		pause.y = waterout.y = fallout.y = adbg.y = load_bundle.y = Screen.height/2;

		btn_pause.x = dispW - btn_pause.width * cratio * 3/4;

		btn_adend.x = dispW - btn_adend.width * pratio * 0.5f;
		
		x_result = dispW/2;
		result.y = Screen.height/2;
		result.x = 10000;
		
		x_tutorial = dispW/2;
		tutorial.y = Screen.height/2;
		tutorial.x = 10000;

		// Centred horizontally using a fixed unscaled width of 572 times pratio.
		items_view.x = (dispW - 572*pratio) / 2;
		items_view.y = Screen.height/5;


		// Score modes put the add-score popups under the score panel (freeride lifts them by one
		// popup height), and each mode places the pause button under whichever top panel it shows.
		if(mode == "scoreattack" || mode == "tutorial"){
			addscore.y = 
			addscorebig.y = scorePanel.height * pratio;
			
			btn_pause.y = time.height * pratio + btn_pause.height * pratio / 2;
		}else if(mode == "freeride"){
			addscore.y = 
			addscorebig.y = scorePanel.height * pratio - addscore.height * pratio;

			btn_pause.y = time.height * pratio;
		}else if(mode == "downhill"){
			btn_pause.y = record.height * pratio + btn_pause.height * pratio / 2;
		}else{
			btn_pause.y = time.height * pratio + btn_pause.height * pratio / 2;
		}

		btn_adend.y = btn_adend.height * pratio * 0.5f;
		
		// Computed from addscore.y before the 10·pratio shift below, and then shifted 20·pratio
		// itself, so the combo ends up 10·pratio lower than directly under the popup.
		combination.y = addscore.y + addscore.height * pratio;
		
		scorePanel.x = 
		addscore.x = 
		addscorebig.x = 
		combination.x = -1;
		
		addscore.y = addscore.y + 10 * pratio;
		addscorebig.y = addscorebig.y + 10 * pratio;
		combination.y = combination.y + 20 * pratio;
		
		// On wide screens the buttons move inward by a fifth of the push width, and pause and adbg
		// widen by 15 % per unit of resoWideRatio. For example, a ratio of 1 gives scaleX × 1.15.
		if(ShopScreen.isResoWide){
			btn_ollie.x = 
			btn_ollie.x - (btnPushWidth/5);
			btn_push.x = 
			btn_push.x + (btnPushWidth/5);

			pause.scaleX = pause.scaleX * (1f + 0.15f * ShopScreen.resoWideRatio);
			adbg.scaleX = adbg.scaleX * (1f + 0.15f * ShopScreen.resoWideRatio);

			if(ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR){
				tutorial.scaleX = tutorial.scaleX * (1f + 0.11f * ShopScreen.resoWideRatio);
			}else if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				waterout.scaleX = waterout.scaleX * 1.3f;
			}else if(ShopScreen.desidePark == ShopScreen.DESIDE_UPPER){
				fallout.scaleX = fallout.scaleX * 1.3f;
			}
		}else{
			if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				waterout.scaleX = waterout.scaleX * 1.2f;
			}else if(ShopScreen.desidePark == ShopScreen.DESIDE_UPPER){
				fallout.scaleX = fallout.scaleX * 1.2f;
			}
		}

		//可視座標の指定
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
				
		//操作ボタン
		stage.addChild(btn_push);
		// Order of addChild is stacking order; Update relies on this when it re-adds longpush and
		// then btn_ollie so that the ollie button stays on top.
		stage.addChild(btn_ollie);

		//ステージに配置
		if(mode=="scoreattack" || mode == "freeride" || mode == "tutorial"){
			stage.addChild(addscore);
			stage.addChild(addscorebig);
			stage.addChild(combination);
		}
		//海底アイテム獲得エフェクト
		if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
			// Only the parks that use an effect stage it; the other effect clip stays off the
			// stage.
			stage.addChild(waterout);
		}//階段下アイテム獲得エフェクト
		else if(ShopScreen.desidePark == ShopScreen.DESIDE_UPPER){
			stage.addChild(fallout);
		}
		
		stage.addChild(btn_pause); //一時中断指せボタン
		
		// Time attack stages the countdown and starts it; Update blocks all input until the
		// countdown passes frame 90.
		if(mode == "scoreattack"){
			stage.addChild(scorePanel);
			stage.addChild(time);
		}else if(mode == "tutorial"){
			stage.addChild(scorePanel);
			stage.addChild(tutorial);
		}else if(mode == "timeattack" || mode == "across" || mode == "downhill"){
			stage.addChild(record);
			
			if(mode == "timeattack"){
				stage.addChild(countdown);
				countdown.gotoAndPlay(1);
			}
		}

		// On device (flgDevice true) these mouse listeners are skipped and touches are read in
		// Update instead; the other panel listeners below are always attached.
		if(!flgDevice){ //UnityEditorで動作している場合
			btn_push.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onPush)) );
			btn_push.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onPushUp)) );
			btn_push.addEventListener( MouseEvent.MOUSE_LEAVE, DelegateAdapter.Adapt(new ClickHandler (onPushLeave)) );
			btn_ollie.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onOllie)) );
			btn_ollie.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onOllieUp)) );
			btn_ollie.addEventListener( MouseEvent.MOUSE_LEAVE, DelegateAdapter.Adapt(new ClickHandler (onOllieLeave)) );
		}
		// Panel buttons react on mouse-up, while pause, ad-end, tutorial-down and result react on
		// mouse-down.
		btn_pause.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onPause)) );
		btn_restart.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onRestart)) );
		btn_interrupt.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onInterrupt)) );
		btn_size.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onButtonSetting)) );
		bt_s.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnSizeS)) );
		bt_m.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnSizeM)) );
		bt_l.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnSizeL)) );
		bt_def.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnTypeDef)) );
		bt_pro.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnTypePro)) );
		bt_ok.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onBtnSizeOK)) );

		btn_adend.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onAdend)) );
		tutorial.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onTutorialDown)) );
		tutorial.addEventListener( MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler (onTutorialUp)) );
		
		// The result panel and the item view share onResult, so a tap on either one advances the
		// result sequence.
		result.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onResult)) );
		
		items_view.addEventListener( MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler (onResult)) );


		// Frees assets no longer referenced once the previous scene's objects are gone.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Looks up the object named "speaker" and stops its audio when GameData.muteLevel is non-zero.
	/// It runs in Awake and again when bundle loading finishes.
	/// </summary>
	public virtual void setSpeaker (){
		speakerAudioSource = GameObject.Find("speaker").GetComponent<AudioSource>();
		if(GameData.muteLevel != 0)
			speakerAudioSource.Stop();
	}

	/// <summary>
	/// Runs once per frame in a fixed order: stage reordering, the load panel, then (only when not
	/// loading) sea motion, the ad wait, per-mode record updates, animation resets, the result pose
	/// freeze, the tutorial, the end check and touch handling. Several branches return early and
	/// skip everything after them, touch input and the Escape check included.
	/// </summary>
	public virtual void Update()
	{
		// The overlay stage comes from a singleton on each call rather than being cached.
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		
		// Removing the ollie button and adding longpush and then ollie again puts longpush above
		// every other clip but still under the ollie button.
		if(flgPutLongPush == true){ //long pushを動的に最前面へ
			stage.removeChild(btn_ollie);
			stage.addChild(longpush);
			stage.addChild(btn_ollie);
			flgPutLongPush = false;
		}
		
		if(flgHideLongPush == true){
			stage.removeChild(longpush);
			flgHideLongPush = false;
		}


		// Two-state transition keyed on x: it shows the panel once when loading starts and hides
		// it once when loading stops. At any other time neither condition holds.
		if(flgOnLoadBundle == true && load_bundle.x == 10000){
			stage.addChild(load_bundle);
			load_bundle.x = x_pause;
			load_bundle.gotoAndPlay(1);
		}else if(flgOnLoadBundle == false && load_bundle.x == x_pause){
			// The speaker and the sea are looked up again after loading, as they are only expected
			// to exist from this point on.
			setSpeaker();

			load_bundle.gotoAndStop(1);
			load_bundle.x = 10000;
			stage.removeChild(load_bundle);
			

			if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				seaTr = GameObject.Find("sea").transform;
			}
		}


		// While loading, only the bar frame is updated; the else branch holds the rest of the
		// frame logic, so touch input is ignored during loading.
		if(flgOnLoadBundle == true){
			loadingbar.gotoAndStop(progress);
		}else{
			if(ShopScreen.desidePark == ShopScreen.DESIDE_SEA || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				// Skipped while paused. The sine terms are added to the current position every
				// frame, so the sea drifts as a running sum of the sine: at most 0.01 per frame in
				// z and 0.002 per frame in y, with the y term at four times the frequency.
				if(Time.timeScale == 1){
					float sea_z_move = seaTr.position.z + Mathf.Sin(Time.time) * 0.01f;
					Vector3 newpos = seaTr.position;
					newpos.z = sea_z_move;
					seaTr.position = newpos;
					
					float sea_y_move = seaTr.position.y + Mathf.Sin(Time.time * 4) * 0.002f;
					Vector3 newpos2 = seaTr.position;
					newpos2.y = sea_y_move;
					seaTr.position = newpos2;
				}
			}
			
			// With no-ad set, the scene ends at once. Otherwise, when adbg passes frame 32 it is
			// held at 31 and the cube x is set to 1; once other code sets that x to -1, it is
			// reset to 0 and the scene ends.
			if(flgWaitFadeToAd == true){
				if(GameData.flgNoAd == true){
					toEnd();
				}else{
					if(adbg.currentFrame > 32){
						adbg.gotoAndStop(31);
						cubeAdFlg.position = 
						new Vector3( 
						             1 ,
						            
						            cubeAdFlg.position.y,          
						            
						            cubeAdFlg.position.z
						            );
					}
					
					if(cubeAdFlg.position.x == -1){
						cubeAdFlg.position = 
						new Vector3( 
						            0 ,
						            
						            cubeAdFlg.position.y,
						            
						            cubeAdFlg.position.z
						            );
						toEnd();
					}
				}
				
				// gotoAndStop(31) holds the clip there, so this counts every frame spent waiting.
				if(adbg.currentFrame == 31){
					cntAdShowing++;
				}
				
				// An equality test, so the end-ad button is added on one frame only.
				if(cntAdShowing == 100){
					stage.addChild(btn_adend);
				}
			}
			
			
			// Up to countdown frame 90 the whole rest of Update is skipped, so no touch reaches
			// the skater. After frame 120 the countdown is removed from the stage again on every
			// frame.
			if(mode=="timeattack")
			{
				if(countdown.currentFrame <= 90)
				{
					return;
				}
				else if(countdown.currentFrame > 120)
				{
					stage.removeChild(countdown);
				}
			}
			else if(mode == "across")
			{
				// Example: a skater at x 1300.7 gives distance 1234, digits 1, 2, 3, 4 and
				// setRecord(0,1,2,3,4). At 10000 or more, the thousands digit becomes 10 or above.
				distance = Mathf.Floor(skaterval.Trans.position.x - 66);
				if(distance < 0) distance = 0; 
				
				distanceDigit1000 = (int)Mathf.Floor(distance/1000);
				distanceDigit100 = (int)Mathf.Floor((distance%1000)/100);
				distanceDigit10 = (int)Mathf.Floor((distance%1000%100)/10);
				distanceDigit1 = (int)Mathf.Floor((distance%1000%100%10));
				setRecord(0,distanceDigit1000,distanceDigit100,distanceDigit10,distanceDigit1);
			}
			else if(mode == "downhill")
			{
				// The spin record is refreshed only while the skater is in the ollie position or
				// airborne.
				if(skaterval.flgPos == skaterval.POS_OLLIE || skaterval.flgAir){
					setSpinRecord();
				}
				
				// Any frame past 20 is snapped back to 3, so the replay started in setRecordTotal
				// ends on frame 3.
				if(record.currentFrame > 20){
					record.gotoAndStop(3);
				}
			}
			
			//combinationの初期化
			if(combination.currentFrame > 65){
				combination.gotoAndStop(1);
			}
			// Text frames 5 and 6 are the smooth-combo texts from setCombination; they are cleared
			// as soon as the skater's position returns to POS_NO.
			if(comboText.currentFrame == 5 || comboText.currentFrame == 6){
				if(skaterval.flgPos == skaterval.POS_NO){
					comboText.gotoAndStop(1);
					combination.gotoAndStop(1);
				}
			}
			
			//cubeの初期化
			if(addcoin.currentFrame > 60){
				addcoin.gotoAndStop(1);
				setCoinNum();
			}
			
			//リザルト画面でのポーズ操作(アニメーション)
			if(flgPauseAnm != string.Empty && result.currentFrame < 113){
				if((flgPauseAnm != "fish" && flgPauseAnm != "tail" && flgPauseAnm != "flip" && flgPauseCnt >= 40)
				   || (flgPauseAnm == "fish" && flgPauseCnt >= 60)
				   || (flgPauseAnm == "tail" && flgPauseCnt >= 60)
				   || (flgPauseAnm == "flip" && flgPauseCnt >= 50)){
					// With timeScale 0 the scaled deltaTime is 0, so the count stops rising;
					// onResult sets the scale back to 1 at result frame 103.
					Time.timeScale = 0;
					flgSeMute = true;
					skaterval.oto.stopSound();
				}else{
					flgPauseCnt = flgPauseCnt + (Time.deltaTime * 60);
				}
			}
			
			// The tutorial page appears only once the background animation passes frame 14; the
			// background is then held at 15, which is the frame that onTutorialUp requires.
			if(tutor_bg.currentFrame > 14 && tutorial.currentFrame == 1){
				tutor_bg.gotoAndStop(15);
				tutorial.gotoAndStop(tut_frm);
				okcnt = 0;
			}
			// Frame 9 closes itself: once okcnt passes 50 (on the 51st frame) the window is
			// removed.
			if(tutorial.currentFrame == 9){
				okcnt++;
				if(okcnt > 50){
					okcnt = 0;
					removeTutorWindow();
				}
			}
			
			// result.x leaves 10000 inside finish, so finish runs only once even while timerval.s
			// stays negative. setRecordTotal sets timerval.s to -1 to trigger this.
			if(!(timerval.s >= 0) && result.x == 10000){
				finish();
			}

			// No touch, trigger or Escape processing happens while the pause panel or an effect
			// panel is centred.
			if(pause.x == x_pause || waterout.x == x_pause || fallout.x == x_pause){
				
			}else{
				// With no fingers down, both button claims are dropped. The triggers are cleared
				// only on device and outside a result pose, so a pose's forced trigger survives.
				if(Input.touchCount == 0){
					firstTouchType = string.Empty;
					secondTouchType = string.Empty;
					
					if(flgDevice == true && flgPauseAnm == string.Empty){
						skaterval.flgTrg = skaterval.TRIGGER_NO;
						skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
					}
				}else if(Input.touchCount == 1 || Input.touchCount == 2){
					// During the tumble animation, or while a tutorial page other than frame 9 is
					// open, touches release everything and return.
					if(skaterval.SkaterModel.GetComponent<Animation>()["tumble"].enabled == true
					   || (tutorial.x == x_tutorial && tutorial.currentFrame != 9)){
						skaterval.flgTrg = skaterval.TRIGGER_NO;
						skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
						firstTouchType = string.Empty;
						secondTouchType = string.Empty;
						return;
					}
					
					firstFingerX = 0;
					firstFingerY = 0;
					secondFingerX = 0;
					secondFingerY = 0;
					
					bool firstBegan = false;
					bool secondBegan = false;
					bool firstPushMoved = false;
					bool firstOllieMoved = false;
					bool secondPushMoved = false;
					bool secondOllieMoved = false;
					bool firstEnded = false;
					bool secondEnded = false;
					
					// A lone touch is assigned by fingerId, so it keeps its first or second role.
					// A touch whose fingerId is neither 0 nor 1 sets none of the flags below.
					if(Input.touchCount == 1){
						if(Input.touches[0].fingerId == 0){
							firstFingerX = Input.GetTouch(0).position.x;
							firstFingerY = Screen.height - Input.GetTouch(0).position.y;
							firstBegan = (Input.GetTouch(0).phase == TouchPhase.Began);
							firstPushMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && firstTouchType == "push");
							firstOllieMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && firstTouchType == "ollie");
							firstEnded = (Input.GetTouch(0).phase == TouchPhase.Ended);
							
							// The other finger is gone without its Ended phase being seen, so its
							// button is released here. The check is skipped on the frame the
							// remaining finger began.
							if(firstBegan == false &&  secondTouchType != string.Empty){
								if(secondTouchType == "push"){
									skaterval.flgTrg = skaterval.TRIGGER_NO;
								}else if(secondTouchType == "ollie"){
									skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
								}
								secondTouchType = string.Empty;
							}
							
						}else if(Input.touches[0].fingerId == 1){
							secondFingerX = Input.GetTouch(0).position.x;
							secondFingerY = Screen.height - Input.GetTouch(0).position.y;
							secondBegan = (Input.GetTouch(0).phase == TouchPhase.Began);
							secondPushMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && secondTouchType == "push");
							secondOllieMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && secondTouchType == "ollie");
							secondEnded = (Input.GetTouch(0).phase == TouchPhase.Ended);
							
							if(secondBegan == false &&  firstTouchType != string.Empty){
								if(firstTouchType == "push"){
									skaterval.flgTrg = skaterval.TRIGGER_NO;
								}else if(firstTouchType == "ollie"){
									skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
								}
								firstTouchType = string.Empty;
							}
						}
					}else if(Input.touchCount == 2){
						// With two touches, touches[0].fingerId decides which index is the first
						// finger; if it is neither 0 nor 1, no position is read this frame.
						if(Input.touches[0].fingerId == 0){
							firstFingerX = Input.GetTouch(0).position.x;
							firstFingerY = Screen.height - Input.GetTouch(0).position.y;
							firstBegan = (Input.GetTouch(0).phase == TouchPhase.Began);
							firstPushMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && firstTouchType == "push");
							firstOllieMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && firstTouchType == "ollie");
							firstEnded = (Input.GetTouch(0).phase == TouchPhase.Ended);
							
							secondFingerX = Input.GetTouch(1).position.x;
							secondFingerY = Screen.height - Input.GetTouch(1).position.y;
							secondBegan = (Input.GetTouch(1).phase == TouchPhase.Began);
							secondPushMoved = (Input.GetTouch(1).phase == TouchPhase.Moved && secondTouchType == "push");
							secondOllieMoved = (Input.GetTouch(1).phase == TouchPhase.Moved && secondTouchType == "ollie");
							secondEnded = (Input.GetTouch(1).phase == TouchPhase.Ended);
						}
						else if(Input.touches[0].fingerId == 1){
							firstFingerX = Input.GetTouch(1).position.x;
							firstFingerY = Screen.height - Input.GetTouch(1).position.y;
							firstBegan = (Input.GetTouch(1).phase == TouchPhase.Began);
							firstPushMoved = (Input.GetTouch(1).phase == TouchPhase.Moved && firstTouchType == "push");
							firstOllieMoved = (Input.GetTouch(1).phase == TouchPhase.Moved && firstTouchType == "ollie");
							firstEnded = (Input.GetTouch(1).phase == TouchPhase.Ended);
							
							secondFingerX = Input.GetTouch(0).position.x;
							secondFingerY = Screen.height - Input.GetTouch(0).position.y;
							secondBegan = (Input.GetTouch(0).phase == TouchPhase.Began);
							secondPushMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && secondTouchType == "push");
							secondOllieMoved = (Input.GetTouch(0).phase == TouchPhase.Moved && secondTouchType == "ollie");
							secondEnded = (Input.GetTouch(0).phase == TouchPhase.Ended);
						}
					}
					
					// Only one branch of this chain runs per frame: a new touch wins over a move,
					// and a move over an end, so an end arriving on the same frame as another
					// finger's Began is not seen here.
					if(firstBegan == true || secondBegan == true){
						float fingerX = firstFingerX;
						float fingerY = firstFingerY;
						if(secondBegan == true){
							fingerX = secondFingerX;
							fingerY = secondFingerY;
						}
						
						// A finger that lands on a button the other finger already holds returns
						// at once, which also skips the Escape check for this frame.
						if(isButtonRange(btn_push, fingerX, fingerY, 1)){
							if(firstBegan == true){
								if(secondTouchType == "push"){
									return;
								}else{
									firstTouchType = "push";
								}
							}else{
								if(firstTouchType == "push"){
									return;
								}else{
									secondTouchType = "push";
								}
							}
							switchTrg(fingerX, fingerY);
						}else if(isButtonRange(btn_ollie, fingerX, fingerY, 1)){
							if(firstBegan == true){
								if(secondTouchType == "ollie"){
									return;
								}else{
									firstTouchType = "ollie";
								}
							}else{
								if(firstTouchType == "ollie"){
									return;
								}else{
									secondTouchType = "ollie";
								}
							}
							// A touch on the ollie button cancels a forward or back push from the
							// push button.
							if(skaterval.flgTrg == skaterval.TRIGGER_PUSH || skaterval.flgTrg == skaterval.TRIGGER_BACK){
								skaterval.flgTrg = skaterval.TRIGGER_NO;
							}
							// The ollie grid works in coordinates relative to the button's
							// top-left corner.
							fingerX = fingerX - btn_ollie.x;
							fingerY = fingerY - btn_ollie.y;
							switchTrgOllie(fingerX,fingerY);
						}
					}else if(firstPushMoved == true){
						// Sliding onto the push button counts as a press: the trigger is cleared
						// so that switchTrg decides again from the new angle.
						if(isButtonRange(btn_push, firstFingerX, firstFingerY, 1)){
							skaterval.flgTrg = skaterval.TRIGGER_NO;
							switchTrg(firstFingerX,firstFingerY); //上から引っ張ってきて、タッチを検知しなかった場合の対応
						}
					}else if(secondPushMoved == true){
						if(isButtonRange(btn_push, secondFingerX, secondFingerY, 1)){
							skaterval.flgTrg = skaterval.TRIGGER_NO;
							switchTrg(secondFingerX,secondFingerY); //上から引っ張ってきて、タッチを検知しなかった場合の対応
						}
					}else if(firstOllieMoved == true){
						// A finger moving on the ollie button changes the direction only while the
						// skater is in the ollie position.
						if(skaterval.flgPos == skaterval.POS_OLLIE){
							if(isButtonRange(btn_ollie, firstFingerX, firstFingerY, 1)){
								skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
								switchTrgOllie(firstFingerX - btn_ollie.x, firstFingerY - btn_ollie.y);
							}
						}
					}else if(secondOllieMoved == true){
						if(skaterval.flgPos == skaterval.POS_OLLIE){
							if(isButtonRange(btn_ollie, secondFingerX, secondFingerY, 1)){
								skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
								switchTrgOllie(secondFingerX - btn_ollie.x, secondFingerY - btn_ollie.y);
							}
						}
					}else if(firstEnded == true){
						// On release, ollieForceCnt is set to 22 only if it is already above 0,
						// the same rule the mouse handlers use.
						if(firstTouchType == "push"){
							skaterval.flgTrg = skaterval.TRIGGER_NO;
						}else if(firstTouchType == "ollie"){
							skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
							if(skaterval.ollieForceCnt > 0){
								skaterval.ollieForceCnt = 22;
							}
						}
						firstTouchType = string.Empty;
					}else if(secondEnded == true){
						if(secondTouchType == "push"){
							skaterval.flgTrg = skaterval.TRIGGER_NO;
						}else if(secondTouchType == "ollie"){
							skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
							if(skaterval.ollieForceCnt > 0){
								skaterval.ollieForceCnt = 22;
							}
						}
						secondTouchType = string.Empty;
					}
				}


				// Unity reports the Android back button as Escape. Holding the key re-adds the
				// pause panel every frame and, unlike onPause, leaves flgSeMute and the sound
				// unchanged.
				if(Input.GetKey(KeyCode.Escape))
				{
					pause.x = x_pause;
					stage.addChild(pause);
					Time.timeScale = 0;
				}
				
				
				// The count rises only once it is positive and returns to 0 after passing 30.
				if(escCount > 0) escCount++;
				if(escCount > 30) escCount = 0;
			}
		}
	}

	//--Touchイベントのためのメゾットを定義
	public virtual bool isButtonRange (MovieClip mc, float tX, float tY, float rt){
		// Strict comparisons, so a point exactly on an edge is outside. rt scales both edges, and
		// every caller here passes 1.
		if((tX > mc.x * rt && tX < (mc.x + mc.width) * rt) && (tY > mc.y * rt && tY < (mc.y + mc.height) * rt)){
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Editor-only path: the mouse position on the stage goes to the same angle logic that touches
	/// use.
	/// </summary>
	public virtual void onPush(MouseEvent e){
		switchTrg(e.stageX,e.stageY);
	}

	public virtual void onMove(MouseEvent e){
		skaterval.flgTrg = skaterval.TRIGGER_NO;
		switchTrg(e.stageX,e.stageY);
	}

	/// <summary>
	/// Classifies the press by its angle from the push button's centre and calls one skater
	/// trigger.
	/// </summary>
	public virtual void switchTrg (float posX, float posY){
		//--ボタン中心
		float ctx = posX - btn_push.x - btnPushWidth/2;
		// y is flipped so that positive means above the centre; tan is rise over absolute run, so
		// the left and right halves share the same bands.
		float cty = posY - btn_push.y - btnPushHeight/2;
		
		cty = cty * -1;
		
		float tan = cty/Mathf.Abs(ctx);
		
		// Bands: tan ≥ 2 is forward; 0.5 to 2 is a diagonal push; −1.2 to 0.5 is a sideways turn;
		// below −1.2 is back. With ctx 0 the float division gives ±Infinity (forward or back), and
		// at the exact centre it gives NaN, so no trigger fires.
		if(tan >= 2){
			skaterval.trgPush();
		}else if(tan < 2 && tan >= 0.5f){
			if(ctx < 0){
				skaterval.trgPushLeft(1/tan);
			}else{
				skaterval.trgPushRight(1/tan);
			}
		}else if(tan < 0.5f && tan >= -1.2f){
			// Entering the sideways band clears a diagonal push left over from an earlier touch on
			// the same finger.
			if(skaterval.flgTrg == skaterval.TRIGGER_PUSHRIGHT || skaterval.flgTrg == skaterval.TRIGGER_PUSHLEFT){
				skaterval.flgTrg = skaterval.TRIGGER_NO;
			}
			
			// Maps tan from 0.5 to −1.2 onto 1.0 to 2.7. Example: 40 px right and 20 px below
			// gives tan −0.5, and trgRight(2.0).
			float tan_left = tan * -1 + 1.5f;
			
			if(ctx < 0){
				skaterval.trgLeft(tan_left);
			}else{
				skaterval.trgRight(tan_left);
			}
		}else if(tan < -1.2f){
			// Pressing well below the centre of the push button triggers the backward move.
			skaterval.trgBack();
		}
	}

	/// <summary>
	/// Releasing or leaving the push button with the mouse clears the push trigger.
	/// </summary>
	public virtual void onPushUp(MouseEvent e){
		skaterval.flgTrg = skaterval.TRIGGER_NO;
	}

	public virtual void onPushLeave(MouseEvent e){
		skaterval.flgTrg = skaterval.TRIGGER_NO;
	}

	/// <summary>
	/// Maps a point relative to the ollie button onto a 3×3 grid sized by the push button's
	/// dimensions. The column and row bands overlap between 0.3 and 1/3, and the earlier branch
	/// wins. Cells that are not unlocked leave flgTrgOllie unchanged.
	/// </summary>
	public virtual void switchTrgOllie (float tchx, float tchy){
		// Example: with btnPushWidth 150 the left column is x < 50; x = 48 is left, although it is
		// also inside the centre band that starts at 45.
		if(tchx < btnPushWidth/3)
		{ //Left
			// Corner and side front/back cells need gotBonus[7]. Without it, y = 0.31·height still
			// falls in the middle row and gives a plain left ollie.
			if(tchy < btnPushHeight/3 && GameData.gotBonus[7] == 1){ //UpperLeft
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEFRONTLEFT;
			}else if(tchy >= btnPushHeight*3/10 && tchy <= btnPushHeight*7/10){ //MidLeft
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIELEFT;
			}else if(tchy > btnPushHeight*7/10 && GameData.gotBonus[7] == 1){ //UnderLeft
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEBACKLEFT;
			}
		}
		else if(tchx >= btnPushWidth*3/10 && tchx <= btnPushWidth*7/10)
		{ //Center
			// The centre's top and bottom cells need either gotBonus[0] or [7], a looser rule than
			// the corners.
			if(tchy < btnPushHeight/3 && (GameData.gotBonus[0] == 1 || GameData.gotBonus[7] == 1)){ //UpperCenter
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEFRONT;
			}
			else if(tchy >= btnPushHeight*3/10 && tchy <= btnPushHeight*7/10){ //MidCenter
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIE;
			}
			else if(tchy > btnPushHeight*7/10){ //UnderCenter
				if(GameData.gotBonus[0] == 1 || GameData.gotBonus[7] == 1){ //フィンガーボードでのオーリーorダウンヒルで
					skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEBACK;
				}
			}
		}
		else if(tchx > btnPushWidth*7/10)
		{ //Right
			// The right column repeats the left column's rules, with the right-side triggers.
			if(tchy < btnPushHeight/3 && GameData.gotBonus[7] == 1){ //UpperRight
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEFRONTRIGHT;
			}
			else if(tchy >= btnPushHeight*3/10 && tchy <= btnPushHeight*7/10){ //MidRight
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIERIGHT;
			}else if(tchy > btnPushHeight*7/10 && GameData.gotBonus[7] == 1){ //UnderRight
				skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEBACKRIGHT;
			}
		}
	}

	/// <summary>
	/// Editor path: pressing the ollie button calls trgOllie directly, without the grid.
	/// </summary>
	public virtual void onOllie(MouseEvent e){
		skaterval.trgOllie();
	}

	/// <summary>
	/// Releases with the mouse call trgOllie again only if an ollie trigger is set, and shorten the
	/// force count as the touch path does.
	/// </summary>
	public virtual void onOllieUp(MouseEvent e){
		if(skaterval.flgTrgOllie != skaterval.TRIGGER_NO){
			skaterval.trgOllie();
			if(skaterval.ollieForceCnt > 0){
				skaterval.ollieForceCnt = 22;
			}
		}
	}

	/// <summary>
	/// Leaving the button releases only a plain centre ollie; directional ollies are not released
	/// here.
	/// </summary>
	public virtual void onOllieLeave(MouseEvent e){
		if(skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIE){
			skaterval.trgOllie();
			if(skaterval.ollieForceCnt > 0){
				skaterval.ollieForceCnt = 22;
			}
		}
	}

	//広告クリック
	public virtual void onAdend(MouseEvent e){
		// The end-ad button skips the rest of the ad wait and leaves the scene.
		toEnd();
	}

	/// <summary>
	/// Pause stops game time; the pause panel's own buttons then resume it.
	/// </summary>
	public virtual void onPause(MouseEvent e){ //push
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.addChild(pause);
		
		pause.x = x_pause;
		Time.timeScale = 0;
		flgSeMute = true;
		skaterval.oto.stopSound();
	}

	/// <summary>
	/// Resume: parks and unstages the pause panel and sets the scale back to 1 so Update stops
	/// skipping input.
	/// </summary>
	public virtual void onRestart(MouseEvent e){ //up
		pause.x = 10000;
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(pause);
		
		flgSeMute = false;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Quit from pause: time is resumed, the skater's triggers, animation and velocities are
	/// cleared, score attack cashes in its coins, and the ad sequence starts.
	/// </summary>
	public virtual void onInterrupt(MouseEvent e){ //up
		pause.x = 10000;
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(pause);
		
		// Time must run again, or the ad background animation and the waiting in Update would not
		// advance.
		Time.timeScale = 1;
		
		skaterval.flgTrgOllie = skaterval.TRIGGER_NO;
		skaterval.flgTrg = skaterval.TRIGGER_NO;
		skaterval.SkaterModel.GetComponent<Animation>().Stop();
		skaterval.Skater.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		skaterval.Skater.GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		if(mode == "scoreattack"){
			scoreval.getCoinByInterrupt();
		}
		
		adStart();
	}

	/// <summary>
	/// Stops the speaker, swaps the result panel for the ad background playing from frame 1, and
	/// hands control to the ad-wait branch in Update.
	/// </summary>
	public virtual void adStart(){
		//--広告開始後
		Debug.Log("adStart()");

		speakerAudioSource.Stop();
		
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(result); //リザルト画面を削除
		stage.addChild(adbg);
		adbg.x = x_pause;
		adbg.gotoAndPlay(1);
		flgWaitFadeToAd = true;
	}

	/// <summary>
	/// Clears the wait flag, unloads every SWF this class loaded and loads the area-selection
	/// scene. Time.timeScale is not touched here; the next scene's Awake resets it.
	/// </summary>
	public virtual void toEnd(){
		flgWaitFadeToAd = false;
		unloadSkateTexture();
		Resources.UnloadUnusedAssets();

		SceneManager.LoadScene("SelectArea");
	}

	/// <summary>
	/// Switches the pause panel to its settings page (frame 3 in Japanese, 2 otherwise) and
	/// highlights the current size and type with frame 2.
	/// </summary>
	public virtual void onButtonSetting(MouseEvent e){ //push
		if(GameData.language == "jp"){
			pause.gotoAndStop(3);
		}else{
			pause.gotoAndStop(2);
		}
		bt_s.gotoAndStop(1);
		bt_m.gotoAndStop(1);
		bt_l.gotoAndStop(1);
		bt_def.gotoAndStop(1);
		bt_pro.gotoAndStop(1);

		if(flgSize == SIZE_S){
			bt_s.gotoAndStop(2);
		}else if(flgSize == SIZE_M){
			bt_m.gotoAndStop(2);
		}else if(flgSize == SIZE_L){
			bt_l.gotoAndStop(2);
		}

		if(flgButtonType == TYPE_DEF){
			bt_def.gotoAndStop(2);
		}else{
			bt_pro.gotoAndStop(2);
		}
	}

	/// <summary>
	/// The size and type buttons ignore input while the pause panel is on frame 1, the page
	/// onBtnSizeOK returns to. Changes take effect on screen at once through setRatio.
	/// </summary>
	public virtual void onBtnSizeS(MouseEvent e){ //up
		if(pause.currentFrame == 1) return;
		cratio = pratio * 0.7f;
		flgSize = SIZE_S;
		bt_s.gotoAndStop(2);
		bt_m.gotoAndStop(1);
		bt_l.gotoAndStop(1);
		setRatio();
	}

	public virtual void onBtnSizeM(MouseEvent e){ //up
		if(pause.currentFrame == 1) return;
		cratio = pratio * 0.85f;
		flgSize = SIZE_M;
		bt_s.gotoAndStop(1);
		bt_m.gotoAndStop(2);
		bt_l.gotoAndStop(1);
		setRatio();
	}

	public virtual void onBtnSizeL(MouseEvent e){
		if(pause.currentFrame == 1) return;
		cratio = pratio;
		flgSize = SIZE_L;
		bt_s.gotoAndStop(1);
		bt_m.gotoAndStop(1);
		bt_l.gotoAndStop(2);
		setRatio();
	}

	public virtual void onBtnTypeDef(MouseEvent e){
		if(pause.currentFrame == 1) return;
		flgButtonType = TYPE_DEF;
		bt_def.gotoAndStop(2);
		bt_pro.gotoAndStop(1);
		btn_push.gotoAndStop(3);
	}

	public virtual void onBtnTypePro(MouseEvent e){
		if(pause.currentFrame == 1) return;
		flgButtonType = TYPE_PRO;
		bt_def.gotoAndStop(1);
		bt_pro.gotoAndStop(2);
		btn_push.gotoAndStop(1);
	}

	/// <summary>
	/// Saves the size and type to GameData, returns the panel to frame 1 and resumes the game.
	/// </summary>
	public virtual void onBtnSizeOK(MouseEvent e){
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;

		GameData.changeButtonSize(flgSize);
		GameData.changeButtonType(flgButtonType);
		pause.gotoAndStop(1);
		pause.x = 10000;
		stage.removeChild(pause);
		flgSeMute = false;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Recomputes the sizes and positions of the control buttons after a size change. The
	/// wide-screen offset here is btnPushWidth/8 × resoWideRatio, while Start uses btnPushWidth/5.
	/// </summary>
	public virtual void setRatio(){

		// Scale is reset to 1 before width and height are read, so the stored size is the unscaled
		// size times cratio.
		btn_push.scaleX = 
		btn_push.scaleY = 1;
		btnPushWidth = btn_push.width * cratio; //押す操作ボタン
		btnPushHeight = btn_push.height * cratio;

		btn_push.scaleX = 
		btn_push.scaleY = cratio;

		btn_ollie.scaleX = 
		btn_ollie.scaleY = cratio;

		longpush.scaleX = 
		longpush.scaleY = cratio;
		
		btn_pause.scaleX = 
		btn_pause.scaleY = cratio * 0.7f;
		
		btn_ollie.x = dispW - btn_ollie.width - btn_ollie.width * margin;
		btn_ollie.y = Screen.height - btn_ollie.height - btn_ollie.height * margin;
		
		btn_push.x = btnPushWidth * margin;
		btn_push.y = Screen.height - btnPushHeight - btn_push.x;
		
		btn_pause.x = dispW - btn_pause.width*3/4;

		if(ShopScreen.isResoWide){
			btn_ollie.x = btn_ollie.x - (btnPushWidth/8 * ShopScreen.resoWideRatio);
			btn_push.x = btn_push.x + (btnPushWidth/8 * ShopScreen.resoWideRatio);
		}

		longpush.x = btn_ollie.x;
		longpush.y = btn_ollie.y;


	}

	/// <summary>
	/// Three digits, most significant first. Example: 120 → (1, 2, 0) → frames 1, 2, 10.
	/// </summary>
	public virtual void setTime(int t100, int t10, int t1){
		if(mode != "scoreattack") //--TA or FRではnumTimeを参照しないのでreturn
		return;
		
		int[] numAry = new int[] {t100,t10,t1};
		int i;
		for(i=0; i<aryNumTime.Length; i++){
			if(numAry[i] == 0){
				numAry[i] = 10;
			}
			aryNumTime[i].gotoAndStop(numAry[i]);
			
		}
	}

	/// <summary>
	/// Zeros map to frame 10 in every position; (0,1,2,3,4) shows frames 10, 1, 2, 3, 4.
	/// </summary>
	public virtual void setRecord(int r10000, int r1000, int r100, int r10, int r1){
		int[] numAry = new int[] {r10000,r1000,r100,r10,r1};
		int i;
		for(i=0; i<aryNumRec.Length; i++){
			if(numAry[i] == 0){
				numAry[i] = 10;
			}
			aryNumRec[i].gotoAndStop(numAry[i]);
			
		}
	}

	/// <summary>
	/// Scales scoreval.turn by the ollie direction (front or back ÷ 1.5, diagonals × 0.8) and shows
	/// it on the record digits. Example: 720 with a front ollie → 480 → digits 0,0,4,8,0.
	/// </summary>
	public virtual void setSpinRecord(){
		spinScore = scoreval.turn;

		if(skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEBACK || skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEFRONT){
			spinScore = scoreval.turn / 1.5f;
		}
		if(skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEBACKRIGHT || 
		   skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEBACKLEFT  || 
		   skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEFRONTRIGHT || 
		   skaterval.flgTrgOllie == skaterval.TRIGGER_OLLIEFRONTLEFT){
			spinScore = scoreval.turn * 0.8f;
		}

		// The digits are written into the distance fields, overwriting any across-mode values.
		distanceDigit10000 = (int)Mathf.Floor(spinScore/10000);
		distanceDigit1000 = (int)Mathf.Floor((spinScore%10000)/1000);
		distanceDigit100 = (int)Mathf.Floor((spinScore%10000%1000)/100);
		distanceDigit10 = (int)Mathf.Floor((spinScore%10000%1000%100)/10);
		distanceDigit1 = (int)Mathf.Floor((spinScore%10000%1000%100%10));
		setRecord(distanceDigit10000,distanceDigit1000,distanceDigit100,distanceDigit10,distanceDigit1);
	}

	/// <summary>
	/// Called with -1 to consume a trigger without counting; any other value adds the last
	/// spinScore to the total and shows it.
	/// </summary>
	public virtual void setRecordTotal(int isRand){
		//--判定起動
		if(totalRecordTrigger1 == false && totalRecordTrigger2 == false && totalRecordTrigger3 == false)
		{
			// With no trigger set, nothing is added and nothing is consumed.
			return;
		}
		
		if(isRand != -1)
		{
			// Adds the last value computed by setSpinRecord, so the total depends on Update having
			// run setSpinRecord for that jump.
			spinSum = spinSum + spinScore;
			
			spinSumDigit10000 = (int)Mathf.Floor(spinSum/10000);
			spinSumDigit1000 = (int)Mathf.Floor((spinSum%10000)/1000);
			spinSumDigit100 = (int)Mathf.Floor((spinSum%10000%1000)/100);
			spinSumDigit10 = (int)Mathf.Floor((spinSum%10000%1000%100)/10);
			spinSumDigit1 = (int)Mathf.Floor((spinSum%10000%1000%100%10));
			
			int[] numAry = new int[] {spinSumDigit10000,spinSumDigit1000,spinSumDigit100,spinSumDigit10,spinSumDigit1};
			int i;
			for(i=0; i<aryNumRecTotal.Length; i++){
				if(numAry[i] == 0){
					numAry[i] = 10;
				}
				
				aryNumRecTotal[i].gotoAndStop(numAry[i]);
				
			}
			// Replays the record clip from frame 3; Update snaps it back to 3 after frame 20.
			record.gotoAndPlay(3);
		}
		
		//--判定フラグの終了
		if(totalRecordTrigger1 == true)
		{
			// Only the first true trigger is cleared per call, in order 1, 2, 3.
			totalRecordTrigger1 = false;
		}
		else if(totalRecordTrigger2 == true)
		{
			totalRecordTrigger2 = false;
		}
		else if(totalRecordTrigger3 == true)
		{
			totalRecordTrigger3 = false;
			// Setting timerval.s to -1 makes the end check in Update call finish on the next
			// frame.
			timerval.s = -1;
		}
	}

	/// <summary>
	/// Stores the digits and starts the +coin animation; the digits are drawn only when Update sees
	/// that animation pass frame 60.
	/// </summary>
	public virtual void setCube(int c100, int c10, int c1){
		// Boxed into the untyped array, so setCoinNum converts each element back with
		// Convert.ToInt32.
		coinAry = (System.Array)new int[] {c100,c10,c1};
		addcoinnum.gotoAndStop(1); //アニメーション用のフレームなので先にリセット
		addcoin.gotoAndPlay(1);
	}

	/// <summary>
	/// Zeros are replaced in coinAry itself, so a second call without a new setCube shows the same
	/// frames. Example: 0,5,0 → 11,5,10.
	/// </summary>
	public virtual void setCoinNum(){
		int i;
		for(i=0; i<aryNumCube.Length; i++){
			// coinAry holds boxed values, so they are converted before being compared with 0 and shown.
			if(System.Convert.ToInt32(coinAry[i]) == 0){
				if(i==0){
					coinAry[i] = 11;
				}else{
					coinAry[i] = 10;
				}
			}
			
			aryNumCube[i].gotoAndStop(System.Convert.ToInt32(coinAry[i]));
		}
	}

	/// <summary>
	/// True only while the ollie button is on frame 1 (neither bonus flag set) in the tutorial,
	/// sunny or downhill parks.
	/// </summary>
	public virtual bool isLongPush(){
		if(btn_ollie.currentFrame == 1 && (ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR || ShopScreen.desidePark == ShopScreen.DESIDE_SUNNY || ShopScreen.desidePark == ShopScreen.DESIDE_DOWNHILL)){
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Only records a request; Update moves longpush to the front on its next frame.
	/// </summary>
	public virtual void putLongPush(){ //押す操作ボタンをタッチした際には要求しない
		if(ShopScreen.desidePark == ShopScreen.DESIDE_TUTOR || ShopScreen.desidePark == ShopScreen.DESIDE_SUNNY || ShopScreen.desidePark == ShopScreen.DESIDE_DOWNHILL){
			flgPutLongPush = true;
		}
	}

	/// <summary>
	/// Only records a request; Update unstages longpush on its next frame.
	/// </summary>
	public virtual void hideLongPush(){
		flgHideLongPush = true;
	}

	/// <summary>
	/// Updates the score panel only in the modes that stage it; zeros map to frame 10.
	/// </summary>
	public virtual void setScore(int s10000, int s1000, int s100, int s10, int s1){
		if(mode == "scoreattack" || mode == "tutorial"){
			int[] numAry = new int[] {s10000,s1000,s100,s10,s1};
			int i;
			for(i=0; i<aryNumScore.Length; i++){
				if(numAry[i] == 0){
					numAry[i] = 10;
				}
				aryNumScore[i].gotoAndStop(numAry[i]);
			}
		}
	}

	/// <summary>
	/// Selects the result layout by mode and writes five digits. Across and downhill ignore the
	/// arguments and use the stored distance or spin-total digits.
	/// </summary>
	public virtual void setResultScore(int s10000, int s1000, int s100, int s10, int s1){
		if(mode == "timeattack"){
			scorecoin.gotoAndStop(4);
		}else if(mode == "across"){
			scorecoin.gotoAndStop(3);
		}else if(mode == "downhill"){
			scorecoin.gotoAndStop(2);
		}else{
			scorecoin.gotoAndStop(1);
		}
		
		int[] numAry = new int[] {s10000,s1000,s100,s10,s1};
		
		if(mode == "across"){
			numAry = new int[] {distanceDigit10000,distanceDigit1000,distanceDigit100,distanceDigit10,distanceDigit1};
		}else if(mode == "downhill"){
			numAry = new int[] {spinSumDigit10000,spinSumDigit1000,spinSumDigit100,spinSumDigit10,spinSumDigit1};
		}
		
		int i;
		for(i=0; i<aryResNumScore.Length; i++){
			if(numAry[i] == 0){
				numAry[i] = 10;
			}
			// Time attack sends its last two digits to separate clips, so aryResNumScore[3] and
			// [4] keep their starting frames.
			if(mode == "timeattack" && i==3){
				res_num_score10t.gotoAndStop(numAry[i]);
			}else if(mode == "timeattack" && i==4){
				res_num_score1t.gotoAndStop(numAry[i]);
			}else{
				aryResNumScore[i].gotoAndStop(numAry[i]);
			}

		}
	}

	/// <summary>
	/// Shifts out a zero hundreds digit: 0,4,2 shows 4,2 then frame 11 in the last place. With
	/// 0,0,7 the shift gives 0,7,11, and the leading 0 then maps to 10.
	/// </summary>
	public virtual void setResultCoin(int c100, int c10, int c1, string type){
		int b100 = c100;
		int b10 = c10;
		int b1 = c1;
		
		if(c100 == 0){
			b100 = c10;
			b10 = c1;
			b1 = 11;
		}
		if(b100 == 0){
			b100 = 10;
		}
		if(b10 == 0){
			b10 = 10;
		}
		if(b1 == 0){
			b1 = 10;
		}

		// The "allcoin" result uses its own digit set and shows frame 3 only when all three inputs
		// are zero; other types show the normal coins and pick res_ptc from "eventafter".
		if(type == "allcoin"){
			if(c100 == 0 && c10 == 0 && c1 == 0){
				allcoin.gotoAndStop(3);
			}else{
				allcoin.gotoAndStop(2);
			}

			aryResNumBCoin[0].gotoAndStop(b100);
			aryResNumBCoin[1].gotoAndStop(b10);
			aryResNumBCoin[2].gotoAndStop(b1);
		}else{
			if(type == "eventafter"){
				res_ptc.gotoAndStop(2);
			}else{
				res_ptc.gotoAndStop(1);
			}

			aryResNumCoin[0].gotoAndStop(b100);
			aryResNumCoin[1].gotoAndStop(b10);
			aryResNumCoin[2].gotoAndStop(b1);
		}
	}

	/// <summary>
	/// Looks up the class rank for the score with the ShopScreen function for the mode, shows it as
	/// a frame and returns it.
	/// </summary>
	public virtual int setResultClass(int scorenum){
		int classnum = 1;
		if(mode == "timeattack"){
			classnum = ShopScreen.isClassTime(scorenum);
		}else if(mode == "across"){
			classnum = ShopScreen.isClassAcross(scorenum);
		}else if(mode == "downhill"){
			classnum = ShopScreen.isClassDown(scorenum);
		}else{
			classnum = ShopScreen.isClass(scorenum);
		}
		
		res_class.gotoAndStop(classnum);
		return classnum;
	}

	/// <summary>
	/// Shows the combo count and text, and restarts the combo animation.
	/// </summary>
	public virtual void setCombination(int num){
		// The record modes never stage the combo clip.
		if(mode == "timeattack" || mode == "across" || mode == "downhill") return;
		
		// A count below 1, or a count reported during the tumble animation, is ignored.
		if(num < 1 || skaterval.SkaterModel.GetComponent<Animation>()["tumble"].enabled == true){
			return;
		}
		// A single move shows a combo only with the more-rail or smooth flag, and it uses frame 11
		// (see the next check); counts from 2 to 10 use their own frame, and anything above 10 is
		// capped at frame 10.
		if(num == 1 && scoreval.flgMoreRail == false && scoreval.flgSmooth == false){
			return;
		}
		
		if(num == 1 && (scoreval.flgMoreRail == true || scoreval.flgSmooth == true)){
			comboNum.gotoAndStop(11);
		}else if(num > 1 && num <= 10){
			comboNum.gotoAndStop(num);
		}else if(num > 10){
			comboNum.gotoAndStop(10);
		}

		// More-rail takes priority and is consumed here. While the text sits on frame 3, only
		// more-rail can change it.
		if(scoreval.flgMoreRail == true){
			comboText.gotoAndStop(2);
			scoreval.flgMoreRail = false;
		}else if(scoreval.flgSmooth == true && num == 1 &&  comboText.currentFrame != 3){
			comboText.gotoAndStop(6);
		}else if(scoreval.flgSmooth == true && num > 1 &&  comboText.currentFrame != 3){
			comboText.gotoAndStop(5);
		}else if(comboText.currentFrame != 3){
			comboText.gotoAndStop(1);
		}

		// Restarting from frame 1 also restarts the 65-frame reset in Update.
		combination.gotoAndPlay(1);
	}

	//--big:1の時、所定値以上のエア得点をabc基本演出+大を表示
	public virtual void setAdd(int a10000, int a1000, int a100, int a10, int a1, int big){
		if(mode == "timeattack" || mode == "across" || mode == "downhill"){
			return;
		}
		
		int[] numAry = new int[] {a10000,a1000,a100,a10,a1};
		
		// Example: 0,0,3,5,0 → small popup showing 11,11,3,5,10. The tens is set to 11 only when
		// the hundreds is also zero.
		if(numAry[0] == 0 && numAry[1] == 0){
			numAry[0] = 11;
			numAry[1] = 11;
			
			if(numAry[2] == 0){
				numAry[2] = 11;
				if(numAry[3] == 0)
				numAry[3] = 11;
			}
			int i2;
			for(i2=0; i2<5; i2++){
				if(numAry[i2] == 0){
					numAry[i2] = 10;
				}
				
				aryNumAdd[i2].gotoAndStop(numAry[i2]);
				
			}
			addscore.gotoAndPlay(1);
		}else{
			
			// Example: 0,1,2,0,0 → big popup showing 11,1,2,10,10.
			if(numAry[0] == 0){
				numAry[0] = 11;
			}
			int i;
			for(i=0; i<5; i++){
				if(numAry[i] == 0){ //--Addクリップはカウント0の際非表示にする
					numAry[i] = 10;
				}
				
				aryNumAddBig[i].gotoAndStop(numAry[i]);
				
			}
			addscorebig.gotoAndPlay(1);
			
		}
		
		// The big-air frame is set on both popups, so it is correct whichever one is playing.
		if(big == 1){
			bigair.gotoAndStop(2);
			bigairbig.gotoAndStop(2);
		}else{
			bigair.gotoAndStop(1);
			bigairbig.gotoAndStop(1);
		}
	}

	/// <summary>
	/// Rewinds both popups to frame 1; the record modes never stage them.
	/// </summary>
	public virtual void stopAdd(){
		if(mode == "timeattack" || mode == "across" || mode == "downhill"){
			return;
		}
		
		addscore.gotoAndStop(1);
		addscorebig.gotoAndStop(1);
	}

	/// <summary>
	/// The idle popup rests on frame 1, so the maximum is the frame of the one that is playing.
	/// </summary>
	public virtual int getMcFrameAdd(){
		return Mathf.Max(addscore.currentFrame, addscorebig.currentFrame);
	}

	/// <summary>
	/// Centres the window on frame 1, starts the background and stops the skater; Update shows page
	/// frm once the background passes frame 14.
	/// </summary>
	public virtual void putTutorWindow(int frm){ //push
		tutorial.x = x_tutorial;
		
		tutorial.gotoAndStop(1);
		tutor_bg.gotoAndPlay(1);
		skaterval.Skater.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		skaterval.Skater.GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		tut_frm = frm; //チュートリアルに出すwindowセット変数
	}

	/// <summary>
	/// Frame 9 is the page that Update closes by itself and that lets touches through.
	/// </summary>
	public virtual void putOK(){
		tutorial.x = x_tutorial;
		tutorial.gotoAndStop(9);
	}

	/// <summary>
	/// Parks the window and rewinds both clips, so the Update condition for the next page cannot
	/// fire again.
	/// </summary>
	public virtual void removeTutorWindow(){ //push
		tutorial.x = 10000;
		
		tutorial.gotoAndStop(1);
		tutor_bg.gotoAndStop(1);
	}

	/// <summary>
	/// Records the press so that onTutorialUp acts only on a full tap on the window.
	/// </summary>
	public virtual void onTutorialDown(MouseEvent e){
		flgTapTutor = true;
	}

	/// <summary>
	/// Works only after the background is held on frame 15. Page 2 advances to 3 and page 3 to 4; a
	/// tap on any other page closes the window.
	/// </summary>
	public virtual void onTutorialUp(MouseEvent e){
		if(flgTapTutor == true){
			flgTapTutor = false;
			if(tutor_bg.currentFrame == 15){
				if(tutorial.currentFrame == 2){
					tutorial.gotoAndStop(3);
				}else if(tutorial.currentFrame == 3){
					tutorial.gotoAndStop(4);
				}else{
					removeTutorWindow();
				}
			}
		}
	}

	/// <summary>
	/// Parks and unstages the HUD and starts the result animation. Moving result.x off 10000 is
	/// what stops Update from calling this again.
	/// </summary>
	public virtual void finish(){
		btn_push.x = 10000;
		btn_ollie.x = 10000;
		scorePanel.x = 10000;
		addscore.x = 10000;
		addscorebig.x = 10000;
		combination.x = 10000;
		time.x = 10000;
		record.x = 10000;
		btn_pause.x = 10000;
		
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(btn_push);
		stage.removeChild(btn_ollie);
		stage.removeChild(scorePanel);
		stage.removeChild(addscore);
		stage.removeChild(addscorebig);
		stage.removeChild(combination);
		stage.removeChild(time);
		stage.removeChild(record);
		stage.removeChild(btn_pause);
		
		// The result is added after the HUD is removed, so it ends up on top of what remains on
		// the stage.
		stage.addChild(result);
		result.x = x_result;
		result.gotoAndPlay(1);
	}

	/// <summary>
	/// Taps move the result animation on only at its hold frames: 78 shows the bonus and jumps to
	/// 88, and 103 resumes time and jumps to 113 with the item view.
	/// </summary>
	public virtual void onResult(MouseEvent e){
		// At frame 78 the bonus waits until the skater is grounded, except in the across park.
		if(result.currentFrame == 78){
			if( skaterval.flgAir == false || ShopScreen.desidePark == ShopScreen.DESIDE_ACROSS){
				setBonus();
				result.gotoAndPlay(88);
			}
		}else if(result.currentFrame == 103){
			// A pose freeze may have left time at 0; the rest of the result animation needs it
			// running.
			if(Time.timeScale == 0){
				Time.timeScale = 1;
			}
			result.gotoAndPlay(113);
			
			items_view.gotoAndPlay(1);
		}

		// In the garden and upper parks in freeride, every tap removes the item view from the
		// stage.
		if((ShopScreen.desidePark == ShopScreen.DESIDE_GARDEN || ShopScreen.desidePark == ShopScreen.DESIDE_UPPER) && mode == "freeride"){
			Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
			stage.removeChild(items_view);
		}

		// Across mode jumps to 88 at frame 78 even when the first branch did not run.
		if(result.currentFrame == 78 && mode == "across"){
			result.gotoAndPlay(88);
		}
	}

	/// <summary>
	/// Checks isBonus values 0 to 18 and 20 to 22 in order; any other value, such as -1 or 19,
	/// falls through to the isEventBonus checks. Each case is a staged pose (move the skater, set a
	/// pose name for the Update freeze, often ollie with extra upward force, turn the camera), a
	/// 500-coin award with sound, or an item shown through setItemResult.
	/// </summary>
	public virtual void setBonus(){
		if(isBonus == 0){
			res_bonus.gotoAndStop(1);
			// Pose cases place the skater at a fixed point and reset the model's x scale to 1
			// before the camera is turned.
			skaterval.Skater.transform.position = new Vector3(45.044f,13.2f,65.605f);
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,0,0);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		
			int ptx2 = 1;
			Vector3 newpt2 = skaterval.SkaterModel.transform.localScale;
			newpt2.x = ptx2;
			skaterval.SkaterModel.transform.localScale = newpt2;
			
			// The trigger is set before ollie() so that the jump uses this direction.
			skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEFRONT;
			flgPauseAnm = "flip";
			skaterval.ollie();

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 1){
			res_bonus.gotoAndStop(2);
			skaterval.Skater.transform.position = new Vector3(52.13214f,6.70024f,59.90308f);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		
			int ptx3 = 1;
			Vector3 newpt3 = skaterval.SkaterModel.transform.localScale;
			newpt3.x = ptx3;
			skaterval.SkaterModel.transform.localScale = newpt3;
			
			flgPauseAnm = "fish";
			skaterval.ollie();
			// Extra upward force after the ollie; the pose cases differ only in the amount.
			skaterval.Skater.GetComponent<Rigidbody>().AddForce(0, 200, 0);

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 2){
			res_bonus.gotoAndStop(3);
			// Coin cases only add coins and play the sound; they set no pose, so nothing is
			// frozen.
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 3){
			res_bonus.gotoAndStop(4);
			setItemResult(76);
		}else if(isBonus == 4){
			if(GameData.language == "jp"){
				res_bonus.gotoAndStop(5);
			}else{
				res_bonus.gotoAndStop(6);
			}
			skaterval.Skater.transform.position = new Vector3(67.88303f,2.672087f,49.536f);
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,90,0);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(-1,0,0);
		
			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			// Pose names other than fish, tail and flip use the 40-count freeze threshold in
			// Update.
			flgPauseAnm = "tailpress";

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 5){
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 6){
			res_bonus.gotoAndStop(7);
			setItemResult(52);
		}else if(isBonus == 7){
			res_bonus.gotoAndStop(8);
			skaterval.Skater.transform.position = new Vector3(68.057f,5.52f,64.68f);

			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			skaterval.flgTrgOllie = skaterval.TRIGGER_OLLIEFRONTLEFT;
			flgPauseAnm = "3dtrick";
			skaterval.ollie();
			skaterval.Skater.GetComponent<Rigidbody>().AddForce(0, 300, 0);

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 8){
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 9){
			res_bonus.gotoAndStop(9);
			setItemResult(104);
		}else if(isBonus == 10){
			// Cases 10 to 12 first end the waterout effect so that it does not cover the result.
			endWaterout();
			res_bonus.gotoAndStop(10);
			skaterval.Skater.transform.position = new Vector3(13f,5.8f,165f);
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,90,0);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		
			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			flgPauseAnm = "nose";
			skaterval.ollie();
			skaterval.Skater.GetComponent<Rigidbody>().AddForce(0, 500, 0);

			skatercameraval.setBonusOrientation();

			// Rotation is set again after the camera call, so the skater ends up at 135 degrees,
			// not 90.
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,135,0);
		}else if(isBonus == 11){
			endWaterout();
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 12){
			endWaterout();
			res_bonus.gotoAndStop(4);
			setItemResult(116);
		}else if(isBonus == 13){
			if(GameData.language == "jp"){
				res_bonus.gotoAndStop(13);
			}else{
				res_bonus.gotoAndStop(14);
			}
			skaterval.Skater.transform.position = new Vector3(113.794f,3.55f,73.338f);
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,180,0);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(-1,0,0);
		
			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			flgPauseAnm = "nosepress";

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 14){
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 15){
			res_bonus.gotoAndStop(12);
			setItemResult(117);
		}else if(isBonus == 16){
			res_bonus.gotoAndStop(11);
			skaterval.Skater.transform.position = new Vector3(161.27f,26.65f,119.32f);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		
			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			flgPauseAnm = "tail";
			skaterval.ollie();
			skaterval.Skater.GetComponent<Rigidbody>().AddForce(0, 400, 0);
		}else if(isBonus == 17){
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 18){
			res_bonus.gotoAndStop(9);
			setItemResult(118);
		}else if(isBonus == 20){
			if(GameData.language == "jp"){
				res_bonus.gotoAndStop(15);
			}else{
				res_bonus.gotoAndStop(16);
			}
			skaterval.Skater.transform.position = new Vector3(197f,8.66f,201.818f);
			skaterval.Skater.transform.rotation = Quaternion.Euler(0,90,0);
			skaterval.Skater.GetComponent<Rigidbody>().velocity = new Vector3(-1,0,0);
		
			int ptx = 1;
			Vector3 newpt = skaterval.SkaterModel.transform.localScale;
			newpt.x = ptx;
			skaterval.SkaterModel.transform.localScale = newpt;
			
			flgPauseAnm = "sitting";

			skatercameraval.setBonusOrientation();
		}else if(isBonus == 21){
			res_bonus.gotoAndStop(3);
			GameData.setCoinFluct(500);
			skaterval.coinSound();
		}else if(isBonus == 22){
			res_bonus.gotoAndStop(17);
			setItemResult(154);
		}else if(isEventBonus == 0){
			// Every event bonus shares frame 27 and differs only in the item id.
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(77);
		}else if(isEventBonus == 1){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(97);
		}else if(isEventBonus == 2){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(41);
		}else if(isEventBonus == 3){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(161);
		}else if(isEventBonus == 4){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(162);
		}else if(isEventBonus == 5){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(163);
		}else if(isEventBonus == 6){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(119);
		}else if(isEventBonus == 7){
			res_bonus.gotoAndStop(27); //--イベントタイトル
			setItemResult(164);
		}
	}

	/// <summary>
	/// Shows the item's texture and its three parameter values, and adds the item to the player's.
	/// The texture is a new instance each time it is shown.
	/// </summary>
	public virtual void setItemResult(int id){
		// Stages the item view on frame 10 and draws the item texture into its item child,
		// replacing the previous drawing.
		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.addChild(items_view);
		items_view.gotoAndStop(10);

		items_view_item.graphics.clear();
		// Instantiate returns a copy of the loaded texture. "as Texture" yields null if the load
		// result is not a texture.
		Texture tex = Instantiate(Resources.Load("ui/itemview/" + GameData.viewItemTexAry[id])) as Texture;
		items_view_item.graphics.drawRectUV(tex, new Rect(0,0,1,1),new Rect(0,0,500,500));

		setViewParam(id);
		// The param frames are set before ShopScreen.setDbGetBox is called with the same id.
		ShopScreen.setDbGetBox(id);
	}

	/// <summary>
	/// Reads three stats for the item and shows each as three digit frames, index 0 being hundreds.
	/// </summary>
	public virtual void setViewParam(int id){
		float pushScore = GameData.itemParam[id,0];
		float ollieScore =GameData.itemParam[id,1];
		float spinScore = GameData.itemParam[id,2];

		// Each stat becomes a three-element array, passed one element at a time to
		// ShopScreen.setParamFrame.
		float[] pushSP = ShopScreen.paramToFrameView(pushScore);
		float[] ollieSP = ShopScreen.paramToFrameView(ollieScore);
		float[] spinSP = ShopScreen.paramToFrameView(spinScore);

		int suji;
		for(suji=0; suji<3; suji++){
			ShopScreen.setParamFrame(aryNumPushView[suji],pushSP[suji]);
			ShopScreen.setParamFrame(aryNumOllieView[suji],ollieSP[suji]);
			ShopScreen.setParamFrame(aryNumSpinView[suji],spinSP[suji]);
		}
	}

	/// <summary>
	/// Lets other code follow the result animation's progress.
	/// </summary>
	public virtual int getResultFrame(){
		return result.currentFrame;
	}

	/// <summary>
	/// spd 0 stops on the frame, spd 1 plays from it; any other value does nothing.
	/// </summary>
	public virtual void setResultFrame(int frm, int spd){
		if(spd == 0){ //--gotoAndStop
			result.gotoAndStop(frm);
		}else if(spd == 1){ //--gotoAndPlay
			result.gotoAndPlay(frm);
		}
	}

	/// <summary>
	/// The waterout effect is shown by centring it and playing from frame 1, frozen on frame 32 by
	/// stopWaterout, and parked again by endWaterout.
	/// </summary>
	public virtual int getWateroutFrame(){
		return waterout.currentFrame;
	}

	public virtual void startWaterout(){
		waterout.x = x_pause;
		waterout.gotoAndPlay(1);
	}

	public virtual void endWaterout(){
		waterout.gotoAndStop(1);
		waterout.x = 10000;
	}

	public virtual void stopWaterout(){
		waterout.gotoAndStop(32);
	}

	public virtual int getFalloutFrame(){
		return fallout.currentFrame;
	}

	/// <summary>
	/// Fallout follows the same show and park pattern as waterout, but has no freeze method.
	/// </summary>
	public virtual void startFallout(){
		fallout.x = x_pause;
		fallout.gotoAndPlay(1);
	}

	public virtual void endFallout(){
		fallout.gotoAndStop(1);
		fallout.x = 10000;
	}

	/// <summary>
	/// Unstages every clip this class may have added, then unloads each SWF it loaded. toEnd calls
	/// it before changing scene.
	/// </summary>
	public virtual void unloadSkateTexture(){ //スプライトに貼り付けていたものを破棄

		Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(btn_push);
		stage.removeChild(btn_ollie);
		stage.removeChild(scorePanel);
		stage.removeChild(addscore);
		stage.removeChild(addscorebig);
		stage.removeChild(combination);
		stage.removeChild(time);
		stage.removeChild(record);
		stage.removeChild(countdown);
		stage.removeChild(pause);
		stage.removeChild(btn_pause);
		stage.removeChild(waterout);
		stage.removeChild(fallout);
		stage.removeChild(load_bundle);
		stage.removeChild(longpush);
		stage.removeChild(tutorial);
		stage.removeChild(result);
		stage.removeChild(items_view);
		stage.removeChild(adbg);
		stage.removeChild(btn_adend);

		// The tab SWF is unloaded even though its clip was never staged; it was still loaded by
		// Start.
		MovieClipPlayer.unloadSwf("swf/tab.swf");
		MovieClipPlayer.unloadSwf("swf/btn_push.swf");
		MovieClipPlayer.unloadSwf("swf/btn_ollie.swf");
		MovieClipPlayer.unloadSwf("swf/score.swf");
		MovieClipPlayer.unloadSwf("swf/addscore.swf");
		MovieClipPlayer.unloadSwf("swf/addscore_big.swf");
		MovieClipPlayer.unloadSwf("swf/combination.swf");
		MovieClipPlayer.unloadSwf("swf/time.swf");
		MovieClipPlayer.unloadSwf("swf/record.swf");
		MovieClipPlayer.unloadSwf("swf/countdown.swf");
		MovieClipPlayer.unloadSwf("swf/pause.swf");
		MovieClipPlayer.unloadSwf("swf/btn_pause.swf");
		MovieClipPlayer.unloadSwf("swf/btn_adend.swf");
		MovieClipPlayer.unloadSwf("swf/adbg.swf");
		MovieClipPlayer.unloadSwf("swf/waterout.swf");
		MovieClipPlayer.unloadSwf("swf/blackout.swf");
		MovieClipPlayer.unloadSwf("swf/load_bundle.swf");
		// Uses the same language test as Start, so it unloads the variant that was actually
		// loaded.
		if(GameData.language == "jp"){
			MovieClipPlayer.unloadSwf("swf/longpush.swf");
			MovieClipPlayer.unloadSwf("swf/tutorial.swf");
		}else{
			MovieClipPlayer.unloadSwf("swf/longpush_us.swf");
			MovieClipPlayer.unloadSwf("swf/tutorial_us.swf");
		}

		MovieClipPlayer.unloadSwf("swf/result.swf");
		MovieClipPlayer.unloadSwf("swf/seeitems_view.swf");
	}
}
