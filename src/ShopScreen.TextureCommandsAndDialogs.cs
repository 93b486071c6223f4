/*
 * Handles taps on the shop's item buttons, its command buttons and its confirmation dialog,
 * keeping all state in movie-clip frames and flags rather than separate fields. Each tex_btn_ary
 * button's current frame is its state: 1 unselected, 2 selected, 3 marked by recycle, 4 marked by
 * sell, 5 tapped while recycling. com_motion's frame decides which commands respond, and flgQuit
 * names the open dialog. Opening a dialog adds quit to the stage, saves SEQUENCE in preSeq and
 * switches to SEQ_QUIT; the close handlers restore SEQUENCE, park quit at x 10000, remove it and
 * zero flgQuit. Slot indices are shirts 0, cap 1, pants 2, board 3, shoes 4.
 */
using UnityEngine;

using pumpkin.events;

public partial class ShopScreen : MonoBehaviour {

	/// <summary>
	/// Mouse-up on an item button, paired with a press that stored texFirstTouchY; -10000 means no
	/// press is pending.
	/// </summary>
	public void onUpTex(MouseEvent e) {
		
		if (flgMotion==true || flgQuit!=0 || loading.x == x_loading) return;
		if (texFirstTouchY == -10000) return;
		
		// Index of an earlier button that was selected and has just been cleared in this loop, so
		// an empty slot tap can restore it.
		int off = -1;
		// A vertical move of 10 or more pixels is treated as a scroll and ignored, and the pending
		// press is kept.
		if (Mathf.Abs(texFirstTouchY-e.stageY)>=10) {
			return;
		} else {
			texFirstTouchY = -10000;
			for (int i=0; i<tex_btn_ary.Length; i++){
				if (tex_btn_ary[i]==e.currentTarget) {
					// Tapping past the owned items of the current kind restores the earlier
					// selection and stops; only buttons before i can be restored, because the loop
					// breaks here.
					if (MaterialKind=="shirts" && GameData.currentHaveShirts.length<=i) {
						if (off>-1) tex_btn_ary[off].gotoAndStop(2);
						break;
					}
					if (MaterialKind=="pants" && GameData.currentHavePants.length<=i) {
						if (off>-1) tex_btn_ary[off].gotoAndStop(2);
						break;
					}
					if (MaterialKind=="board" && GameData.currentHaveBoard.length<=i) {
						if (off>-1) tex_btn_ary[off].gotoAndStop(2);
						break;
					}
					if (MaterialKind=="cap" && GameData.currentHaveCap.length<=i) {
						if (off>-1) tex_btn_ary[off].gotoAndStop(2);
						break;
					}
					if (MaterialKind=="shoes" && GameData.currentHaveShoes.length<=i) {
						if (off>-1) tex_btn_ary[off].gotoAndStop(2);
						break;
					}
					// Frame 3 is the recycle mode set by toComRecycle, where an already marked
					// button is ignored.
					if (com_motion.currentFrame == 3) {
						if (tex_btn_ary[i].currentFrame == 3) return;
						if (MaterialKind=="shirts"){
							// An item is skipped in recycle mode when all three params reach at
							// least its base itemParam plus 50, e.g. base 10, 20, 30 with params
							// 60, 70, 80.
							if (GameData.paramHaveShirts[i,0]>=GameData.itemParam[(int)GameData.currentHaveShirts[i],0]+50 && GameData.paramHaveShirts[i,1]>=GameData.itemParam[(int)GameData.currentHaveShirts[i],1]+50 && GameData.paramHaveShirts[i,2]>=GameData.itemParam[(int)GameData.currentHaveShirts[i],2]+50) return;
						}
						else if (MaterialKind=="pants"){
							if (GameData.paramHavePants[i,0]>=GameData.itemParam[(int)GameData.currentHavePants[i],0]+50 && GameData.paramHavePants[i,1]>=GameData.itemParam[(int)GameData.currentHavePants[i],1]+50 && GameData.paramHavePants[i,2]>=GameData.itemParam[(int)GameData.currentHavePants[i],2]+50) return;
						}
						else if (MaterialKind=="board"){
							if (GameData.paramHaveBoard[i,0]>=GameData.itemParam[(int)GameData.currentHaveBoard[i],0]+50 && GameData.paramHaveBoard[i,1]>=GameData.itemParam[(int)GameData.currentHaveBoard[i],1]+50 && GameData.paramHaveBoard[i,2]>=GameData.itemParam[(int)GameData.currentHaveBoard[i],2]+50) return;
						}
						else if (MaterialKind=="cap"){
							if (GameData.paramHaveCap[i,0]>=GameData.itemParam[(int)GameData.currentHaveCap[i],0]+50 && GameData.paramHaveCap[i,1]>=GameData.itemParam[(int)GameData.currentHaveCap[i],1]+50 && GameData.paramHaveCap[i,2]>=GameData.itemParam[(int)GameData.currentHaveCap[i],2]+50) return;
						}
						else if (MaterialKind=="shoes"){
							if (GameData.paramHaveShoes[i,0]>=GameData.itemParam[(int)GameData.currentHaveShoes[i],0]+50 && GameData.paramHaveShoes[i,1]>=GameData.itemParam[(int)GameData.currentHaveShoes[i],1]+50 && GameData.paramHaveShoes[i,2]>=GameData.itemParam[(int)GameData.currentHaveShoes[i],2]+50) return;
						}
					}
					tex_btn_ary[i].gotoAndStop(2);
					// Outside recycle mode the commands show frame 2, then become frame 1 if this
					// item is already equipped, or frame 4 if isItemVal returns 0.
					if (com_motion.currentFrame != 3) com_motion.gotoAndStop(2);
					if (MaterialKind=="shirts") {
						FLG_YET_SHIRTS = true;
						texID = (int)GameData.currentHaveShirts[i];
						GameData.tryEquipIndex[0] = i;
						if (com_motion.currentFrame != 3) {
							if (GameData.currentEquipIndex[0] == i) com_motion.gotoAndStop(1);
							else if (isItemVal(GameData.currentHaveShirts[i]) == 0)com_motion.gotoAndStop(4);
						}
					}
					else if (MaterialKind=="pants") {
						FLG_YET_PANTS = true;
						texID = (int)GameData.currentHavePants[i];
						GameData.tryEquipIndex[2] = i;
						if (com_motion.currentFrame != 3) {
							if (GameData.currentEquipIndex[2] == i) com_motion.gotoAndStop(1);
							else if (isItemVal(GameData.currentHavePants[i]) == 0)com_motion.gotoAndStop(4);
						}
					}
					else if (MaterialKind=="board") {
						FLG_YET_BOARD = true;
						texID = (int)GameData.currentHaveBoard[i];
						GameData.tryEquipIndex[3] = i;
						if (com_motion.currentFrame != 3) {
							if (GameData.currentEquipIndex[3] == i) com_motion.gotoAndStop(1);
							else if (isItemVal(GameData.currentHaveBoard[i]) == 0)com_motion.gotoAndStop(4);
						}
					}
					else if (MaterialKind=="cap") {
						FLG_YET_CAP = true;
						texID = (int)GameData.currentHaveCap[i];
						GameData.tryEquipIndex[1] = i;
						if (com_motion.currentFrame != 3) {
							if (GameData.currentEquipIndex[1] == i) com_motion.gotoAndStop(1);
							else if (isItemVal(GameData.currentHaveCap[i]) == 0)com_motion.gotoAndStop(4);
						}
					}
					else if (MaterialKind=="shoes") {
						FLG_YET_SHOES = true;
						texID = (int)GameData.currentHaveShoes[i];
						GameData.tryEquipIndex[4] = i;
						if (com_motion.currentFrame != 3) {
							if (GameData.currentEquipIndex[4] == i) com_motion.gotoAndStop(1);
							else if (isItemVal(GameData.currentHaveShoes[i]) == 0)com_motion.gotoAndStop(4);
						}
					}
					// Shows the stats as if the tapped item, now in tryEquipIndex, were worn.
					setHeadParam("try");
					
					// In recycle mode the tap opens dialog 4, and toQuitNo later reverts it.
					if (com_motion.currentFrame == 3) {
						tex_btn_ary[i].gotoAndStop(5);
						stage.addChild(quit);
						quit.x = x_quit;
						// preSeq is saved only once, so a second dialog can't overwrite the
						// sequence to return to.
						if (SEQUENCE != SEQ_QUIT)preSeq = SEQUENCE;
						SEQUENCE = SEQ_QUIT;
						flgQuit = 4;
						quit.gotoAndStop(flgQuit);
					}
				} else if (tex_btn_ary[i].currentFrame != 6 && tex_btn_ary[i].currentFrame != 3 && com_motion.currentFrame != 3) {
					if (tex_btn_ary[i].currentFrame == 2) off = i;
					tex_btn_ary[i].gotoAndStop(1);
				}
			}
		}
	}
	
