/*
 * Handles taps on the shop, profile, park, event, mode, ranking, bonus and name-roll controls of
 * one screen, whose state lives in the shared SEQUENCE field. Most handlers return at once while
 * flgMotion is set, flgQuit is nonzero or, where checked, loading.x equals x_loading, so a tap
 * during a motion, an open quit clip or a load does nothing. Park and event choice takes two taps:
 * the first moves SEQUENCE to that park's preview state and highlights its clip, and a second tap
 * on the same park stores desidePark and moves SEQUENCE to an OUT state. The mode handlers then
 * read desidePark to set desideMode. Drag handlers scroll the park list and turn a short release
 * into a call to the matching selection handler.
 */
using System;
using UnityEngine;

using pumpkin.display;
using pumpkin.events;

	public partial class ShopScreen : MonoBehaviour
	{
		/// <summary>
		/// Has three jobs: inside the shop it backs out of coin select, item view or the got state;
		/// from anywhere else it builds the shop UI. Every path that passes the guard ends by
		/// putting all six box clips back on frame 1.
		/// </summary>
		public virtual void toTabShop(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}

			if (SEQUENCE == SEQ_SHOP_COINSELECT)
			{
				// A pending coin purchase is reset before the coin-select clip is sent back, so no
				// pay task is left running once the shop leaves coin select.
				if (gettingCoin > 0)
				{
					resetPayTask();
				}
				coin_select.gotoAndPlay(1);

				// Each exit branch sets an OUT sequence, plays tab_shop from frame 11 and sets
				// flgMotion, which blocks further taps until the motion ends.
				SEQUENCE = SEQ_SHOP_COINSELECT_OUT;
				tab_shop.gotoAndPlay(11);
				flgMotion = true;
			}
			else if (SEQUENCE == SEQ_SHOP_SEEITEMS)
			{
				items_view.gotoAndPlay(1);
				items_list.gotoAndPlay(1);

				SEQUENCE = SEQ_SHOP_SEEITEMS_OUT;
				tab_shop.gotoAndPlay(11);
				flgMotion = true;
			}
			else if (SEQUENCE == SEQ_SHOP_GOT)
			{
				// The got state restarts only items_view, not items_list, and then leaves through
				// the same SEEITEMS_OUT sequence as the item view.
				items_view.gotoAndPlay(1);

				SEQUENCE = SEQ_SHOP_SEEITEMS_OUT;
				tab_shop.gotoAndPlay(11);
				flgMotion = true;
			}
			else
			{
				// Entering from another tab: the other tabs' UI is deleted first so that the
				// following UnloadUnusedAssets call can free what those UIs held; calling it
				// before the deletes would leave their assets referenced.
				deleteEventUI();
				deleteSkateUI();
				deleteProfileUI();

				Resources.UnloadUnusedAssets();

				setShopUI();

				if (SEQUENCE == SEQ_PROFILE_TEXTURE)
				{
					// Only when leaving the texture sub-screen of the profile tab is FLG_YET_RESET
					// raised here.
					FLG_YET_RESET = true;
				}

				SEQUENCE = SEQ_SHOP_DEF;
				BackgroundPending = true;

				tab_skate.gotoAndStop(1);
				tab_event.gotoAndStop(1);
				tab_shop.gotoAndStop(2);
				tab_profile.gotoAndStop(1);

				// Moves skater_wear to x = 1000 through its Rigidbody's transform, well away from
				// the x range of -3 up to 1 that toTabProfile uses for it.
				var offset = 1000;

				var position = skater_wear.GetComponent<Rigidbody>().transform.position;
				position.x = offset;
				skater_wear.GetComponent<Rigidbody>().transform.position = position;
				box_select.gotoAndStop(1);
			}

			box100.gotoAndStop(1);
			box1000.gotoAndStop(1);

			box100_see.gotoAndStop(1);
			box100_get.gotoAndStop(1);

			box1000_see.gotoAndStop(1);
			box1000_get.gotoAndStop(1);
		}

		/// <summary>
		/// Either backs out of the texture sub-screen or builds the profile UI. Both paths end by
		/// resetting the trial equipment to the current one, updating the material and
		/// reinitialising the head parameters.
		/// </summary>
		public virtual void toTabProfile(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}

			// Counts taps on the profile tab made while already on the profile default screen. The
			// check below runs on every call, so once the count is exactly 10, uid.x is set again
			// on each later call until the count changes.
			if (SEQUENCE == SEQ_PROFILE_DEF)
			{
				putUidCnt++;
			}
			if (putUidCnt == 10)
			{
				uid.x = this.x_uid;
			}

			if (SEQUENCE == SEQ_PROFILE_TEXTURE)
			{
				// The loop runs to tex_btn_ary.Length but indexes tex_btn_param_ary, so that array
				// needs at least as many rows; column 0 of each row has its graphics cleared.
				for (var i = 0; i < tex_btn_ary.Length; i++)
				{
					tex_btn_param_ary[i, 0].graphics.clear();
				}

				tab_profile.gotoAndPlay(11);

				command_select.gotoAndPlay(1);
				flgMotion = true;
				SEQUENCE = SEQ_PROFILE_TEXTURE_OUT;

				texture_select.gotoAndPlay(1);
			}
			else
			{
				// As in the shop tab, a pending coin purchase is reset before the shop UI is
				// deleted.
				if (gettingCoin > 0)
				{
					resetPayTask();
				}
				deleteEventUI();
				deleteSkateUI();
				deleteShopUI();
				setProfileUI();

				tab_profile.gotoAndStop(2);

				SEQUENCE = SEQ_PROFILE_DEF;
				BackgroundPending = true;
				tab_event.gotoAndStop(1);
				tab_skate.gotoAndStop(1);
				tab_shop.gotoAndStop(1);

				// The texture scroll is put back to its top each time the profile screen is built.
				tex_scroll.y = 0;

				// Places the skater by scale. For example, ajustScale 0.5 gives (1 - 0.5) * 3 - 2
				// = -0.5. A scale of 0 takes the else branch and gives -3, not the 1 the formula
				// would give.
				if (ajustScale != 0)
				{
					var position = skater_wear.GetComponent<Rigidbody>().transform.position;
					position.x = (1 - ajustScale) * 3 - 2;
					skater_wear.GetComponent<Rigidbody>().transform.position = position;
				}
				else
				{
					var position2 = skater_wear.GetComponent<Rigidbody>().transform.position;
					position2.x = -3;
					skater_wear.GetComponent<Rigidbody>().transform.position = position2;
				}
			}

			// Copies all five current equipment indices into the trial array before updateMaterial
			// runs. That order matters: the material is rebuilt from the restored indices, so no
			// trial choice stays visible.
			for (var i = 0; i < 5; i++)
			{
				GameData.tryEquipIndex[i] = GameData.currentEquipIndex[i];
			}
			this.updateMaterial();

			setHeadParam("init");
			FLG_YET_RESET = true;
		}

		/// <summary>
		/// First tap previews the tutorial; a second tap while SEQ_SKATE_PARK_TUTOR is still set
		/// confirms it. Unlike the park handlers, this one does not check the loading clip.
		/// </summary>
		public virtual void toTutor(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}
			
			mode_bmotion.gotoAndStop(1);
			mode_bcmotion.gotoAndStop(1);			
			
			if (SEQUENCE == SEQ_SKATE_PARK_TUTOR)
			{
				desidePark = DESIDE_TUTOR;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				// On confirming the tutorial, the three park bonus clips are cleared and got_t
				// shows gotBonus[0] + 1, so a stored value of 0 shows frame 1.
				got_b.gotoAndStop(1);
				got_a.gotoAndStop(1);
				got_s.gotoAndStop(1);

				got_t.gotoAndStop(GameData.gotBonus[0] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_TUTOR;
				BackgroundPending = true;

				// In preview, the chosen clip stops on frame 3 and every other choice on frame 2,
				// including the tutorial clip, which the park handlers set to 2.
				tutorial.gotoAndStop(3);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}		
		
		
		/// <summary>
		/// Same two-tap pattern as the other parks. mode_bcmotion shows frame 9 whenever
		/// lastParkCoin is below 50; otherwise it shows the same frame number as mode_bmotion.
		/// </summary>
		public virtual void toSunny(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(2);
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(2);
			
			if (SEQUENCE == SEQ_SKATE_PARK_SUNNY)
			{
				desidePark = DESIDE_SUNNY;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);

				// Each park reads its own three gotBonus entries for got_b, got_a and got_s: Sunny
				// uses 1 to 3, Night 4 to 6, Big 7 to 9, Sea 10 to 12, Steel 13 to 15, Garden 16
				// to 18 and Upper 20 to 22. got_t is set to frame 1.
				got_b.gotoAndStop(GameData.gotBonus[1] + 1);
				got_a.gotoAndStop(GameData.gotBonus[2] + 1);
				got_s.gotoAndStop(GameData.gotBonus[3] + 1);
				
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_SUNNY;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(3);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toNight(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(3);
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(3);

			if (SEQUENCE == SEQ_SKATE_PARK_NIGHT)
			{
				desidePark = DESIDE_NIGHT;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				got_b.gotoAndStop(GameData.gotBonus[4] + 1);
				got_a.gotoAndStop(GameData.gotBonus[5] + 1);
				got_s.gotoAndStop(GameData.gotBonus[6] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_NIGHT;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(3);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toBig(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(4);
			
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(4);
			
			if (SEQUENCE == SEQ_SKATE_PARK_BIG)
			{
				desidePark = DESIDE_BIG;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				got_b.gotoAndStop(GameData.gotBonus[7] + 1);
				got_a.gotoAndStop(GameData.gotBonus[8] + 1);
				got_s.gotoAndStop(GameData.gotBonus[9] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_BIG;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(3);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toSea(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(5);
			
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(5);
			
			if (SEQUENCE == SEQ_SKATE_PARK_SEA)
			{
				desidePark = DESIDE_SEA;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				got_b.gotoAndStop(GameData.gotBonus[10] + 1);
				got_a.gotoAndStop(GameData.gotBonus[11] + 1);
				got_s.gotoAndStop(GameData.gotBonus[12] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_SEA;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(3);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toSteel(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(6);
			
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(6);
			
			if (SEQUENCE == SEQ_SKATE_PARK_STEEL)
			{
				desidePark = DESIDE_STEEL;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				got_b.gotoAndStop(GameData.gotBonus[13] + 1);
				got_a.gotoAndStop(GameData.gotBonus[14] + 1);
				got_s.gotoAndStop(GameData.gotBonus[15] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_STEEL;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(3);
				garden.gotoAndStop(2);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toGarden(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(7);
			
			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(7);
			
			if (SEQUENCE == SEQ_SKATE_PARK_GARDEN)
			{
				desidePark = DESIDE_GARDEN;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				got_b.gotoAndStop(GameData.gotBonus[16] + 1);
				got_a.gotoAndStop(GameData.gotBonus[17] + 1);
				got_s.gotoAndStop(GameData.gotBonus[18] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_GARDEN;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(3);
				upper.gotoAndStop(2);
			}
		}

		public virtual void toUpper(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			mode_bmotion.gotoAndStop(8);

			if(GameData.lastParkCoin < 50)
				mode_bcmotion.gotoAndStop(9);
			else
				mode_bcmotion.gotoAndStop(8);
			
			if (SEQUENCE == SEQ_SKATE_PARK_UPPER)
			{
				desidePark = DESIDE_UPPER;
				park.play();
				SEQUENCE = SEQ_SKATE_PARK_OUT;
				got_t.gotoAndStop(1);
				// This park reads gotBonus entries 20 to 22, and toScoreAttack checks entry 22 for
				// the same park.
				got_b.gotoAndStop(GameData.gotBonus[20] + 1);
				got_a.gotoAndStop(GameData.gotBonus[21] + 1);
				got_s.gotoAndStop(GameData.gotBonus[22] + 1);
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_SKATE_PARK_UPPER;
				BackgroundPending = true;

				tutorial.gotoAndStop(2);

				sunnypark.gotoAndStop(2);
				nightroof.gotoAndStop(2);
				bigfloor.gotoAndStop(2);
				seadeck.gotoAndStop(2);
				steel.gotoAndStop(2);
				garden.gotoAndStop(2);
				upper.gotoAndStop(3);
			}
		}


		
		/// <summary>
		/// Event picks use the same two-tap pattern, but confirming plays parkevent and achieve
		/// instead of park and moves to SEQ_EVENT_PARK_OUT. mode_bmotion picks a separate frame
		/// when the language is "jp".
		/// </summary>
		public virtual void toTimeattack(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			if (GameData.language == "jp") {
				mode_bmotion.gotoAndStop(10);
			} else {
				mode_bmotion.gotoAndStop(9);
			}
		
			// Picks the mode_bcmotion frame, with each else bound to the nearest if. ep of 1000 or
			// more gives 15, or 16 for "jp", once eventPlayCount reaches 2, and 14 before that.
			// Below 1000 ep, three or more plays give 12, or 13 for "jp"; otherwise 11 with
			// flgBoost and 10 without. For example, ep 500, eventPlayCount 3 and language "en"
			// give frame 12.
			if(GameData.ep >= 1000)
			  if(GameData.eventPlayCount >= 2)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(16);
				else
					mode_bcmotion.gotoAndStop(15);
			  else
				mode_bcmotion.gotoAndStop(14);
			else if(GameData.eventPlayCount >= 3)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(13);
				else
					mode_bcmotion.gotoAndStop(12);
			else if(GameData.flgBoost)
				mode_bcmotion.gotoAndStop(11);
			else
				mode_bcmotion.gotoAndStop(10);

			if (SEQUENCE == SEQ_EVENT_PARK_TIMEATTACK)
			{
				desidePark = DESIDE_TIMEATTACK;
				parkevent.play();
				achieve.play();
				SEQUENCE = SEQ_EVENT_PARK_OUT;
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_EVENT_PARK_TIMEATTACK;
				BackgroundPending = true;

				timeattack.gotoAndStop(2);

				acrossthedeck.gotoAndStop(1);
				downhillspin.gotoAndStop(1);
			}
		}

		public virtual void toAcross(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			if (GameData.language == "jp") {
				mode_bmotion.gotoAndStop(12);
			} else {
				mode_bmotion.gotoAndStop(11);
			}

			if(GameData.ep >= 1000)
			  if(GameData.eventPlayCount >= 2)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(16);
				else
					mode_bcmotion.gotoAndStop(15);
			  else
				mode_bcmotion.gotoAndStop(14);
			else if(GameData.eventPlayCount >= 3)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(13);
				else
					mode_bcmotion.gotoAndStop(12);
			else if(GameData.flgBoost)
				mode_bcmotion.gotoAndStop(11);
			else
				mode_bcmotion.gotoAndStop(10);
			
			if (SEQUENCE == SEQ_EVENT_PARK_ACROSS)
			{
				desidePark = DESIDE_ACROSS;
				parkevent.play();
				achieve.play();
				SEQUENCE = SEQ_EVENT_PARK_OUT;
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_EVENT_PARK_ACROSS;
				BackgroundPending = true;

				timeattack.gotoAndStop(1);

				acrossthedeck.gotoAndStop(2);

				downhillspin.gotoAndStop(1);
			}
		}

		public virtual void toDownhill(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0)
			{
				return;
			}

			if (GameData.language == "jp") {
				mode_bmotion.gotoAndStop(14);
			} else {
				mode_bmotion.gotoAndStop(13);
			}
			
			if(GameData.ep >= 1000)
			  if(GameData.eventPlayCount >= 2)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(16);
				else
					mode_bcmotion.gotoAndStop(15);
			  else
				mode_bcmotion.gotoAndStop(14);
			else if(GameData.eventPlayCount >= 3)
				if(GameData.language == "jp")
					mode_bcmotion.gotoAndStop(13);
				else
					mode_bcmotion.gotoAndStop(12);
			else if(GameData.flgBoost)
				mode_bcmotion.gotoAndStop(11);
			else
				mode_bcmotion.gotoAndStop(10);
			
			if (SEQUENCE == SEQ_EVENT_PARK_DOWNHILL)
			{
				desidePark = DESIDE_DOWNHILL;
				parkevent.play();
				achieve.play();
				SEQUENCE = SEQ_EVENT_PARK_OUT;
				flgMotion = true;
			}
			else
			{
				SEQUENCE = SEQ_EVENT_PARK_DOWNHILL;
				BackgroundPending = true;

				timeattack.gotoAndStop(1);

				acrossthedeck.gotoAndStop(1);
				downhillspin.gotoAndStop(2);
			}
		}

		/// <summary>
		/// Blocked outright once currentHaveCoin reaches 9999999. In event mode, three checks can
		/// stop the start with alert 5: each one needs a full item list of 30 entries together with
		/// an ep range. For example, 30 pants with ep 5 stops the start, and 30 boards with ep 785
		/// does too.
		/// </summary>
		public virtual void toStart(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading ||  GameData.currentHaveCoin >= 9999999)
			{
				return;
			}
			if (SEQUENCE == SEQ_EVENT_MODE)
			{
				if (GameData.currentHavePants.length == 30 && GameData.ep < 10)
				{
					this.putOkAlert(5);
					return ;
				}
				if (GameData.currentHaveShirts.length == 30 && GameData.ep >= 40 && GameData.ep < 70)
				{
					this.putOkAlert(5);
					return ;
				}
				if (GameData.currentHaveBoard.length == 30 && ((GameData.ep >= 10 && GameData.ep < 40) ||(GameData.ep >= 770 && GameData.ep < 800)))
				{
					this.putOkAlert(5);
					return ;
				}
			}
			
			mode_start.gotoAndPlay(2);
			mode.gotoAndPlay(14);
			
			// From skate mode the chosen mode is always DESIDE_TUTOR; from event mode it copies
			// desidePark. flgMotion is set below even if SEQUENCE matched neither branch.
			if (SEQUENCE == SEQ_SKATE_MODE)
			{
				desideMode = DESIDE_TUTOR;
				SEQUENCE = SEQ_SKATE_MODE_OUT;
			}
			else if (SEQUENCE == SEQ_EVENT_MODE)
			{
				desideMode = desidePark;
				SEQUENCE = SEQ_EVENT_MODE_OUT;
			}

			flgMotion = true;
		}

		/// <summary>
		/// Refused for the tutorial and for the three event parks. For each skate park, it checks
		/// the item list tied to that park and the park's third bonus entry, the one got_s shows.
		/// If that list holds 30 entries and the bonus is still 0, alert 5 is shown instead of
		/// starting. For example, 30 shirts on Night with gotBonus[6] equal to 0 shows the alert.
		/// </summary>
		public virtual void toScoreAttack(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading || desidePark == DESIDE_TUTOR || desidePark == DESIDE_TIMEATTACK || desidePark == DESIDE_ACROSS || desidePark == DESIDE_DOWNHILL)
			{
				return;
			}
			if (GameData.currentHaveShirts.length == 30 && desidePark == DESIDE_NIGHT  && GameData.gotBonus[6] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHavePants.length == 30 && desidePark == DESIDE_SUNNY  && GameData.gotBonus[3] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHaveBoard.length == 30 && desidePark == DESIDE_BIG  && GameData.gotBonus[9] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHavePants.length == 30 && desidePark == DESIDE_SEA  && GameData.gotBonus[12] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHaveShirts.length == 30 && desidePark == DESIDE_STEEL  && GameData.gotBonus[15] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHaveBoard.length == 30 && desidePark == DESIDE_GARDEN  && GameData.gotBonus[18] == 0)
			{
				this.putOkAlert(5);
			}
			else if (GameData.currentHaveShoes.length == 30 && desidePark == DESIDE_UPPER  && GameData.gotBonus[22] == 0)
			{
				this.putOkAlert(5);
			}
			else
			{
				// The coin cap is checked only after the bonus checks, so alert 5 can still appear
				// at the cap.
				if (GameData.currentHaveCoin >= 9999999) { return; } 
				
				mode_score.gotoAndPlay(2);
				mode.gotoAndPlay(14);
				desideMode = DESIDE_SCORE;
				SEQUENCE = SEQ_SKATE_MODE_OUT;

				flgMotion = true;
			}
		}

		public virtual void toFreeRide(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading || desidePark == DESIDE_TUTOR || desidePark == DESIDE_TIMEATTACK || desidePark == DESIDE_ACROSS || desidePark == DESIDE_DOWNHILL)
			{
				return;
			}
			
			mode_free.gotoAndPlay(2);
			mode.gotoAndPlay(14);
			desideMode = DESIDE_FREE;
			SEQUENCE = SEQ_SKATE_MODE_OUT;

			flgMotion = true;
		}

		/// <summary>
		/// Has three outcomes. With no saved score or record for the chosen park, it opens the quit
		/// clip: flgQuit is 37 for event parks and 36 for skate parks. With a record but an empty
		/// user name, it leaves through the mode OUT sequence with DESIDE_RANK. Otherwise it shows
		/// the loading view and sets flgRankInfo to 4.
		/// </summary>
		public virtual void toRanking(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading || desidePark == DESIDE_TUTOR)
			{
				return;
			}

			if ((desidePark == DESIDE_SUNNY && GameData.scoreSunny == 0) || (desidePark == DESIDE_NIGHT && GameData.scoreNight == 0) || (desidePark == DESIDE_BIG && GameData.scoreBig == 0) || (desidePark == DESIDE_SEA && GameData.scoreSea == 0) || (desidePark == DESIDE_STEEL && GameData.scoreSteel == 0) || (desidePark == DESIDE_GARDEN && GameData.scoreGarden == 0) || (desidePark == DESIDE_UPPER && GameData.scoreUpper == 0) || (desidePark == DESIDE_TIMEATTACK && GameData.recordTimeattack == 0) || (desidePark == DESIDE_ACROSS && GameData.recordAcross == 0) || (desidePark == DESIDE_DOWNHILL && GameData.recordDownhill == 0))
			{
				if (desidePark == DESIDE_TIMEATTACK || desidePark == DESIDE_ACROSS || desidePark == DESIDE_DOWNHILL)
				{
					this.flgQuit = 37;
				}
				else
				{
					this.flgQuit = 36;
				}
				this.stage.addChild(this.quit);
				this.quit.x = this.x_quit;
				// preSeq is saved only when SEQ_QUIT is not already current, so opening the quit
				// clip twice does not overwrite the sequence to return to. onBoost and onGotBonus
				// follow the same rule.
				if (SEQUENCE != SEQ_QUIT)
				{
					this.preSeq = SEQUENCE;
				}
				SEQUENCE = SEQ_QUIT;
				this.quit.gotoAndStop(this.flgQuit);
			}
			else if (GameData.userName == String.Empty)
			{
				mode.gotoAndPlay(14);
				desideMode = DESIDE_RANK;
				if (desidePark == DESIDE_TIMEATTACK || desidePark == DESIDE_ACROSS || desidePark == DESIDE_DOWNHILL)
				{
					SEQUENCE = SEQ_EVENT_MODE_OUT;
				}
				else
				{
					SEQUENCE = SEQ_SKATE_MODE_OUT;
				}

				flgMotion = true;
			}
			else
			{
				showLoadingDb();
				GameData.flgRankInfo = 4;	
			}
		}

		public virtual void onPressPark(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}

			// Records where the drag started, both the touch y and the list's y, for onMovePark
			// and onUpPark to measure against.
			this.flgMovePark = true;
			this.parkFirstTouchY = e.stageY;
			this.parkFirstY = park.y;
		}

		public virtual void onMovePark(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}
			if (!this.flgMovePark)
			{
				return;
			}

			// The new y is the start y plus the finger's travel. For example, start y 100, first
			// touch 300 and current touch 250 give 50. A value above mode.y or below displayHeight
			// - park.height - 20 is not applied at all, so the list stays at its last accepted y
			// rather than snapping to the limit.
			float movY = this.parkFirstY + (e.stageY - this.parkFirstTouchY);
			if (!(movY > mode.y) && !(movY < displayHeight - this.park.height - 20))
			{
				park.y = movY;
			}
		}

		public virtual void onUpPark(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}
			// The drag ends on every release that passes the guard. A release more than 10 pixels
			// from the first touch counts as a scroll and selects nothing.
			this.flgMovePark = false;

			if (Math.Abs(this.parkFirstTouchY - e.stageY) > 10)
			{
				return;
			}
			
			// Maps the tapped clip to its handler. Each handler repeats its own guard, and any
			// other target falls through with no effect.
			if (e.currentTarget == this.tutorial)
			{
				toTutor(e);
			}
			else if (e.currentTarget == this.sunnypark)
			{
				toSunny(e);
			}
			else if (e.currentTarget ==this.nightroof)
			{
				toNight(e);
			}
			else if (e.currentTarget == this.bigfloor)
			{
				toBig(e);
			}
			else if (e.currentTarget == this.seadeck)
			{
				toSea(e);
			}
			else if (e.currentTarget == this.steel)
			{
				toSteel(e);
			}
			else if (e.currentTarget == this.garden)
			{
				toGarden(e);
			}
			else if (e.currentTarget == this.upper)
			{
				toUpper(e);
			}
			else if (e.currentTarget == this.timeattack)
			{
				toTimeattack(e);
			}
			else if (e.currentTarget == this.acrossthedeck)
			{
				toAcross(e);
			}
			else if (e.currentTarget == this.downhillspin)
			{
				toDownhill(e);
			}
		}
		
		/// <summary>
		/// Does nothing if boost is already on. The quit clip with flgQuit 13 opens only when the
		/// chosen event matches eventTodayPark: 1 for timeattack, 2 for across, 0 for downhill. Any
		/// other pairing leaves the screen unchanged.
		/// </summary>
		public virtual void onBoost(MouseEvent e)
		{
			if (GameData.flgBoost)
			{
				return;
			}
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}
			if ((desidePark == DESIDE_TIMEATTACK && GameData.eventTodayPark == 1) || (desidePark == DESIDE_ACROSS && GameData.eventTodayPark == 2) || (desidePark == DESIDE_DOWNHILL && GameData.eventTodayPark == 0))
			{
				this.stage.addChild(this.quit);
				this.quit.x = this.x_quit;
				if (SEQUENCE != SEQ_QUIT)
				{
					preSeq = SEQUENCE;
				}
				SEQUENCE = SEQ_QUIT;
				this.flgQuit = 13;
				this.quit.gotoAndStop(this.flgQuit);
			}
		}

		public virtual void onGotBonus(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}
			// Each skate park has a base flgQuit: tutorial 14, Sunny 15, Night 18, Big 21, Sea 24,
			// Steel 27, Garden 30, Upper 33. Event parks return here. got_a adds 1 and got_s adds
			// 2, so Night with got_s gives 20.
			if (desidePark == DESIDE_TUTOR)
			{
				this.flgQuit = 14;
			}
			else if (desidePark == DESIDE_SUNNY)
			{
				this.flgQuit = 15;
			}
			else if (desidePark == DESIDE_NIGHT)
			{
				this.flgQuit = 18;
			}
			else if (desidePark == DESIDE_BIG)
			{
				this.flgQuit = 21;
			}
			else if (desidePark == DESIDE_SEA)
			{
				this.flgQuit = 24;
			}
			else if (desidePark == DESIDE_STEEL)
			{
				this.flgQuit = 27;
			}
			else if (desidePark == DESIDE_GARDEN)
			{
				this.flgQuit = 30;
			}
			else if (desidePark == DESIDE_UPPER)
			{
					this.flgQuit = 33;
			}
			else
			{
				return;
			}
			if (e.currentTarget == this.got_a)
			{
				this.flgQuit++;
			}
			else if (e.currentTarget == this.got_s)
			{
				this.flgQuit += 2;
			}
			
			// Keeps the tapped bonus clip in BonusGotButton; this cast assumes currentTarget is a
			// MovieClip.
			BonusGotButton = (MovieClip)e.currentTarget;
			this.stage.addChild(this.quit);
			this.quit.x = this.x_quit;
			if (SEQUENCE != SEQ_QUIT)
			{
				this.preSeq = SEQUENCE;
			}
			SEQUENCE = SEQ_QUIT;
			// The quit clip's frame matches flgQuit except for 27 and 30, which show each other's
			// frame while flgQuit keeps its own value.
			if (this.flgQuit == 27)
			{
				this.quit.gotoAndStop(30);
			}
			else if (this.flgQuit == 30)
			{
				this.quit.gotoAndStop(27);
			}
			else
			{
				this.quit.gotoAndStop(this.flgQuit);
			}
		}

		public virtual void onRollToB(MouseEvent e)
		{
			if (flgMotion || flgQuit != 0 || loading.x == x_loading)
			{
				return;
			}
			// Walks all five name slots. The tapped slot either starts its W clip and moves U and
			// D to frame 2, when W is on frame 1, or steps its N clip one frame, wrapping from 41
			// back to 1. For example, frame 7 goes to 8 and frame 41 goes to 1. Every other slot
			// resets W, U and D to frame 1.
			for (var i = 0; i < 5; i++)
			{
				if (e.currentTarget == this.aryNameU[i])
				{
					if (this.aryNameW[i].currentFrame == 1)
					{
						this.aryNameW[i].gotoAndPlay(1);
						this.aryNameU[i].gotoAndStop(2);
						this.aryNameD[i].gotoAndStop(2);
					}
					else if (this.aryNameN[i].currentFrame == 41)
					{
						this.aryNameN[i].gotoAndStop(1);
					}
					else
					{
						this.aryNameN[i].gotoAndStop(this.aryNameN[i].currentFrame + 1);
					}
					// Marks the tapped slot in flgAryRollToB and zeroes rollCnt on each tap,
					// whichever branch ran.
					this.flgAryRollToB[i] = true;
					this.rollCnt = 0;
				}
				else
				{
					aryNameW[i].gotoAndStop(1);
					aryNameU[i].gotoAndStop(1);
					aryNameD[i].gotoAndStop(1);
				}
			}
			// Any name change puts nameOkBtn back on frame 1 if it was on another frame.
			if (this.nameOkBtn.currentFrame != 1)
			{
				this.nameOkBtn.gotoAndStop(1);
			}
		}
	}
