/*
 * Holds the shared state for a skateboarding game's menu screen, covering the park, event, shop
 * and profile tabs. That state includes display-object references from pumpkin.display, layout
 * measurements, sequence codes and flags. Static fields are shared by every instance and keep
 * their values for the life of the process, even after a new scene loads. Instance fields belong
 * to one component and can be set in the Unity Inspector. Awake runs when the component loads: it
 * resets a few flags, restores normal game time and silences the background music object found by
 * name.
 */
using UnityEngine;
using pumpkin.display;

[System.Serializable]
public partial class ShopScreen : MonoBehaviour
{
	/// <summary>
	/// The Stage that the MovieClip fields below belong to; every display reference in this class
	/// is a pumpkin.display object, not a Unity GameObject.
	/// </summary>
	public Stage stage;
	public GameObject skater_wear;
	public GameObject box_model;
	public GameObject soundObj;
	/// <summary>
	/// Material used to tint the prize box model; one of the two colors below is chosen depending
	/// on which box is shown.
	/// </summary>
	public Material boxMat;
	public Color boxColor100;
	public Color boxColor1000;
	public CheerEffects otoui;
	/// <summary>
	/// Any Inspector value here is replaced in Awake by the AudioSource found on the scene object
	/// named SoundBGM.
	/// </summary>
	public AudioSource bgmAudioSource;

	/// <summary>
	/// Static, so screen measurements and the scale factor keep their values when another scene
	/// loads or another ShopScreen instance is created.
	/// </summary>
	public static float displayWidth;
	public static float displayHeight;
	public static float ajustScale;
	public float tabAreaHeightOrigin;
	public float oneHeadHeight;
	public static float ajustTop;
	public static float ajustTopHead;
	public static bool isResoWide;
	public static float resoWideRatio;
	/// <summary>
	/// Each FLG_YET_ flag is a static bool that starts false and is shared process-wide, so a value
	/// set in one scene still holds after a reload.
	/// </summary>
	public static bool BackgroundPending;
	public static bool FLG_YETBG_AJUST;
	public static bool FLG_YET_SHIRTS;
	public static bool FLG_YET_CAP;
	public static bool FLG_YET_PANTS;
	public static bool FLG_YET_BOARD;
	public static bool FLG_YET_SHOES;
	public static bool FLG_YET_RESET;
	/// <summary>
	/// Static texture index, shared across instances like the flags above.
	/// </summary>
	public static int texID;

	public MovieClip covertop;
	public MovieClip coverbottom;
	public MovieClip header_bg;
	public MovieClip header_status;
	public MovieClip header_coin;
	public MovieClip header_sound;
	public MovieClip tab;
	public MovieClip tab_skate;
	public MovieClip tab_event;
	public MovieClip tab_shop;
	public MovieClip tab_profile;
	public MovieClip park;
	public MovieClip parkevent;
	public MovieClip tutorial;
	public MovieClip sunnypark;
	public MovieClip nightroof;
	public MovieClip bigfloor;
	public MovieClip seadeck;
	public MovieClip steel;
	public MovieClip garden;
	public MovieClip upper;
	public MovieClip timeattack;
	public MovieClip acrossthedeck;
	public MovieClip downhillspin;
	public MovieClip tutor_class;
	public MovieClip sunny_class;
	public MovieClip night_class;
	public MovieClip big_class;
	public MovieClip sea_class;
	public MovieClip steel_class;
	public MovieClip garden_class;
	public MovieClip upper_class;
	public MovieClip timeattack_class;
	public MovieClip across_class;
	public MovieClip downhill_class;
	/// <summary>
	/// Each score array has a fixed length of 5 MovieClip slots, one per displayed digit, so
	/// indexes 0 to 4 are valid and any other index throws IndexOutOfRangeException.
	/// </summary>
	public MovieClip[] aryNumScoreTutor = new MovieClip[5];
	public MovieClip[] aryNumScoreSunny = new MovieClip[5];
	public MovieClip[] aryNumScoreNight = new MovieClip[5];
	public MovieClip[] aryNumScoreBig = new MovieClip[5];
	public MovieClip[] aryNumScoreSea = new MovieClip[5];
	public MovieClip[] aryNumScoreSteel = new MovieClip[5];
	public MovieClip[] aryNumScoreGarden = new MovieClip[5];
	public MovieClip[] aryNumScoreUpper = new MovieClip[5];
	public MovieClip[] aryNumRecordTime = new MovieClip[5];
	/// <summary>
	/// This record array has only 4 slots, unlike the 5 used by the other score and record arrays,
	/// so digit loops over it must stop at index 3.
	/// </summary>
	public MovieClip[] aryNumRecordAcross = new MovieClip[4];
	public MovieClip[] aryNumRecordDown = new MovieClip[5];
	public MovieClip setname;
	public MovieClip[] aryNameN = new MovieClip[5];
	public MovieClip[] aryNameW = new MovieClip[5];
	public MovieClip[] aryNameU = new MovieClip[5];
	public MovieClip[] aryNameD = new MovieClip[5];
	public MovieClip nameText;
	public MovieClip nameOkBtn;

