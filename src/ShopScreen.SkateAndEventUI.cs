/*
 * Builds, shows and hides the skate park and event park selection layers on the shop stage. Both
 * set methods pull the header, cover and tab clips off the stage and add them back after their own
 * content, so those clips end up stacked above it. The delete methods move their clips to x =
 * 10000 and then remove them from the stage. initEventUI loads the event and achievement clips,
 * caches their children, sets starting frames, positions and touch listeners, and ends by calling
 * setEventUI, so setEventUI and deleteEventUI need it to have run first.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

public partial class ShopScreen : MonoBehaviour
{
	public virtual void  setSkateUI()
	{
		// Removing these first lets the re-adds below place them after park, mode and ranking in
		// the stage's child order.
		stage.removeChild(header_bg);
		stage.removeChild(header_status);
		stage.removeChild(header_coin);
		stage.removeChild(header_sound);
		stage.removeChild(covertop);
		stage.removeChild(coverbottom);
		stage.removeChild(tab);
		stage.addChild(park);
		stage.addChild(mode);
		// The name entry clip is shown only while no user name is stored; deleteSkateUI and
		// deleteEventUI check the same condition before removing it.
		if (GameData.userName == string.Empty)
		{
			stage.addChild(setname);
		}
		stage.addChild(ranking);
		stage.addChild(header_bg);
		stage.addChild(header_status);
		stage.addChild(header_coin);
		stage.addChild(header_sound);
		stage.addChild(covertop);
		stage.addChild(coverbottom);
		stage.addChild(tab);
		// park is restored to x_park here, and the branches below may move it to x = 10000 again.
		park.x = x_park;
		// At most one alert is shown per call: isWLogBo is checked first, then isDLogBo, then the
		// bundle error flag.
		if (GameData.isWLogBo)
		{
			park.x = 10000;
			putOkAlert(7);
		}
		else
		{
			if (GameData.isDLogBo)
			{
				park.x = 10000;
				putOkAlert(39);
			}
			else
			{
				if (flgBundleError)
				{
					// The flag is cleared before the alert, so the bundle error alert appears only
					// once per error.
					flgBundleError = false;
					park.gotoAndStop(15);
					flgMotion = false;
					putOkAlert(9);
				}
			}
		}
	}
	
	public virtual void  deleteSkateUI()
	{
		// Clips are moved to x = 10000 before removal, so a later add shows them there until a set
		// method restores their x.
		park.x = 10000;
		mode.x = 10000;
		ranking.x = 10000;
		stage.removeChild(park);
		stage.removeChild(mode);
		if (GameData.userName == string.Empty)
		{
			if (setname != null)
			{
				setname.x = 10000;
			}
			stage.removeChild(setname);
		}
		stage.removeChild(ranking);
	}
	
	public virtual void  initEventUI()
	{
		parkevent = new MovieClip("swf/parkselectevent.swf:SelectParkEvent");
		this.timeattack = ((MovieClip)parkevent.getChildByName("timeattack"));
		this.acrossthedeck = ((MovieClip)parkevent.getChildByName("acrossthedeck"));
		this.downhillspin = ((MovieClip)parkevent.getChildByName("downhillspin"));
		this.timeattack_class = ((MovieClip)timeattack.getChildByName("class_mark"));
		this.across_class = ((MovieClip)acrossthedeck.getChildByName("class_mark"));
		this.downhill_class = ((MovieClip)downhillspin.getChildByName("class_mark"));
		MovieClip timeattack_listbg = ((MovieClip)timeattack.getChildByName("listbg"));
		MovieClip across_listbg = ((MovieClip)acrossthedeck.getChildByName("listbg"));
		MovieClip down_listbg = ((MovieClip)downhillspin.getChildByName("listbg"));
		// Digit clips are stored with the highest place first: index 0 holds num10000 and index 4
		// holds num1. Across the deck has four digits, so its index 0 is num1000.
		this.aryNumRecordTime[4] = ((MovieClip)timeattack.getChildByName("num1"));
		this.aryNumRecordTime[3] = ((MovieClip)timeattack.getChildByName("num10"));
		this.aryNumRecordTime[2] = ((MovieClip)timeattack.getChildByName("num100"));
		this.aryNumRecordTime[1] = ((MovieClip)timeattack.getChildByName("num1000"));
		this.aryNumRecordTime[0] = ((MovieClip)timeattack.getChildByName("num10000"));
		this.aryNumRecordAcross[3] = ((MovieClip)acrossthedeck.getChildByName("num1"));
		this.aryNumRecordAcross[2] = ((MovieClip)acrossthedeck.getChildByName("num10"));
		this.aryNumRecordAcross[1] = ((MovieClip)acrossthedeck.getChildByName("num100"));
		this.aryNumRecordAcross[0] = ((MovieClip)acrossthedeck.getChildByName("num1000"));
		this.aryNumRecordDown[4] = ((MovieClip)downhillspin.getChildByName("num1"));
		this.aryNumRecordDown[3] = ((MovieClip)downhillspin.getChildByName("num10"));
		this.aryNumRecordDown[2] = ((MovieClip)downhillspin.getChildByName("num100"));
		this.aryNumRecordDown[1] = ((MovieClip)downhillspin.getChildByName("num1000"));
		this.aryNumRecordDown[0] = ((MovieClip)downhillspin.getChildByName("num10000"));
		achieve = new MovieClip("swf/achievement.swf:Achievement");
		this.ach_motion = ((MovieClip)achieve.getChildByName("motion"));
		this.ach_gauge = ((MovieClip)ach_motion.getChildByName("gauge"));
		this.ach_num1 = ((MovieClip)ach_motion.getChildByName("num1"));
		this.ach_num10 = ((MovieClip)ach_motion.getChildByName("num10"));
		this.ach_num100 = ((MovieClip)ach_motion.getChildByName("num100"));
		parkevent.gotoAndStop(15);
		timeattack.gotoAndStop(1);
		acrossthedeck.gotoAndStop(1);
		downhillspin.gotoAndStop(1);
		timeattack_class.gotoAndStop(1);
		across_class.gotoAndStop(1);
		downhill_class.gotoAndStop(1);
		achieve.gotoAndStop(15);
		ach_motion.gotoAndStop(1);
		ach_gauge.gotoAndStop(1);
		ach_num1.gotoAndStop(10);
		ach_num10.gotoAndStop(10);
		ach_num100.gotoAndStop(10);
		// Each digit slot filled above is set to frame 10 before any record is written.
		for (int i = 0; i < aryNumRecordTime.Length; i++)
		{
			this.aryNumRecordTime[i].gotoAndStop(10);
		}
		for (int i = 0; i < aryNumRecordAcross.Length; i++)
		{
			this.aryNumRecordAcross[i].gotoAndStop(10);
		}
		for (int i = 0; i < aryNumRecordDown.Length; i++)
		{
			this.aryNumRecordDown[i].gotoAndStop(10);
		}
		timeattack_listbg.gotoAndStop(2);
		across_listbg.gotoAndStop(2);
		down_listbg.gotoAndStop(2);
		// eventTodayPark picks which list background goes to frame 1: 1 selects time attack, 2
		// across the deck, and 0 downhill spin. Any other value leaves all three on frame 2.
		if (GameData.eventTodayPark == 1)
		{
			timeattack_listbg.gotoAndStop(1);
		}
		else
		{
			if (GameData.eventTodayPark == 2)
			{
				across_listbg.gotoAndStop(1);
			}
			else
			{
				if (GameData.eventTodayPark == 0)
				{
					down_listbg.gotoAndStop(1);
				}
			}
		}
		parkevent.scaleX = (parkevent.scaleY = ratio);
		parkevent.x = x_park;
		// For example, oneTabHeight 300 and ajustTop 40 give y = 100 + 40 = 140.
		parkevent.y = oneTabHeight / 3 + ajustTop;
		achieve.scaleX = (achieve.scaleY = ratio);
		achieve.x = x_achieve;
		// This puts the achievement clip's bottom 20 * ratio above the bottom of the display area.
		// For example, ajustTop 0, displayHeight 960, height 100 and ratio 1 give y = 960 − 100 −
		// 20 = 840.
		achieve.y = ajustTop + displayHeight - (achieve.height * ratio) - 20 * ratio;
		// All three event clips share the same press, move and up handlers.
		timeattack.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(this.onPressPark)));
		timeattack.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(this.onMovePark)));
		timeattack.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(this.onUpPark)));
		acrossthedeck.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(this.onPressPark)));
		acrossthedeck.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(this.onMovePark)));
		acrossthedeck.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(this.onUpPark)));
		downhillspin.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(this.onPressPark)));
		downhillspin.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(this.onMovePark)));
		downhillspin.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(this.onUpPark)));
		// The event layer is shown as soon as it is built.
		setEventUI();
	}
	
	public virtual void  setEventUI()
	{
		stage.removeChild(header_bg);
		stage.removeChild(header_status);
		stage.removeChild(header_coin);
		stage.removeChild(header_sound);
		stage.removeChild(covertop);
		stage.removeChild(coverbottom);
		stage.removeChild(tab);
		// The order of adds sets the stacking: event content first, then mode, name entry and
		// ranking, then the header, covers and tab above them.
		stage.addChild(parkevent);
		stage.addChild(achieve);
		stage.addChild(mode);
		if (GameData.userName == string.Empty)
		{
			stage.addChild(setname);
		}
		stage.addChild(ranking);
		stage.addChild(header_bg);
		stage.addChild(header_status);
		stage.addChild(header_coin);
		stage.addChild(header_sound);
		stage.addChild(covertop);
		stage.addChild(coverbottom);
		stage.addChild(tab);
		parkevent.x = x_park;
		achieve.x = x_achieve;
	}
	
	public virtual void  deleteEventUI()
	{
		parkevent.x = 10000;
		achieve.x = 10000;
		// mode and ranking are null-checked before x is set, so this can run when either has not
		// been created.
		if (mode != null)
		{
			mode.x = 10000;
		}
		if (ranking != null)
		{
			ranking.x = 10000;
		}
		stage.removeChild(parkevent);
		stage.removeChild(achieve);
		stage.removeChild(mode);
		if (GameData.userName == string.Empty)
		{
			if (setname != null)
			{
				setname.x = 10000;
			}
			stage.removeChild(setname);
		}
		stage.removeChild(ranking);
	}
}
