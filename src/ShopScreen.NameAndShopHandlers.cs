public partial class ShopScreen : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Handles a press on one of the five name slots. Only the pressed slot changes: if its W clip
    /// is on frame 1, W plays and U and D go to frame 2; otherwise its N clip steps back one frame.
    /// Every other slot has W, U and D reset to frame 1.
    /// </summary>
    public virtual  void  onRollToSpace ( pumpkin.events.MouseEvent e  )  {
        // Input is ignored while a motion plays, while an OK alert is up (flgQuit non-zero), or
        // while the loading overlay sits at x_loading.
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        for (int i = 0; i < 5; i++)
        {
            if (e.currentTarget == aryNameD[i])
            {
                if (aryNameW[i].currentFrame == 1)
                {
                    aryNameW[i].gotoAndPlay(1);
                    aryNameU[i].gotoAndStop(2);
                    aryNameD[i].gotoAndStop(2);
                }
                else if (aryNameN[i].currentFrame == 1)
                {
                    // Stepping back wraps from frame 1 to frame 41. For example, frame 3 becomes
                    // 2, but frame 1 becomes 41.
                    aryNameN[i].gotoAndStop(41);
                }
                else
                {
                    aryNameN[i].gotoAndStop(aryNameN[i].currentFrame - 1);
                }
                // Marks this slot as rolling and restarts rollCnt. onStopRoll clears this flag
                // again.
                flgAryRollToSpace[i] = true;
                rollCnt = 0;
            }
            else
            {
                aryNameW[i].gotoAndStop(1);
                aryNameU[i].gotoAndStop(1);
                aryNameD[i].gotoAndStop(1);
            }
        }
        // Any slot press puts the OK button back on frame 1, so onNameOk needs its two presses
        // again before the name is committed.
        if(nameOkBtn.currentFrame != 1)
            nameOkBtn.gotoAndStop(1);
    }
    /// <summary>
    /// Has no guard, so it always clears both roll flags on all five slots, whatever state the
    /// screen is in.
    /// </summary>
    public virtual  void  onStopRoll ( pumpkin.events.MouseEvent e  )  {
        for (int i = 0; i < 5; i++)
        {
            flgAryRollToB[i] = false;
            flgAryRollToSpace[i] = false;
        }
    }
    /// <summary>
    /// Confirms the name in two presses. The first press (OK button on frame 1) resets the slot
    /// buttons and moves the OK button to frame 3 for "jp" or frame 2 otherwise. The next press
    /// builds and stores the name.
    /// </summary>
    public virtual  void  onNameOk ( pumpkin.events.MouseEvent e  )  {
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        if (nameOkBtn.currentFrame == 1)
        {
            for (int i = 0; i < 5; i++)
            {
                aryNameW[i].gotoAndStop(1);
                aryNameU[i].gotoAndStop(1);
                aryNameD[i].gotoAndStop(1);
            }
            if(GameData.language == "jp")
                nameOkBtn.gotoAndStop(3);
            else
                nameOkBtn.gotoAndStop(2);
        }
        else
        {
            string str = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                // Each slot's N frame number indexes charName directly. For example, slot frames
                // 3,1,5,2,4 give charName[3]+charName[1]+charName[5]+charName[2]+charName[4].
                str += charName[aryNameN[i].currentFrame];
            }
            UnityEngine.Debug.Log(str);
            // The five-character name goes into GameData.kariName. The loading overlay is then
            // shown and flgRankInfo is set to 4.
            GameData.kariName = str;
            showLoadingDb();
            GameData.flgRankInfo = 4;
        }
    }
    
    /// <summary>
    /// Frame 9 of box100 is treated as the selected state, so a second press opens the 100 item
    /// list. The first press plays the box, flips its see/get buttons to frame 2 and marks a motion
    /// as running.
    /// </summary>
    public virtual  void  toBox100 ( pumpkin.events.MouseEvent e  )  {
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        if (box100.currentFrame == 9)
        {
            toSee100Items();
        }
        else
        {
            box100.gotoAndPlay(1);
            box100_see.gotoAndStop(2);
            box100_get.gotoAndStop(2);
            flgMotion = true;
            // If the 1000 box was the one selected, it is played from frame 9 and its buttons are
            // set to frame 2, before this box becomes the selected sequence.
            if (SEQUENCE == SEQ_SHOP_BOX1000_CHANGE)
            {
                box1000.gotoAndPlay(9);
                box1000_see.gotoAndStop(2);
                box1000_get.gotoAndStop(2);
            }
            SEQUENCE = SEQ_SHOP_BOX100_CHANGE;
        }
    }
    /// <summary>
    /// Mirrors toBox100 with the two boxes swapped.
    /// </summary>
    public virtual  void  toBox1000 ( pumpkin.events.MouseEvent e  )  {
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        if (box1000.currentFrame == 9)
        {
            toSee1000Items();
        }
        else
        {
            box1000.gotoAndPlay(1);
            box1000_see.gotoAndStop(2);
            box1000_get.gotoAndStop(2);
            flgMotion = true;
            if (SEQUENCE == SEQ_SHOP_BOX100_CHANGE)
            {
                box100.gotoAndPlay(9);
                box100_see.gotoAndStop(2);
                box100_get.gotoAndStop(2);
            }
            SEQUENCE = SEQ_SHOP_BOX1000_CHANGE;
        }
    }
    public virtual  void  toBuyCoin ( pumpkin.events.MouseEvent e  )  {
        // Buying is also refused once the player already holds 9999999 coins or more.
        if(flgMotion || flgQuit != 0 || loading.x == x_loading || GameData.currentHaveCoin >= 9999999)
            return;
        SEQUENCE = SEQ_SHOP_BOXSELECT_OUT;
        box_select.gotoAndPlay(1);
        flgMotion = true;
        // flgItems 0 marks the coin view as the target of the box_select transition, unlike 1 to
        // 4, which the item views and box openings set.
        flgItems = 0;
    }
    /// <summary>
    /// Maps the pressed coin bar to an amount (300, 2000, 7000 or 18000) and passes it to
    /// BillingService.billingCoin. The loading overlay stays up until paySuccess or resetPayTask
    /// hides it.
    /// </summary>
    public virtual  void  toPay ( pumpkin.events.MouseEvent e  )  {
        UnityEngine.Debug.Log("toPay");
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        // A pending amount from an earlier purchase is discarded before a new one starts.
        // resetPayTask hides the overlay, and it is shown again on the next line.
        if(gettingCoin > 0)
            resetPayTask();
        showLoadingDb();
        if (e.currentTarget == coin_bar_a)
            gettingCoin = 300;
        else if (e.currentTarget == coin_bar_b)
            gettingCoin = 2000;
        else if (e.currentTarget == coin_bar_c)
            gettingCoin = 7000;
        else if (e.currentTarget == coin_bar_d)
            gettingCoin = 18000;
        BillingService.billingCoin(gettingCoin);
    }
    public virtual  void  paySuccess (  )  {
        UnityEngine.Debug.Log("paySuccess");
        // The pending amount is credited before it is zeroed. Swapping these two lines would
        // credit 0 coins.
        GameData.setCoinFluct(gettingCoin);
        gettingCoin = 0;
        // Any successful purchase also sets the no-ad flag, if it is not already set.
        if(!GameData.flgNoAd)
            GameData.setFlgNoAd();
        setCoin();
        otoui.playCheen();
        hideLoadingDb();
    }
    /// <summary>
    /// Drops the pending purchase amount and hides the loading overlay. It is called by toPay and
    /// leaves the coin balance unchanged.
    /// </summary>
    public virtual  void  resetPayTask (  )  {
        UnityEngine.Debug.Log("resetPayTask");
        gettingCoin = 0;
        hideLoadingDb();
    }

    /// <summary>
    /// Opens the 100 box item list. The preview shows the first entry of itemTex100Ary, and that id
    /// also indexes viewItemTexAry to build the "ui/itemview/" path. The check does not look at the
    /// loading overlay, unlike the press handlers.
    /// </summary>
    public virtual  void  toSee100Items (  )  {
        if(flgMotion || flgQuit != 0)
            return;
        SEQUENCE = SEQ_SHOP_BOXSELECT_OUT;
        box_select.gotoAndPlay(1);
        flgMotion = true;
        flgItems = 1;
        
        setViewParam(System.Convert.ToInt32(GameData.itemTex100Ary[0]));
        items_view_item.graphics.clear();
        items_view_item.graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("ui/itemview/" + GameData.viewItemTexAry[System.Convert.ToInt32(GameData.itemTex100Ary[0])])),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,500,500));

        items_view_bg.gotoAndStop(1);
        motion_items_view.gotoAndStop(5);
        // Icons with an index inside the list show frame 1, and the rest show frame 3. onUpList
        // never resets frame-3 icons, so they stay marked as empty slots.
        for (int i = 0; i < aryItemsIcon.Length; i++)
        {
            if (i < GameData.itemTex100Ary.length)
                aryItemsIcon[i].gotoAndStop(1);
            else
                aryItemsIcon[i].gotoAndStop(3);
        }
        items_list_tex.graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("ui/itemlist/list100")),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,1024,4096));
    }
    /// <summary>
    /// Same as toSee100Items for the 1000 box, but with flgItems 2, motion frame 2 and the list1000
    /// texture.
    /// </summary>
    public virtual  void  toSee1000Items (  )  {
        if(flgMotion || flgQuit != 0)
            return;
        SEQUENCE = SEQ_SHOP_BOXSELECT_OUT;
        box_select.gotoAndPlay(1);
        flgMotion = true;            
        flgItems = 2;
        
        setViewParam(System.Convert.ToInt32(GameData.itemTex1000Ary[0]));
        items_view_item.graphics.clear();
        items_view_item.graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("ui/itemview/" + GameData.viewItemTexAry[System.Convert.ToInt32(GameData.itemTex1000Ary[0])])),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,500,500));
        
        items_view_bg.gotoAndStop(1);
        motion_items_view.gotoAndStop(2);
        for (int i = 0; i < aryItemsIcon.Length; i++)
        {
            if (i < GameData.itemTex1000Ary.length)
                aryItemsIcon[i].gotoAndStop(1);
            else
                aryItemsIcon[i].gotoAndStop(3);
        }
        items_list_tex.graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("ui/itemlist/list1000")),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,1024,4096));
    }
    
    /// <summary>
    /// Records where the touch began and where the list stood. onMoveList and onUpList measure from
    /// these, and -10000 in listFirstTouchY means no touch is active.
    /// </summary>
    public virtual  void  onPressList ( pumpkin.events.MouseEvent e  )  {
        listFirstTouchY = e.stageY;
        listFirstY = items_list_scroll.y;
    }
    public virtual  void  onMoveList ( pumpkin.events.MouseEvent e  )  {
        if(listFirstTouchY == -10000)
            return;
        // The finger delta is divided by ratio to convert it to list units. For example,
        // listFirstY -100 with a drag of -200 at ratio 2 gives -200.
        var t = listFirstY + (e.stageY - listFirstTouchY) / ratio;
        if (t < 1)
        {
            var list_low_limit = -3060;
            if(flgItems == 2)
                list_low_limit = -3960;
            // Positions outside the range are ignored rather than clamped, so the list stays at
            // its last accepted y. For the 100 list, t must lie between -2340 and 1. For the 1000
            // list (limit -3960), it must lie between -3240 and 1.
            if (t > list_low_limit + 720)
                items_list_scroll.y = t;
        }
    }
    public virtual  void  onUpList ( pumpkin.events.MouseEvent e  )  {
        if(listFirstTouchY == -10000)
            return;
        // A release less than 10 stage units from the press counts as a tap on an icon. Anything
        // larger was a scroll and selects nothing.
        if (UnityEngine.Mathf.Abs(listFirstTouchY - e.stageY) < 10)
        {
            for(int i=0;i<aryItemsIcon.Length;i++)
            {
                if (aryItemsIcon[i] == e.currentTarget)
                {
                    aryItemsIcon[i].gotoAndStop(2);
                    items_view_item.graphics.clear();
                    var pass = string.Empty;
                    if (flgItems == 1)
                    {
                        setViewParam(System.Convert.ToInt32(GameData.itemTex100Ary[i]));
                        pass = "ui/itemview/" + GameData.viewItemTexAry[System.Convert.ToInt32(GameData.itemTex100Ary[i])];
                    }
                    else if (flgItems == 2)
                    {
                        // For the 1000 list, some ids set items_list_scroll to a specific frame:
                        // 160 to 2, 137 to 3, 128 to 4, 119 to 5 and 129 to 6. All other ids use
                        // frame 1.
                        if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 160)
                        {
                            items_list_scroll.gotoAndStop(2);
                        }
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 137)
                        {
                            items_list_scroll.gotoAndStop(3);
                        }
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 128)
                        {
                            items_list_scroll.gotoAndStop(4);
                        }
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 119)
                        {
                            items_list_scroll.gotoAndStop(5);
                        }
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 129)
                        {
                            items_list_scroll.gotoAndStop(6);
                        }
                        else
                        {
                            items_list_scroll.gotoAndStop(1);
                        }
                        // A separate grouping picks the preview motion frame: 160 gives 2,
                        // 137/128/119/129 give 3, 159/156/158/130 give 4, and any other id gives
                        // 1.
                        if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 160)
                            motion_items_view.gotoAndStop(2);
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 137 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 128 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 119 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 129)
                            motion_items_view.gotoAndStop(3);
                        else if (System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 159 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 156 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 158 || System.Convert.ToInt32(GameData.itemTex1000Ary[i]) == 130)
                            motion_items_view.gotoAndStop(4);
                        else
                            motion_items_view.gotoAndStop(1);
                        setViewParam(System.Convert.ToInt32(GameData.itemTex1000Ary[i]));
                        pass = "ui/itemview/" + GameData.viewItemTexAry[System.Convert.ToInt32(GameData.itemTex1000Ary[i])];
                    }
                    items_view_item.graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(pass)),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,500,500));
                    // Runs after the preview was cleared and redrawn, so Unity can release
                    // textures that are no longer referenced.
                    UnityEngine.Resources.UnloadUnusedAssets();
                }
                else if (aryItemsIcon[i].currentFrame != 3)
                    aryItemsIcon[i].gotoAndStop(1);
            }
        }
        // The touch is always ended here, drag or tap, so later move events are ignored until the
        // next press.
        listFirstTouchY = -10000;
    }
    
    /// <summary>
    /// Shows the OK alert on frame frm. The sequence to return to is saved only when no alert is
    /// already up, so a second alert keeps the original one. A non-zero flgQuit blocks the guarded
    /// handlers.
    /// </summary>
    public virtual  void  putOkAlert ( int frm )  {
        stage.addChild(quit);
        quit.x = x_quit;
        if (SEQUENCE != SEQ_QUIT)
            preSeq = SEQUENCE;
        SEQUENCE = SEQ_QUIT;
        flgQuit = frm;
        quit.gotoAndStop(flgQuit);
    }
    
    /// <summary>
    /// Opens the 100 box only when it is selected (not on frame 1). The coin check comes first, so
    /// a player short of coins with a full category sees alert 6, not alert 5.
    /// </summary>
    public virtual  void  toGet100 (  )  {
        if(flgMotion || flgQuit != 0 || box100.currentFrame == 1)
            return;
        if (GameData.currentHaveCoin < 200)
            putOkAlert(6);
        else if(GameData.currentHaveShirts.length == 30 || GameData.currentHavePants.length == 30 || GameData.currentHaveBoard.length == 30 || GameData.currentHaveCap.length == 30 || GameData.currentHaveShoes.length == 30)
            putOkAlert(5);
        else
        {
            otoui.playCheen();
            SEQUENCE = SEQ_SHOP_BOXSELECT_OUT;
            BackgroundPending = true;
            box_select.gotoAndPlay(1);
            // Deducts 200 coins, counts the opening with setBoxCountH and refreshes the coin
            // display, before the box motion runs with flgItems 3.
            GameData.setCoinFluct(-200);
            GameData.setBoxCountH();
            setCoin();
            flgMotion = true;            
            flgItems = 3;
        }
    }
    /// <summary>
    /// Mirrors toGet100 at 1000 coins, with setBoxCountT and flgItems 4.
    /// </summary>
    public virtual  void  toGet1000 (  )  {
        if(flgMotion || flgQuit != 0 || box1000.currentFrame == 1)
            return;
        if (GameData.currentHaveCoin < 1000)
            putOkAlert(6);
        else if(GameData.currentHaveShirts.length == 30 || GameData.currentHavePants.length == 30 || GameData.currentHaveBoard.length == 30 || GameData.currentHaveCap.length == 30 || GameData.currentHaveShoes.length == 30)
            putOkAlert(5);
        else
        {
            otoui.playCheen();
            SEQUENCE = SEQ_SHOP_BOXSELECT_OUT;
            BackgroundPending = true;
            box_select.gotoAndPlay(1);
            GameData.setCoinFluct(-1000);
            GameData.setBoxCountT();
            setCoin();
            flgMotion = true;            
            flgItems = 4;
        }
    }
    
    public virtual  void  gotItemTap (  )  {
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        // Acts only when SEQUENCE is SEQ_SHOP_GOT. It then plays the view and tab out and returns
        // both boxes and their four buttons to frame 1, so neither box stays selected.
        if (SEQUENCE != SEQ_SHOP_GOT)
            return;
        items_view.gotoAndPlay(1);
        SEQUENCE = SEQ_SHOP_SEEITEMS_OUT;
        tab_shop.gotoAndPlay(11);
        flgMotion = true;
        box100.gotoAndStop(1);
        box1000.gotoAndStop(1);
        box100_see.gotoAndStop(1);
        box100_get.gotoAndStop(1);
        box1000_see.gotoAndStop(1);
        box1000_get.gotoAndStop(1);
    }
    /// <summary>
    /// Each category button forwards its key to toEachTexture. The key must match the strings
    /// compared there, and like toSee100Items the check skips the loading overlay.
    /// </summary>
    public virtual  void  toShirts ( pumpkin.events.MouseEvent e  )  {
    if(flgMotion || flgQuit != 0)
        return;
        toEachTexture("shirts");
    }
    public virtual  void  toCap ( pumpkin.events.MouseEvent e  )  {
    if(flgMotion || flgQuit != 0)
        return;
        toEachTexture("cap");
    }
    public virtual  void  toPants ( pumpkin.events.MouseEvent e  )  {
    if(flgMotion || flgQuit != 0)
        return;
        toEachTexture("pants");
    }
    public virtual  void  toBoard ( pumpkin.events.MouseEvent e  )  {
    if(flgMotion || flgQuit != 0)
        return;
        toEachTexture("board");
    }
    public virtual  void  toShoes ( pumpkin.events.MouseEvent e  )  {
        if(flgMotion || flgQuit != 0)
            return;
        toEachTexture("shoes");
    }
    /// <summary>
    /// Fills the texture buttons for one category. Each owned item id is drawn from "ui/material/",
    /// its stats are set as digit frames, and the button frame is set. On first entry the
    /// material_select transition starts, and the key is stored in MaterialKind for onMoveTex.
    /// </summary>
    public virtual  void  toEachTexture ( object strmat  )  {
        mat_shirts_ary[0].graphics.clear();
        mat_cap_ary[0].graphics.clear();
        mat_pants_ary[0].graphics.clear();
        mat_board_ary[0].graphics.clear();
        mat_shoes_ary[0].graphics.clear();
        UnityEngine.Resources.UnloadUnusedAssets();
        
        // An unknown key leaves this zeroed 31 by 3 table. param.Length / 3 then counts its rows
        // (93 / 3 = 31), which bounds the row index below.
        var param = new float[31,3];
        if (object.Equals(strmat, "shirts"))
            param = GameData.paramHaveShirts;
        else if (object.Equals(strmat, "cap"))
            param = GameData.paramHaveCap;
        else if (object.Equals(strmat, "pants"))
            param = GameData.paramHavePants;
        else if (object.Equals(strmat, "board"))
            param = GameData.paramHaveBoard;
        else if (object.Equals(strmat, "shoes"))
            param = GameData.paramHaveShoes;
        for (int i = 0; i < tex_btn_ary.Length; i++)
        {
            // -1 marks a slot with no owned item: either i is past the owned count or the key
            // matched no category. Slots marked -1 draw no texture and skip the stats.
            var txt = -1;
            if (object.Equals(strmat, "shirts") && GameData.currentHaveShirts.length > i)
                txt = System.Convert.ToInt32(GameData.currentHaveShirts[i]);
            else if (object.Equals(strmat, "cap") && GameData.currentHaveCap.length > i)
                txt = System.Convert.ToInt32(GameData.currentHaveCap[i]);
            else if (object.Equals(strmat, "pants") && GameData.currentHavePants.length > i)
                txt = System.Convert.ToInt32(GameData.currentHavePants[i]);
            else if (object.Equals(strmat, "board") && GameData.currentHaveBoard.length > i)
                txt = System.Convert.ToInt32(GameData.currentHaveBoard[i]);
            else if (object.Equals(strmat, "shoes") && GameData.currentHaveShoes.length > i)
                txt = System.Convert.ToInt32(GameData.currentHaveShoes[i]);
            tex_btn_param_ary[i,0].graphics.clear();
            if (txt != -1)
                tex_btn_param_ary[i,0].graphics.drawRectUV((UnityEngine.Texture)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[txt])),new UnityEngine.Rect(0,0,1,1),new UnityEngine.Rect(0,0,200,200));
            
            if (i < param.Length / 3 && txt != -1)
            {
                // Each of the three stats passes the owned value and the item's base value plus 50
                // to paramToFrame. The three frames it returns are written to the stat's cells in
                // reverse order (3,2,1, then 6,5,4, then 9,8,7).
                var f1 = paramToFrame("item",param[i,0],GameData.itemParam[txt,0] + 50);
                setParamFrame(tex_btn_param_ary[i,3], f1[0]);
                setParamFrame(tex_btn_param_ary[i,2], f1[1]);
                setParamFrame(tex_btn_param_ary[i,1], f1[2]);
                var f2 = paramToFrame("item",param[i,1],GameData.itemParam[txt,1] + 50);
                setParamFrame(tex_btn_param_ary[i,6], f2[0]);
                setParamFrame(tex_btn_param_ary[i,5], f2[1]);
                setParamFrame(tex_btn_param_ary[i,4], f2[2]);
                var f3 = paramToFrame("item",param[i,2],GameData.itemParam[txt,2] + 50);
                setParamFrame(tex_btn_param_ary[i,9], f3[0]);
                setParamFrame(tex_btn_param_ary[i,8], f3[1]);
                setParamFrame(tex_btn_param_ary[i,7], f3[2]);
            }
            // currentEquipIndex is read in the order shirts 0, cap 1, pants 2, board 3, shoes 4.
            // The equipped button gets frame 2, and this check runs before the empty-slot frame 6.
            if (object.Equals(strmat, "shirts") && GameData.currentEquipIndex[0] == i)
                tex_btn_ary[i].gotoAndStop(2);
            else if (object.Equals(strmat, "cap") && GameData.currentEquipIndex[1] == i)
                tex_btn_ary[i].gotoAndStop(2);
            else if (object.Equals(strmat, "pants") && GameData.currentEquipIndex[2] == i)
                tex_btn_ary[i].gotoAndStop(2);
            else if (object.Equals(strmat, "board") && GameData.currentEquipIndex[3] == i)
                tex_btn_ary[i].gotoAndStop(2);
            else if (object.Equals(strmat, "shoes") && GameData.currentEquipIndex[4] == i)
                tex_btn_ary[i].gotoAndStop(2);
            else if (txt == -1)
                tex_btn_ary[i].gotoAndStop(6);
            else
                tex_btn_ary[i].gotoAndStop(1);
        }
        
        // The material transition starts only when texture_select is at x 10000. Otherwise the
        // buttons are refreshed in place.
        if (texture_select.x == 10000)
        {
            SEQUENCE = SEQ_PROFILE_MATERIAL_OUT;
            material_select.gotoAndPlay(1);
            flgMotion = true;
            com_motion.gotoAndStop(1);
        }
        // A non-string key would throw here, after all the buttons were already redrawn.
        MaterialKind = (string)strmat;
    }
    public virtual  void  onPressTex ( pumpkin.events.MouseEvent e  )  {
        if(flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        texFirstTouchY = e.stageY;
        texFirstY = tex_scroll.y;
    }
    /// <summary>
    /// Scrolls the texture grid with the same delta-over-ratio rule as onMoveList. The lower bound
    /// comes from how many items are owned in MaterialKind.
    /// </summary>
    public virtual  void  onMoveTex ( pumpkin.events.MouseEvent e  )  {
        if (flgMotion || flgQuit != 0 || loading.x == x_loading)
            return;
        if(texFirstTouchY == -10000)
            return;
        var t = texFirstY + (e.stageY - texFirstTouchY) / ratio;
        var bhei = tex_scroll.height;
        float curLen = 0;
        if(MaterialKind == "shirts")
            curLen = GameData.currentHaveShirts.length;
        else if(MaterialKind == "cap")
            curLen = GameData.currentHaveCap.length;
        else if(MaterialKind == "pants")
            curLen = GameData.currentHavePants.length;
        else if(MaterialKind == "board")
            curLen = GameData.currentHaveBoard.length;
        else if(MaterialKind == "shoes")
            curLen = GameData.currentHaveShoes.length;
        
        // Two items per row at 285 each. curLen is a float so the halving keeps the fraction: 7
        // items give 3.5, which rounds up to 4 rows, or 1140.
        bhei = UnityEngine.Mathf.Ceil(curLen / 2) * 285;
        // With 1140, the limit is -285, so y may move within -285 to 1. With 6 items the limit is
        // 0, and with 4 or fewer it is positive, so the grid cannot move at all.
        var list_low_limit = bhei * -1 + 855;
        if (t < 1 && t > list_low_limit)
            tex_scroll.y = t;
    }
}