	public MovieClip ranking;
	/// <summary>
	/// A rectangular 11 by 21 grid of ranking clips, indexed [row, column]; aryRankDot also has 11
	/// entries, one per row.
	/// </summary>
	public MovieClip[,] aryRankN = new MovieClip[11,21];
	public MovieClip[] aryRankAll = new MovieClip[6];
	public MovieClip[] aryRankDot = new MovieClip[11];
	public MovieClip rankCursor;
	public MovieClip achieve;
	public MovieClip ach_motion;
	public MovieClip ach_gauge;
	public MovieClip ach_num1;
	public MovieClip ach_num10;
	public MovieClip ach_num100;
	public MovieClip mode;
	public MovieClip mode_motion;
	public MovieClip mode_bmotion;
	public MovieClip mode_bcmotion;
	public MovieClip mode_bcm_t;
	public MovieClip mode_bcm_n;
	public MovieClip boost;
	public MovieClip mode_free;
	public MovieClip mode_score;
	public MovieClip mode_start;
	public MovieClip got_t;
	public MovieClip got_b;
	public MovieClip got_a;
	public MovieClip got_s;
	public MovieClip BonusGotButton;
	public MovieClip rank_btn;
	public MovieClip box_select;
	public MovieClip box100;
	public MovieClip box1000;
	public MovieClip buycoin;
	public MovieClip box100_get;
	public MovieClip box100_see;
	public MovieClip box1000_get;
	public MovieClip box1000_see;
	public MovieClip coin_select;
	public MovieClip coin_bar_ads;
	public MovieClip coin_bar_a;
	public MovieClip coin_bar_b;
	public MovieClip coin_bar_c;
	public MovieClip coin_bar_d;
	public MovieClip items_view;
	public MovieClip motion_items_view;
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
	public MovieClip items_list;
	public MovieClip items_list_motion;
	public MovieClip items_list_scroll;
	public MovieClip items_list_tex;
	/// <summary>
	/// Fixed at 88 icon slots; an item index at or above 88 throws.
	/// </summary>
	public MovieClip[] aryItemsIcon = new MovieClip[88];
	public MovieClip uid;
	public MovieClip material_select;
	public MovieClip mat_shirts;
	public MovieClip mat_cap;
	public MovieClip mat_pants;
	public MovieClip mat_board;
	public MovieClip mat_shoes;
	public MovieClip[] mat_shirts_ary = new MovieClip[10];
	public MovieClip[] mat_cap_ary = new MovieClip[10];
	public MovieClip[] mat_pants_ary = new MovieClip[10];
	public MovieClip[] mat_board_ary = new MovieClip[10];
	public MovieClip[] mat_shoes_ary = new MovieClip[10];
	public MovieClip texture_select;
	public MovieClip tex_motion;
	public MovieClip tex_scroll;
	public MovieClip[] tex_btn_ary = new MovieClip[30];
	/// <summary>
	/// A 30 by 10 grid that pairs with tex_btn_ary: the first index picks one of 30 texture
	/// buttons, the second one of its 10 parameter clips.
	/// </summary>
	public MovieClip[,] tex_btn_param_ary = new MovieClip[30,10];
	public MovieClip command_select;
	public MovieClip com_motion;
	public MovieClip com_ok;
	public MovieClip com_equip;
	public MovieClip com_recycle;
	public MovieClip com_sell;
	public MovieClip box_get;
	/// <summary>
	/// loading and select_lang are static, so the same clip reference is shared by every instance
	/// and outlives a scene change.
	/// </summary>
	public static MovieClip loading;
	public static MovieClip select_lang;
	public MovieClip load_scene;
	public MovieClip quit;
	public MovieClip quit_yes;
	public MovieClip quit_no;
	public MovieClip quit_ok;
	public MovieClip quit_off;
	public MovieClip quit_on;

