/*
 * Builds, places and tears down the shop's display panels: box selection, coin purchase bars, an
 * item detail view, a scrolling item list and a box-get panel. initShopUI must run first, since it
 * loads each clip, stores the child clips and target x positions in shared fields, wires click and
 * drag handlers and stacks the panels on the stage. setShopUI re-adds the panels and shows only
 * the box selection at its stored x. deleteShopUI clears drawn graphics, parks every panel at x
 * 10000 and takes them off the stage.
 */
using pumpkin.display;
using pumpkin.events;
using UnityEngine;

public partial class ShopScreen : MonoBehaviour
{
	public virtual void initShopUI()
	{
		box_select = new MovieClip("swf/box_select.swf:BoxSelect");
		box100 = (MovieClip)box_select.getChildByName("box100");
		box1000 = (MovieClip)box_select.getChildByName("box1000");
		buycoin = (MovieClip)box_select.getChildByName("buycoin");
		box100_get = (MovieClip)box100.getChildByName("getbox");
		box100_see = (MovieClip)box100.getChildByName("seeitems");
		box1000_get = (MovieClip)box1000.getChildByName("getbox");
		box1000_see = (MovieClip)box1000.getChildByName("seeitems");
		coin_select = new MovieClip("swf/coinselect.swf:CoinSelect");
		coin_bar_ads = (MovieClip)coin_select.getChildByName("bar_ads");
		coin_bar_a = (MovieClip)coin_select.getChildByName("bar_a");
		coin_bar_b = (MovieClip)coin_select.getChildByName("bar_b");
		coin_bar_c = (MovieClip)coin_select.getChildByName("bar_c");
		coin_bar_d = (MovieClip)coin_select.getChildByName("bar_d");
		MovieClip amount_a = (MovieClip)coin_bar_a.getChildByName("amount");
		MovieClip amount_b = (MovieClip)coin_bar_b.getChildByName("amount");
		MovieClip amount_c = (MovieClip)coin_bar_c.getChildByName("amount");
		MovieClip amount_d = (MovieClip)coin_bar_d.getChildByName("amount");
		// The four amount clips and the buy-coin button all show the frame given by
		// GameData.flgSale.
		amount_a.gotoAndStop(GameData.flgSale);
		amount_b.gotoAndStop(GameData.flgSale);
		amount_c.gotoAndStop(GameData.flgSale);
		amount_d.gotoAndStop(GameData.flgSale);
		buycoin.gotoAndStop(GameData.flgSale);
		box_select.gotoAndStop(1);
		box100.gotoAndStop(1);
		box1000.gotoAndStop(1);
		box100_see.gotoAndStop(1);
		box1000_see.gotoAndStop(1);
		box100_get.gotoAndStop(1);
		box1000_get.gotoAndStop(1);
		coin_select.gotoAndStop(1);
		coin_bar_a.gotoAndStop(1);
		coin_bar_b.gotoAndStop(1);
		coin_bar_c.gotoAndStop(1);
		coin_bar_d.gotoAndStop(1);
		items_view = new MovieClip("swf/seeitems_view.swf:SeeItemsView");
		motion_items_view = (MovieClip)items_view.getChildByName("motion");
		items_view_item = (MovieClip)motion_items_view.getChildByName("item");
		items_view_bg = (MovieClip)motion_items_view.getChildByName("bg");
		items_view_num1_push = (MovieClip)motion_items_view.getChildByName("num1_push");
		items_view_num10_push = (MovieClip)motion_items_view.getChildByName("num10_push");
		items_view_num100_push = (MovieClip)motion_items_view.getChildByName("num100_push");
		// Digit clips are ordered hundreds, tens, ones, so index 0 is the most significant digit;
		// the push, ollie and spin arrays share this order and length.
		aryNumPushView = new MovieClip[] {items_view_num100_push, items_view_num10_push, items_view_num1_push};
		items_view_num1_ollie = (MovieClip)motion_items_view.getChildByName("num1_ollie");
		items_view_num10_ollie = (MovieClip)motion_items_view.getChildByName("num10_ollie");
		items_view_num100_ollie = (MovieClip)motion_items_view.getChildByName("num100_ollie");
		aryNumOllieView = new MovieClip[] {items_view_num100_ollie, items_view_num10_ollie, items_view_num1_ollie};
		items_view_num1_spin = (MovieClip)motion_items_view.getChildByName("num1_spin");
		items_view_num10_spin = (MovieClip)motion_items_view.getChildByName("num10_spin");
		items_view_num100_spin = (MovieClip)motion_items_view.getChildByName("num100_spin");
		aryNumSpinView = new MovieClip[] {items_view_num100_spin, items_view_num10_spin, items_view_num1_spin};
		items_list = new MovieClip("swf/seeitems_list.swf:SeeItemsList");
		items_list_motion = (MovieClip)items_list.getChildByName("motion");
		items_list_scroll = (MovieClip)items_list_motion.getChildByName("scroll");
		items_list_tex = (MovieClip)items_list_scroll.getChildByName("tex");
		// aryItemsIcon must already be sized: each slot i gets the scroll child named "icon" + i,
		// so its length sets how many icons are looked up and later wired.
		string instName = string.Empty;
		int i = 0;
		while (i < aryItemsIcon.Length)
		{
			instName = "icon" + i;
			aryItemsIcon[i] = (MovieClip)items_list_scroll.getChildByName(instName);
			i++;
		}
		items_view.gotoAndStop(1);
		motion_items_view.gotoAndStop(1);
		items_view_item.gotoAndStop(1);
		items_view_bg.gotoAndStop(1);
		// The loop runs over aryNumPushView's length but also indexes the ollie and spin arrays,
		// which relies on all three holding three entries.
		int j = 0;
		while (j < aryNumPushView.Length)
		{
			aryNumPushView[j].gotoAndStop(10);
			aryNumOllieView[j].gotoAndStop(10);
			aryNumSpinView[j].gotoAndStop(10);
			j++;
		}
		items_list.gotoAndStop(1);
		items_list_motion.gotoAndStop(15);
		items_list_scroll.gotoAndStop(1);
		items_list_tex.gotoAndStop(1);
		// With mouse input off, the texture clip does not take pointer events.
		items_list_tex.mouseEnabled = false;
		box_get = new MovieClip("swf/box_get.swf:BoxGet");
		box_get.gotoAndStop(1);
		// All four panels share one scale factor, so the widths read below are unscaled and are
		// multiplied by ratio to get on-screen size.
		box_select.scaleX = coin_select.scaleX = items_view.scaleX = items_list.scaleX = ratio;
		box_select.scaleY = coin_select.scaleY = items_view.scaleY = items_list.scaleY = ratio;
		coin_select.y = tab.y;
		box_select.y = box100_get.height * ratio * 1.32f + ajustTop;
		items_view.y = tab.y + oneHeadHeight;
		items_list.y = tab.y + oneHeadHeight;
		// Right-aligns the coin panel: its scaled width is taken from displayWidth.
		x_coin_select = displayWidth - coin_select.width * ratio;
		// Frame 3 when ads are off, otherwise frame 2 for the "jp" language and frame 1 for any
		// other.
		if (GameData.flgNoAd)
		{
			coin_bar_ads.gotoAndStop(3);
		}
		else
		{
			if (GameData.language == "jp")
			{
				coin_bar_ads.gotoAndStop(2);
			}
			else
			{
				coin_bar_ads.gotoAndStop(1);
			}
		}
		// spc is a third of the scaled box panel width, so the panel sits 4/3 of its width in from
		// the right edge; for example a width of 300 at ratio 1 gives spc 100 and x = displayWidth
		// - 400.
		float spc = (box_select.width * ratio) / 3;
		x_box_select = displayWidth - (spc * 4);
		// Centres the 572-unit view plus the list in the space right of the tab; with displayWidth
		// 1136, tabWidth 136, list width 300 and ratio 1 this gives (1136-136-572-300)/2 = 64, so
		// x is 200 and the list, 10 units past the view, lands at 782.
		x_items_view = tabWidth + (displayWidth - tabWidth - (572 * ratio) - items_list.width * ratio) / 2;
		x_items_view_get = (displayWidth - (572 * ratio)) / 2;
		x_items_list = x_items_view + 572 * ratio + 10 * ratio;
		// Panels are parked at x 10000; the x_ fields hold the positions later code moves them to.
		box_select.x = 10000;
		coin_select.x = 10000;
		items_view.x = 10000;
		items_list.x = 10000;
		box_get.scaleX = box_get.scaleY = ratio;
		box_get.y = displayHeight / 2 + 80 * ratio + ajustTop;
		x_box_get = displayWidth / 2 - 40 * ratio;
		box_get.x = 10000;
		// On wide resolutions every stored x shifts left by the same amount, oneTabHeight / 3.5
		// times resoWideRatio, so the panels keep their spacing.
		if (isResoWide)
		{
			x_box_select -= (oneTabHeight / 3.5f) * resoWideRatio;
			x_box_get -= (oneTabHeight / 3.5f) * resoWideRatio;
			x_items_view -= (oneTabHeight / 3.5f) * resoWideRatio;
			x_items_view_get -= (oneTabHeight / 3.5f) * resoWideRatio;
			x_items_list -= (oneTabHeight / 3.5f) * resoWideRatio;
			x_coin_select -= (oneTabHeight / 3.5f) * resoWideRatio;
		}
		buycoin.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toBuyCoin)));
		// All four coin bars route to the same toPay handler.
		coin_bar_a.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(this.toPay)));
		coin_bar_b.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(this.toPay)));
		coin_bar_c.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(this.toPay)));
		coin_bar_d.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(this.toPay)));
		box100_see.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toBox100)));
		box1000_see.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toBox1000)));
		// The get buttons and the item view use OkEventAdapter and OkClickHandler rather than the
		// ClickHandler adapter used above.
		box100_get.addEventListener(MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(toGet100)));
		box1000_get.addEventListener(MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(toGet1000)));
		items_view.addEventListener(MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(gotItemTap)));
		int k = 0;
		while (k < aryItemsIcon.Length)
		{
			// Each icon receives down, move and up events, feeding the press, move and release
			// handlers for list dragging.
			aryItemsIcon[k].addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressList)));
			aryItemsIcon[k].addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMoveList)));
			aryItemsIcon[k].addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpList)));
			k++;
		}
		stage.addChild(box_select);
		stage.addChild(coin_select);
		stage.addChild(items_list);
		stage.addChild(items_view);
		stage.addChild(box_get);
		// Removing and re-adding the header, covers and tab moves them to the top of the display
		// list, so they draw above the shop panels just added.
		stage.removeChild(header_bg);
		stage.removeChild(header_status);
		stage.removeChild(header_coin);
		stage.removeChild(header_sound);
		stage.removeChild(covertop);
		stage.removeChild(coverbottom);
		stage.removeChild(tab);
		stage.addChild(header_bg);
		stage.addChild(header_status);
		stage.addChild(header_coin);
		stage.addChild(header_sound);
		stage.addChild(covertop);
		stage.addChild(coverbottom);
		stage.addChild(tab);
	}
	/// <summary>
	/// Re-adds the panels and restores the header stacking in the same way as initShopUI, then
	/// brings back only the box selection at its stored x; the other panels stay where they were
	/// last placed. It needs the fields initShopUI sets.
	/// </summary>
	public virtual void setShopUI()
	{
		stage.addChild(box_select);
		stage.addChild(coin_select);
		stage.addChild(items_view);
		stage.addChild(items_list);
		stage.addChild(box_get);
		stage.removeChild(header_bg);
		stage.removeChild(header_status);
		stage.removeChild(header_coin);
		stage.removeChild(header_sound);
		stage.removeChild(covertop);
		stage.removeChild(coverbottom);
		stage.removeChild(tab);
		stage.addChild(header_bg);
		stage.addChild(header_status);
		stage.addChild(header_coin);
		stage.addChild(header_sound);
		stage.addChild(covertop);
		stage.addChild(coverbottom);
		stage.addChild(tab);
		box_select.x = x_box_select;
	}
	public virtual void deleteShopUI()
	{
		// Drawn graphics are cleared first, then every panel is parked at x 10000 and removed from
		// the stage; the clips stay in their fields for a later setShopUI.
		items_view_item.graphics.clear();
		items_list_tex.graphics.clear();
		box_select.x = 10000;
		coin_select.x = 10000;
		items_view.x = 10000;
		items_list.x = 10000;
		box_get.x = 10000;
		stage.removeChild(box_select);
		stage.removeChild(coin_select);
		stage.removeChild(items_view);
		stage.removeChild(items_list);
		stage.removeChild(box_get);
	}
}
