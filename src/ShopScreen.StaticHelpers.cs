public partial class ShopScreen : UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// Picks the category by testing id ranges in order, so ids above 115 fall to the scattered
	/// checks after the first five ranges. For example, 157 matches no range from 0 to 115 and then
	/// hits the pants check. 155 gives "board", and any id not listed, including negatives, gives
	/// an empty string.
	/// </summary>
	public static string kindMat(int id) {
		string result;
		if (id >= 0 && id <= 52) result = "shirts"; else if (id >= 53 && id <= 82) result = "pants"; else if (id >= 83 && id <= 106) result = "board"; else if (id >= 107 && id <= 111) result = "cap"; else if (id >= 112 && id <= 115) result = "shoes"; else if (id == 116 || id == 157 || id == 158) result = "pants"; else if (id == 117 || id == 156) result = "shirts"; else if (id == 118 || id == 159 || id == 160) result = "board"; else if (id >= 119 && id <= 128) result = "shirts"; else if (id >= 129 && id <= 136) result = "pants"; else if (id >= 137 && id <= 153) result = "board"; else if (id == 154 || (id >= 161 && id <= 164)) result = "shoes"; else result = id != 155 ? "" : "board";
		return result;
	}
	
	/// <summary>
	/// Must run before showLoadingDb and selectLanguage, which both read the loading clip it
	/// creates.
	/// </summary>
	public static void setLoadingMC() {
		loading = new pumpkin.display.MovieClip("swf/loading.swf:Loading");
		int lh = UnityEngine.Screen.height;
		float sw = UnityEngine.Screen.width / (float)lh;
		// Screens narrower than a 1.666 aspect ratio get a layout height taken from the width
		// instead. At 1024x768 the ratio is 1.333, so lh becomes (int)(1024/1.666) = 614.
		if (!(sw >= 1.666f)) lh = (int)(UnityEngine.Screen.width / 1.666f);
		float heightOnLH = loading.height * 3.6f;
		// Scales the clip so its drawn height is lh/3.6.
		float scale = lh / heightOnLH;
		loading.scaleX = loading.scaleY = scale;
		// lh / 2 is integer division, so 614 gives 307 before ajustTop is added.
		loading.y = lh / 2 + ajustTop;
		x_loading = UnityEngine.Screen.width / 2;
		loading.x = x_loading;
	}
	
	public static void showLoadingDb() {
		pumpkin.display.Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.addChild(loading);
		// The x position is restored here because hideLoadingDb parks the clip at x = 10000.
		loading.x = x_loading;
		loading.gotoAndPlay(1);
	}
	
	public static void hideLoadingDb() {
		pumpkin.display.Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		// Stops on frame 1 so the next show restarts the animation from the start.
		loading.gotoAndStop(1);
		loading.x = 10000;
		stage.removeChild(loading);
	}
	
	public static void selectLanguage() {
		select_lang = new pumpkin.display.MovieClip("swf/select_language.swf:SelectLanguage");
		pumpkin.display.MovieClip japanese = (pumpkin.display.MovieClip)select_lang.getChildByName("japanese");
		pumpkin.display.MovieClip english = (pumpkin.display.MovieClip)select_lang.getChildByName("english");
		int lh = UnityEngine.Screen.height;
		float sw = UnityEngine.Screen.width / (float)lh;
		if (!(sw >= 1.666f)) lh = (int)(UnityEngine.Screen.width / 1.666f);
		// Sizes the panel from the loading clip's height, not its own, so setLoadingMC must
		// already have run.
		float heightOnLH = loading.height * 3.6f;
		float scale = lh / heightOnLH;
		select_lang.scaleX = select_lang.scaleY = scale;
		select_lang.y = lh / 2 + ajustTop;
		select_lang.x = UnityEngine.Screen.width / 2;
		select_lang.gotoAndStop(1);
		// OkEventAdapter drops the event argument, so the no-argument language setters can act as
		// click listeners.
		japanese.addEventListener(pumpkin.events.MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(setJpLanguage)));
		english.addEventListener(pumpkin.events.MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(setEnLanguage)));
		pumpkin.display.Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.addChild(select_lang);
	}
	
	public static void setJpLanguage() {
		// Moves the panel off-screen before removing it. The click listeners stay attached to the
		// discarded clip.
		select_lang.x = 10000;
		pumpkin.display.Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(select_lang);
		GameData.setLanguage("jp");
	}
	
	public static void setEnLanguage() {
		select_lang.x = 10000;
		pumpkin.display.Stage stage = MovieClipOverlayCameraBehaviour.instance.stage;
		stage.removeChild(select_lang);
		GameData.setLanguage("en");
	}
	
	public static string getRankParkName() {
		string rankParkName = string.Empty;
		// Any desidePark value not listed leaves the key as an empty string.
		if (desidePark == DESIDE_SUNNY) rankParkName = "RANK_PARK_A"; else if (desidePark == DESIDE_NIGHT) rankParkName = "RANK_PARK_B"; else if (desidePark == DESIDE_BIG) rankParkName = "RANK_PARK_C"; else if (desidePark == DESIDE_SEA) rankParkName = "RANK_PARK_D"; else if (desidePark == DESIDE_STEEL) rankParkName = "RANK_PARK_E"; else if (desidePark == DESIDE_GARDEN) rankParkName = "RANK_PARK_F"; else if (desidePark == DESIDE_UPPER) rankParkName = "RANK_PARK_G"; else if (desidePark == DESIDE_TIMEATTACK) rankParkName = "RANK_EVENT_A"; else if (desidePark == DESIDE_ACROSS) rankParkName = "RANK_EVENT_B"; else if (desidePark == DESIDE_DOWNHILL) rankParkName = "RANK_EVENT_C";
		return rankParkName;
	}
	
	
	public virtual void Main() { }
}
namespace CompilerGenerated {
public delegate void ClickHandler(pumpkin.events.MouseEvent e);
public delegate void OkClickHandler();
[System.Serializable]
internal sealed class DelegateAdapter {
	protected ClickHandler mouseHandler;
	public DelegateAdapter(ClickHandler from) { mouseHandler = from; }
	/// <summary>
	/// The explicit cast throws InvalidCastException if the dispatched event is not a MouseEvent.
	/// </summary>
	public void Invoke(pumpkin.events.CEvent e) { mouseHandler.Invoke((pumpkin.events.MouseEvent)e); }
	
	/// <summary>
	/// Each call builds a new adapter and callback, so a later removeEventListener needs the exact
	/// callback this call returned.
	/// </summary>
	public static pumpkin.events.EventDispatcher.EventCallback Adapt(ClickHandler from) {
		return new pumpkin.events.EventDispatcher.EventCallback(new DelegateAdapter(from).Invoke);
	}
}
[System.Serializable]
internal sealed class OkEventAdapter {
	protected OkClickHandler voidHandler;
	public OkEventAdapter(OkClickHandler from) { voidHandler = from; }
	/// <summary>
	/// The event is ignored and only the stored handler runs.
	/// </summary>
	public void Invoke(pumpkin.events.CEvent e) { voidHandler.Invoke(); }
	
	public static pumpkin.events.EventDispatcher.EventCallback Adapt(OkClickHandler from) {
		return new pumpkin.events.EventDispatcher.EventCallback(new OkEventAdapter(from).Invoke);
	}
}
} // CompilerGenerated