	public void toComOk(MouseEvent e) {
	}
	
	/// <summary>
	/// Only works when the command bar is at frame 2 or 4, and equips the kind of each selected
	/// button.
	/// </summary>
	public void toComEquip(MouseEvent e) {
		
		if (flgMotion==true || flgQuit!=0 || loading.x == x_loading) return;
		
		if (com_motion.currentFrame != 2 && com_motion.currentFrame != 4) return;
		for (int i=0; i<tex_btn_ary.Length; i++) {
			if (tex_btn_ary[i].currentFrame == 2){
				if (MaterialKind=="shirts") GameData.changeEquip(0);
				else if (MaterialKind=="pants") GameData.changeEquip(2);
				else if (MaterialKind=="board") GameData.changeEquip(3);
				else if (MaterialKind=="cap") GameData.changeEquip(1);
				else if (MaterialKind=="shoes") GameData.changeEquip(4);
			}
		}
		com_motion.gotoAndStop(1);
		setHeadParam("init");
	}
	
	/// <summary>
	/// Enters recycle mode, first showing alert 8 on the first recycle, and marks the selected
	/// button with frame 3.
	/// </summary>
	public void toComRecycle(MouseEvent e) {
		if (flgMotion==true || flgQuit!=0 || loading.x == x_loading) return;
		
		if (com_motion.currentFrame != 2) return;
		if (GameData.isFirstRecycle) putOkAlert(8);
		com_motion.gotoAndStop(3);
		
		for (int i=0; i<tex_btn_ary.Length; i++) {
			if (tex_btn_ary[i].currentFrame == 2){
				tex_btn_ary[i].gotoAndStop(3);
			}
		}
	}
	