	/// <summary>
	/// The SEQ_ codes are static ints compared against SEQUENCE to choose the current screen state.
	/// None of them has an initializer here, so each starts at 0 until it is assigned.
	/// </summary>
	public static int SEQ_SKATE_PARK_IN;
	public static int SEQ_SKATE_PARK_DEF;
	public static int SEQ_SKATE_PARK_TUTOR;
	public static int SEQ_SKATE_PARK_SUNNY;
	public static int SEQ_SKATE_PARK_NIGHT;
	public static int SEQ_SKATE_PARK_BIG;
	public static int SEQ_SKATE_PARK_SEA;
	public static int SEQ_SKATE_PARK_STEEL;
	public static int SEQ_SKATE_PARK_GARDEN;
	public static int SEQ_SKATE_PARK_UPPER;
	public static int SEQ_SKATE_PARK_OUT;
	public static int SEQ_SKATE_MODE_IN;
	public static int SEQ_SKATE_MODE;
	public static int SEQ_SKATE_MODE_OUT;
	public static int SEQ_NAME_IN;
	public static int SEQ_NAME;
	public static int SEQ_NAME_OUT;
	public static int SEQ_RANK_IN;
	public static int SEQ_RANK;
	public static int SEQ_RANK_OUT;
	public static int SEQ_SKATE_DESIDE;

	public static int SEQ_SHOP_DEF;
	public static int SEQ_SHOP_BOX100_CHANGE;
	public static int SEQ_SHOP_BOX1000_CHANGE;
	public static int SEQ_SHOP_BOXSELECT_OUT;

	public static int SEQ_SHOP_COINSELECT_IN;
	public static int SEQ_SHOP_COINSELECT;
	public static int SEQ_SHOP_COINSELECT_OUT;
	public static int SEQ_SHOP_BOXSELECT_IN;

	public static int SEQ_SHOP_SEEITEMS_IN;
	public static int SEQ_SHOP_SEEITEMS;
	public static int SEQ_SHOP_SEEITEMS_OUT;

	public static int SEQ_SHOP_GET;
	public static int SEQ_SHOP_GOT;

	public static int SEQ_PROFILE_DEF;
	public static int SEQ_PROFILE_MATERIAL_OUT;
	public static int SEQ_PROFILE_MATERIAL_IN;
	public static int SEQ_PROFILE_TEXTURE_OUT;
	public static int SEQ_PROFILE_TEXTURE;
	public static int SEQ_PROFILE_TEXTURE_IN;

	public static int SEQ_QUIT;
	public static int SEQ_SKATE_PARK_IN_INIT;
	public static int SEQ_EVENT_PARK_IN;
	public static int SEQ_EVENT_PARK_DEF;
	public static int SEQ_EVENT_PARK_TIMEATTACK;
	public static int SEQ_EVENT_PARK_ACROSS;
	public static int SEQ_EVENT_PARK_DOWNHILL;
	public static int SEQ_EVENT_PARK_OUT;
	public static int SEQ_EVENT_MODE_IN;
	public static int SEQ_EVENT_MODE;
	public static int SEQ_EVENT_MODE_OUT;
	public static int SEQ_EVENT_DESIDE;
	/// <summary>
	/// Current state code; it is static and therefore survives scene reloads.
	/// </summary>
	public static int SEQUENCE;

	/// <summary>
	/// Each x_ field holds a horizontal position for one panel. x_loading is static because the
	/// loading clip it goes with is static.
	/// </summary>
	public float x_uid;
	public float x_park;
	public float x_mode;
	public float x_rank;
	public float x_achieve;
	public float x_box_select;
	public float x_coin_select;
	public float x_items_view;
	public float x_items_view_get;
	public float x_items_list;

	public float x_material_select;
	public float x_texture_select;

	public float x_command_select;
	public float x_box_get;
	public float x_quit;
	public static float x_loading;
	/// <summary>
	/// Each pair stores where a drag started: the finger's starting Y and the content's starting Y.
	/// The new position is the content start plus the finger's movement.
	/// </summary>
	public float parkFirstTouchY;
	public float parkFirstY;
	public float listFirstTouchY;
	public float listFirstY;
	public float texFirstTouchY;
	public float texFirstY;
	public float ratio;
	public float oneTabHeight;
	public float tabWidth;

	/// <summary>
	/// DESIDE_NONE is explicitly 0, and the other park codes in this group get no initializer here.
	/// </summary>
	public static int DESIDE_NONE = 0;
	public static int DESIDE_TUTOR;
	public static int DESIDE_SUNNY;
	public static int DESIDE_NIGHT;
	public static int DESIDE_BIG;
	public static int DESIDE_SEA;
	public static int DESIDE_STEEL;
	public static int DESIDE_GARDEN;
	public static int DESIDE_UPPER;
	public static int DESIDE_TIMEATTACK;
	public static int DESIDE_ACROSS;
	public static int DESIDE_DOWNHILL;
	/// <summary>
	/// DESIDE_FREE is also explicitly 0, the same number as DESIDE_NONE. The two groups are
	/// separate codes and are stored in different fields, desidePark and desideMode.
	/// </summary>
	public static int DESIDE_FREE = 0;
	public static int DESIDE_SCORE;
	public static int DESIDE_RANK;
	public static int desidePark;
	public static int desideMode;
	public bool flgSetStatus;
	public bool flgMotion;

	public int flgQuit;

	public static int flgItems;
	public bool flgRnd;
	public string MaterialKind;

	public int preSeq;
	public bool flgInitUiAll;
	public bool flgSetUI;
	public bool flgRotSkater;
	public bool flgMovePark;
	public static int gettingCoin;
	public static bool NoAdFlag;
	/// <summary>
	/// The only static flag here with an explicit false; the result is the same, since static bools
	/// default to false.
	/// </summary>
	public static bool flgBundleError = false;

	/// <summary>
	/// Both arrays have 5 entries, indexed 0 to 4.
	/// </summary>
	public bool[] flgAryRollToB = new bool[5];
	public bool[] flgAryRollToSpace = new bool[5];


	public static string charName;
	public int rollCnt;

	public int putUidCnt;

	/// <summary>
	/// These digit arrays have no initializer, so they stay null until assigned; indexing one
	/// before that throws NullReferenceException.
	/// </summary>
	public MovieClip[] aryNumPushHead;
	public MovieClip[] aryNumOllieHead;
	public MovieClip[] aryNumSpinHead;
	public MovieClip[] aryNumCoin;
	public MovieClip[] aryNumPushView;
	public MovieClip[] aryNumOllieView;
	public MovieClip[] aryNumSpinView;
	public MovieClip[] aryNumUid;

	/// <summary>
	/// Unity calls Awake once, when the component loads, before Start. This method never sets
	/// flgSetUI to true, so the early return only happens when another call or the Inspector has
	/// already set it.
	/// </summary>
	public virtual void Awake () {
		if(flgSetUI) return;
		flgSetUI = false;
		flgInitUiAll = false;
		flgRotSkater = true;
		// A previous scene may have left timeScale at 0 or some other value. Setting it to 1 makes
		// time-scaled updates and animations run at normal speed on this screen.
		Time.timeScale = 1;
		// GameObject.Find searches only active objects by exact name and returns null if none
		// matches. In that case GetComponent throws NullReferenceException, so a scene without an
		// active SoundBGM object fails here.
		bgmAudioSource = GameObject.Find("SoundBGM").GetComponent<AudioSource>();
		// Stops whatever track the shared BGM source was playing when this screen loaded.
		bgmAudioSource.Stop();
	}
}