	/// <summary>
	/// Marks the selected button for sale and opens dialog 2 or 3, chosen by the value isItemVal
	/// gives for texID, 100 or 1000.
	/// </summary>
	public void toComSell(MouseEvent e) {
		if (flgMotion==true || flgQuit!=0 || loading.x == x_loading) return;
		
		if (com_motion.currentFrame != 2) return;
		for (int i=0; i<tex_btn_ary.Length; i++) {
			if (tex_btn_ary[i].currentFrame == 2){
				tex_btn_ary[i].gotoAndStop(4);
				stage.addChild(quit);
				quit.x = x_quit;
				if (SEQUENCE != SEQ_QUIT)preSeq = SEQUENCE;
				SEQUENCE = SEQ_QUIT;
				int it = isItemVal(texID);
				if (it == 100) flgQuit = 2;
				else if (it == 1000) flgQuit = 3;
				quit.gotoAndStop(flgQuit);
			}
		}
	}
	
	/// <summary>
	/// Handles dialogs 0 to 4 and 13; higher ones belong to toQuitOk, toQuitOn or toQuitOff.
	/// </summary>
	public void toQuitNo(MouseEvent e) {
		if (flgQuit > 4 && flgQuit != 13 ) return;
		SEQUENCE = preSeq;
		if (flgQuit == 1) {
			if (gettingCoin>0) resetPayTask();
		} else if (flgQuit == 2 || flgQuit == 3) {
			// Cancelling a sale puts the marked button back to selected.
			for (int j=0; j<tex_btn_ary.Length; j++) {
				if (tex_btn_ary[j].currentFrame == 4){
					tex_btn_ary[j].gotoAndStop(2);
				}
			}
		} else if (flgQuit == 4) {
			// Cancelling a recycle resets the tried slot to the equipped index, rebuilds the list
			// of that kind and restores the stats.
			for (int k=0; k<tex_btn_ary.Length; k++) {
				if (tex_btn_ary[k].currentFrame == 3){
					if (MaterialKind=="shirts") {
						GameData.tryEquipIndex[0] = GameData.currentEquipIndex[0];
						toEachTexture("shirts");
					}
					else if(MaterialKind=="pants") {
						GameData.tryEquipIndex[2] = GameData.currentEquipIndex[2];
						toEachTexture("pants");
					}
					else if(MaterialKind=="board") {
						GameData.tryEquipIndex[3] = GameData.currentEquipIndex[3];
						toEachTexture("board");
					}
					else if(MaterialKind=="cap") {
						GameData.tryEquipIndex[1] = GameData.currentEquipIndex[1];
						toEachTexture("cap");
					}
					else if(MaterialKind=="shoes") {
						GameData.tryEquipIndex[4] = GameData.currentEquipIndex[4];
						toEachTexture("shoes");
					}
					
					setHeadParam("init");
					FLG_YET_RESET = true;
				}
			}
			com_motion.gotoAndStop(1);
		}
		// The dialog is moved off screen as well as removed.
		quit.x = 10000;
		stage.removeChild(quit);
		flgQuit = 0;
	}
	
	/// <summary>
	/// Has no event parameter, and ignores dialogs 1 to 4, 13 and the bonus dialogs, which are
	/// closed elsewhere.
	/// </summary>
	public void toQuitOk() {
		if (flgQuit > 0 && flgQuit <= 4 ) return;
		if (flgQuit == 13) return;
		
		if (flgQuit == 15 || flgQuit == 18 || flgQuit == 24 || flgQuit == 27 || flgQuit == 30 || flgQuit == 33) return;

		quit.x = 10000;
		stage.removeChild(quit);
		SEQUENCE = preSeq;
		// Dialog 7 grants 500 coins and dialog 39 grants 100; each records its reward flag and
		// plays the park clip from frame 41.
		if (flgQuit == 7 ) {
			GameData.setCoinFluct(500);
			GameData.setGotWLB();
			setCoin();
			otoui.playCheen();
			park.x = x_park;
			park.gotoAndPlay(41);
		} else if (flgQuit == 39 ) {
			GameData.setCoinFluct(100);
			GameData.setGotDLB();
			setCoin();
			otoui.playCheen();

			park.x = x_park;
			park.gotoAndPlay(41);
		} else if (flgQuit == 41) {
			setCoin();
			otoui.playCheen();
		} 
		flgQuit = 0;
	}
	
	/// <summary>
	/// Accepts a bonus; the guards leave only dialogs 15, 18, 24, 27, 30 and 33, which map to bonus
	/// ids 1, 4, 10, 13, 16 and 20.
	/// </summary>
	public void toQuitOn(MouseEvent e) {
		if (flgQuit < 15 ) return;
		
		if (flgQuit == 16 || flgQuit == 17 || flgQuit == 19 || flgQuit == 20 || flgQuit == 21 || flgQuit == 22 || flgQuit == 23 || flgQuit == 25 || flgQuit == 26 || flgQuit == 28 || flgQuit == 29 || flgQuit == 31 || flgQuit == 32 || flgQuit >= 34) return;
		
		quit.x = 10000;
		stage.removeChild(quit);
		com_motion.gotoAndStop(1);
		FLG_YET_RESET = true;
		SEQUENCE = preSeq;
		if (flgQuit == 15) {
			GameData.setGotBonus(1);
		} else if (flgQuit == 18){
			GameData.setGotBonus(4);
		} else if (flgQuit == 24) {
			GameData.setGotBonus(10);
		} else if (flgQuit == 27) {
			GameData.setGotBonus(13);
		} 
		else if (flgQuit == 30) {
			GameData.setGotBonus(16);
		} 
		else if (flgQuit == 33) {
			GameData.setGotBonus(20);
		} 
		// Frame 2 of BonusGotButton follows acceptance, and toQuitOff uses frame 3.
		BonusGotButton.gotoAndStop(2);
		flgQuit = 0;
	}
	/// <summary>
	/// Mirrors toQuitOn for the same six dialogs, but records the bonus with setGotBonusOff.
	/// </summary>
	public void toQuitOff(MouseEvent e) {
		if (flgQuit < 15) return;
		
		if (flgQuit == 16 || flgQuit == 17 || flgQuit == 19 || flgQuit == 20 || flgQuit == 21 || flgQuit == 22 || flgQuit == 23 || flgQuit == 25 || flgQuit == 26 || flgQuit == 28 || flgQuit == 29 || flgQuit == 31 || flgQuit == 32 || flgQuit >= 34) return;
		
		quit.x = 10000;
		stage.removeChild(quit);
		com_motion.gotoAndStop(1);
		FLG_YET_RESET = true;
		SEQUENCE = preSeq;
		if (flgQuit == 15) {
			GameData.setGotBonusOff(1);
		} else if (flgQuit == 18){
			GameData.setGotBonusOff(4);
		} else if (flgQuit == 24) {
			GameData.setGotBonusOff(10);
		} else if (flgQuit == 27) {
			GameData.setGotBonusOff(13);
		} 
		else if (flgQuit == 30) {
			GameData.setGotBonusOff(16);
		} 
		else if (flgQuit == 33) {
			GameData.setGotBonusOff(20);
		} 
		BonusGotButton.gotoAndStop(3);
		flgQuit = 0;
	}
}
