/*
 * Builds, shows and removes the profile screen's overlay clips: the user-id digits, the material
 * tabs, the scrolling texture buttons and the command buttons. It also handles the sound toggle
 * and the skate and event tabs. initProfileUI loads the swf symbols once, caches their child clips
 * in fields, parks every overlay at x=10000 and wires the mouse listeners. setProfileUI restacks
 * the overlays under the header and moves the material panel on screen, and deleteProfileUI clears
 * the item graphics, parks and detaches them. The tab handlers either play an out animation and
 * set flgMotion, or tear down the other screens and build the chosen one, driven by the shared
 * SEQUENCE, desidePark and desideMode fields.
 */
using pumpkin.display;
using pumpkin.events;
using System;
using UnityEngine;

public partial class ShopScreen : MonoBehaviour {
    #region Profile

    /// <summary>
    /// Caches child clips into fields and arrays that the other profile methods and event handlers
    /// index directly. The mat_*_ary arrays need at least 10 slots and tex_btn_param_ary needs 10
    /// columns, since the code writes indices 0 to 9.
    /// </summary>
    public virtual void  initProfileUI()
    {
        uid = new MovieClip("swf/uid.swf:UID");
        MovieClip aryUid1 = (MovieClip)uid.getChildByName("id_num1");
        MovieClip aryUid10 = (MovieClip)uid.getChildByName("id_num10");
        MovieClip aryUid100 = (MovieClip)uid.getChildByName("id_num100");
        MovieClip aryUid1000 = (MovieClip)uid.getChildByName("id_num1000");
        MovieClip aryUid10000 = (MovieClip)uid.getChildByName("id_num10000");
        MovieClip aryUid100000 = (MovieClip)uid.getChildByName("id_num100000");
        MovieClip aryUid1000000 = (MovieClip)uid.getChildByName("id_num1000000");
        // Digits are stored most significant first: index 0 is the id_num1000000 clip and index 6
        // is id_num1, seven digits in all.
        aryNumUid = new MovieClip[]{aryUid1000000,aryUid100000,aryUid10000,aryUid1000,aryUid100,aryUid10,aryUid1};

        // Every digit starts on frame 1 before setUid runs.
        for (int i=0;i<aryNumUid.Length;i++) { aryNumUid[i].gotoAndStop(1); }

        setUid();
        // x_uid records displayWidth as the target x, while the real x of 10000 keeps the clip out
        // of view until something moves it to x_uid.
        uid.scaleX = uid.scaleY = ratio; uid.y = displayHeight - 5 + ajustTop; x_uid = displayWidth; uid.x = 10000;


        material_select = new MovieClip("swf/materialselect.swf:MaterialSelect");
        mat_shirts = (MovieClip)material_select.getChildByName("shirts");
        mat_cap = (MovieClip)material_select.getChildByName("cap");
        mat_pants = (MovieClip)material_select.getChildByName("pants");
        mat_board = (MovieClip)material_select.getChildByName("board");
        mat_shoes = (MovieClip)material_select.getChildByName("shoes");

        // Slot layout shared by all five material tabs: 0 is the items clip, 1 to 3 are p
        // hundreds/tens/ones, 4 to 6 are o and 7 to 9 are s in the same hundreds-first order.
        mat_shirts_ary[0] = (MovieClip)mat_shirts.getChildByName("items");
        mat_shirts_ary[1] = (MovieClip)mat_shirts.getChildByName("p100");
        mat_shirts_ary[2] = (MovieClip)mat_shirts.getChildByName("p10");
        mat_shirts_ary[3] = (MovieClip)mat_shirts.getChildByName("p1");
        mat_shirts_ary[4] = (MovieClip)mat_shirts.getChildByName("o100");
        mat_shirts_ary[5] = (MovieClip)mat_shirts.getChildByName("o10");
        mat_shirts_ary[6] = (MovieClip)mat_shirts.getChildByName("o1");
        mat_shirts_ary[7] = (MovieClip)mat_shirts.getChildByName("s100");
        mat_shirts_ary[8] = (MovieClip)mat_shirts.getChildByName("s10");
        mat_shirts_ary[9] = (MovieClip)mat_shirts.getChildByName("s1");

        mat_cap_ary[0] = (MovieClip)mat_cap.getChildByName("items");
        mat_cap_ary[1] = (MovieClip)mat_cap.getChildByName("p100");
        mat_cap_ary[2] = (MovieClip)mat_cap.getChildByName("p10");
        mat_cap_ary[3] = (MovieClip)mat_cap.getChildByName("p1");
        mat_cap_ary[4] = (MovieClip)mat_cap.getChildByName("o100");
        mat_cap_ary[5] = (MovieClip)mat_cap.getChildByName("o10");
        mat_cap_ary[6] = (MovieClip)mat_cap.getChildByName("o1");
        mat_cap_ary[7] = (MovieClip)mat_cap.getChildByName("s100");
        mat_cap_ary[8] = (MovieClip)mat_cap.getChildByName("s10");
        mat_cap_ary[9] = (MovieClip)mat_cap.getChildByName("s1");

        mat_pants_ary[0] = (MovieClip)mat_pants.getChildByName("items");
        mat_pants_ary[1] = (MovieClip)mat_pants.getChildByName("p100");
        mat_pants_ary[2] = (MovieClip)mat_pants.getChildByName("p10");
        mat_pants_ary[3] = (MovieClip)mat_pants.getChildByName("p1");
        mat_pants_ary[4] = (MovieClip)mat_pants.getChildByName("o100");
        mat_pants_ary[5] = (MovieClip)mat_pants.getChildByName("o10");
        mat_pants_ary[6] = (MovieClip)mat_pants.getChildByName("o1");
        mat_pants_ary[7] = (MovieClip)mat_pants.getChildByName("s100");
        mat_pants_ary[8] = (MovieClip)mat_pants.getChildByName("s10");
        mat_pants_ary[9] = (MovieClip)mat_pants.getChildByName("s1");

        mat_board_ary[0] = (MovieClip)mat_board.getChildByName("items");
        mat_board_ary[1] = (MovieClip)mat_board.getChildByName("p100");
        mat_board_ary[2] = (MovieClip)mat_board.getChildByName("p10");
        mat_board_ary[3] = (MovieClip)mat_board.getChildByName("p1");
        mat_board_ary[4] = (MovieClip)mat_board.getChildByName("o100");
        mat_board_ary[5] = (MovieClip)mat_board.getChildByName("o10");
        mat_board_ary[6] = (MovieClip)mat_board.getChildByName("o1");
        mat_board_ary[7] = (MovieClip)mat_board.getChildByName("s100");
        mat_board_ary[8] = (MovieClip)mat_board.getChildByName("s10");
        mat_board_ary[9] = (MovieClip)mat_board.getChildByName("s1");

        mat_shoes_ary[0] = (MovieClip)mat_shoes.getChildByName("items");
        mat_shoes_ary[1] = (MovieClip)mat_shoes.getChildByName("p100");
        mat_shoes_ary[2] = (MovieClip)mat_shoes.getChildByName("p10");
        mat_shoes_ary[3] = (MovieClip)mat_shoes.getChildByName("p1");
        mat_shoes_ary[4] = (MovieClip)mat_shoes.getChildByName("o100");
        mat_shoes_ary[5] = (MovieClip)mat_shoes.getChildByName("o10");
        mat_shoes_ary[6] = (MovieClip)mat_shoes.getChildByName("o1");
        mat_shoes_ary[7] = (MovieClip)mat_shoes.getChildByName("s100");
        mat_shoes_ary[8] = (MovieClip)mat_shoes.getChildByName("s10");
        mat_shoes_ary[9] = (MovieClip)mat_shoes.getChildByName("s1");

        material_select.gotoAndStop(1);

        texture_select = new MovieClip("swf/textureselect.swf:TextureSelectShirts");
        tex_motion = (MovieClip)texture_select.getChildByName("motion");
        tex_scroll = (MovieClip)tex_motion.getChildByName("scroll");
        string face = String.Empty;
        // Buttons are found by the names texture0, texture1 and so on, up to tex_btn_ary.Length -
        // 1, inside the scroll clip.
        for (int i=0;i<tex_btn_ary.Length;i++) {
            face = "texture"+i;
            tex_btn_ary[i] = (MovieClip)tex_scroll.getChildByName(face);
            // Unlike the material arrays, each texture button's columns 1 to 9 run ones-first (p1,
            // p10, p100), so code reading them must not reuse the material indexing.
            tex_btn_param_ary[i,0] = (MovieClip)tex_btn_ary[i].getChildByName("items");
            tex_btn_param_ary[i,1] = (MovieClip)tex_btn_ary[i].getChildByName("p1");
            tex_btn_param_ary[i,2] = (MovieClip)tex_btn_ary[i].getChildByName("p10");
            tex_btn_param_ary[i,3] = (MovieClip)tex_btn_ary[i].getChildByName("p100");
            tex_btn_param_ary[i,4] = (MovieClip)tex_btn_ary[i].getChildByName("o1");
            tex_btn_param_ary[i,5] = (MovieClip)tex_btn_ary[i].getChildByName("o10");
            tex_btn_param_ary[i,6] = (MovieClip)tex_btn_ary[i].getChildByName("o100");
            tex_btn_param_ary[i,7] = (MovieClip)tex_btn_ary[i].getChildByName("s1");
            tex_btn_param_ary[i,8] = (MovieClip)tex_btn_ary[i].getChildByName("s10");
            tex_btn_param_ary[i,9] = (MovieClip)tex_btn_ary[i].getChildByName("s100");
        }

        texture_select.gotoAndStop(1);

        // Every texture button is reset to frame 6 and all 10 of its sub-clips to frame 1. Only
        // then is button 0 set apart on frame 2.
        for (int i=0;i<tex_btn_ary.Length;i++) { 
            tex_btn_ary[i].gotoAndStop(6);
            for (int j=0;j<10;j++) { tex_btn_param_ary[i,j].gotoAndStop(1); }
        }

        tex_btn_ary[0].gotoAndStop(2);

        command_select = new MovieClip("swf/commandselect.swf:CommandSelect");
        com_motion = (MovieClip)command_select.getChildByName("motion");
        com_ok = (MovieClip)com_motion.getChildByName("ok");
        com_equip = (MovieClip)com_motion.getChildByName("equip");
        com_recycle = (MovieClip)com_motion.getChildByName("recycle");
        com_sell = (MovieClip)com_motion.getChildByName("sell");
        // These two label clips are kept only as locals, because they are touched just by the
        // language switch below.
        MovieClip souchaku_tx = (MovieClip)com_motion.getChildByName("souchaku_tx");
        MovieClip kyouka = (MovieClip)com_motion.getChildByName("kyouka");
        MovieClip kyouka_tx = (MovieClip)kyouka.getChildByName("kyouka_tx");

        command_select.gotoAndStop(1);
        com_motion.gotoAndStop(1);

        // Language "jp" selects frame 2 of each label clip, and any other value selects frame 1.
        if (GameData.language=="jp") {
            com_equip.gotoAndStop(2);
            com_recycle.gotoAndStop(2);
            com_sell.gotoAndStop(2);
            souchaku_tx.gotoAndStop(2);
            kyouka_tx.gotoAndStop(2);
        } else {
            com_equip.gotoAndStop(1);
            com_recycle.gotoAndStop(1);
            com_sell.gotoAndStop(1);
            souchaku_tx.gotoAndStop(1);
            kyouka_tx.gotoAndStop(1);
        }

        material_select.scaleX = texture_select.scaleX = command_select.scaleX = ratio;
        material_select.scaleY = texture_select.scaleY = command_select.scaleY = ratio;
        // Worked example: with displayWidth 1000, a material width of 200, ratio 1.5 and
        // oneHeadHeight 50, the material and texture x is 1000 - 300 - 50 = 650. A command width
        // of 100 then gives 650 - 150 - 30 = 470.
        x_material_select = x_texture_select = displayWidth - (material_select.width*ratio) - oneHeadHeight;
        x_command_select = x_texture_select - (command_select.width*ratio) - (20*ratio);
        material_select.y = oneTabHeight/2 + ajustTop;
        texture_select.y = command_select.y = oneTabHeight/3 + ajustTop;
        // All three panels start parked off-screen; only the stored x_* values say where they
        // belong.
        material_select.x = 10000; texture_select.x = 10000; command_select.x = 10000;

        // On wide resolutions all three targets shift left by the same amount, for example
        // oneTabHeight 70 and resoWideRatio 2 give 70/3.5*2 = 40.
        if (isResoWide) {
            x_material_select -= ((oneTabHeight/3.5f)*resoWideRatio);
            x_texture_select -= ((oneTabHeight/3.5f)*resoWideRatio);
            x_command_select -= ((oneTabHeight/3.5f)*resoWideRatio);
        }

        mat_shirts.addEventListener(MouseEvent.CLICK,toShirts);
        mat_cap.addEventListener(MouseEvent.CLICK,toCap);
        mat_pants.addEventListener(MouseEvent.CLICK,toPants);
        mat_board.addEventListener(MouseEvent.CLICK,toBoard);
        mat_shoes.addEventListener(MouseEvent.CLICK,toShoes);

        // Each texture button gets press, move and release handlers, which lets the onPressTex,
        // onMoveTex and onUpTex trio treat a drag separately from a tap.
        for (int i=0;i<tex_btn_ary.Length;i++) {
            tex_btn_ary[i].addEventListener(MouseEvent.MOUSE_DOWN,onPressTex);
            tex_btn_ary[i].addEventListener(MouseEvent.MOUSE_MOVE,onMoveTex);
            tex_btn_ary[i].addEventListener(MouseEvent.MOUSE_UP,onUpTex);
        }

        com_ok.addEventListener(MouseEvent.CLICK,toComOk);
        com_equip.addEventListener(MouseEvent.CLICK,toComEquip);
        com_recycle.addEventListener(MouseEvent.CLICK,toComRecycle);
        com_sell.addEventListener(MouseEvent.CLICK,toComSell);

        // The panels are attached here and attached again in setProfileUI.
        stage.addChild(material_select);
        stage.addChild(texture_select);
        stage.addChild(command_select);
    }

    /// <summary>
    /// Only material_select is moved to its stored x here; texture_select, command_select and uid
    /// stay at x=10000.
    /// </summary>
    public virtual void  setProfileUI()
    {
        
        stage.addChild(uid);

        stage.addChild(material_select);
        stage.addChild(texture_select);
        stage.addChild(command_select);

        // Removing and re-adding the header, covers and tab puts them back on top of the overlays
        // just added, so they are drawn above them. Dropping this step would leave the profile
        // panels covering the header.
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

        material_select.gotoAndStop(1);
        material_select.x = x_material_select;
    }

//  プロフィール用のＵＩ削除
    public virtual void  deleteProfileUI()
    {
        //  initで読み込んだswfは、deleteで削除する。
        mat_shirts_ary[0].graphics.clear();
        // Only the items clip (slot 0) of each material tab and each texture button is cleared;
        // listeners and the other digit clips are left as they are.
        mat_cap_ary[0].graphics.clear();
        mat_pants_ary[0].graphics.clear();
        mat_board_ary[0].graphics.clear();
        mat_shoes_ary[0].graphics.clear();
        for (int i=0;i<tex_btn_ary.Length;i++) { tex_btn_param_ary[i,0].graphics.clear(); }

        //  プロフィールUIのX座標は10000に設定し、後は、stageから抹消。

        material_select.x = 10000; texture_select.x = 10000; command_select.x = 10000;
        uid.x = 10000;

        // Resets the uid counter so the next profile visit starts from 0.
        putUidCnt = 0;

        stage.removeChild(material_select);
        stage.removeChild(texture_select);
        stage.removeChild(command_select);
        stage.removeChild(uid);

        // The header is restored through setHeadParam with the "init" mode.
        setHeadParam("init");
    }

    /// <summary>
    /// Cycles the sound clip through frames 1, 2, 3 and back to 1, and passes frame - 1 (0, 1 or 2)
    /// as the mute level. For example, frame 3 becomes 4, wraps to 1 and gives level 0, so the BGM
    /// plays; any nonzero level stops it.
    /// </summary>
    public virtual void setMute( MouseEvent e ) {
        int frame = header_sound.currentFrame;
        int next_frame = frame + 1;
        if (next_frame==4) next_frame = 1;
        header_sound.gotoAndStop(next_frame);
        GameData.changeMuteLevel(next_frame-1);
        if (GameData.muteLevel!=0) bgmAudioSource.Stop();
        else bgmAudioSource.Play();
    }

    //  スケートタブが押された時
    public virtual void toTabSkate( MouseEvent e ) { 
        // Taps are ignored while an animation runs, while quitting, or while the loading clip sits
        // at its on-screen x.
        if (flgMotion || flgQuit!=0 || loading.x==x_loading) return; 
        // A tap while the skate mode panel is open only plays its out animation. flgMotion then
        // blocks further taps until it is cleared elsewhere.
        if (SEQUENCE==SEQ_SKATE_MODE) {    
            mode.gotoAndPlay(14);
            tab_skate.gotoAndPlay(12);
            SEQUENCE = ShopScreen.SEQ_SKATE_MODE_OUT;
            flgMotion = true;
        } else if (SEQUENCE==ShopScreen.SEQ_NAME && desidePark!=DESIDE_TIMEATTACK && desidePark!=DESIDE_ACROSS&& desidePark!=DESIDE_DOWNHILL) {
            setname.gotoAndPlay(20);
            SEQUENCE = SEQ_NAME_OUT;
            desideMode = ShopScreen.DESIDE_NONE;
            flgMotion = true;
        } else if (SEQUENCE==ShopScreen.SEQ_RANK && desidePark!=DESIDE_TIMEATTACK && desidePark!=DESIDE_ACROSS&& desidePark!=DESIDE_DOWNHILL) {
            ranking.gotoAndPlay(20);
            SEQUENCE = SEQ_RANK_OUT;
            desideMode = ShopScreen.DESIDE_NONE;
            flgMotion = true;
        } else {
            // Full switch to the skate screen: the other screens' UI is deleted and unused assets
            // are unloaded before setSkateUI builds the new one.
            if (desideMode==DESIDE_RANK) desideMode=DESIDE_NONE;
            if (gettingCoin>0) resetPayTask();
            deleteEventUI();
            deleteShopUI();
            deleteProfileUI();
            Resources.UnloadUnusedAssets();
            setSkateUI();
            // FLG_YET_RESET has to be tested before SEQUENCE is overwritten on the next line, or
            // leaving the texture screen would go unnoticed.
            if (SEQUENCE==SEQ_PROFILE_TEXTURE) FLG_YET_RESET=true; 
            SEQUENCE = SEQ_SKATE_PARK_DEF;
            desidePark =  DESIDE_NONE;
            BackgroundPending=true;
            // The selected tab shows frame 2 and the rest show frame 1.
            tab_skate.gotoAndStop(2);
            tab_event.gotoAndStop(1);
            tab_shop.gotoAndStop(1);
            tab_profile.gotoAndStop(1);
            // Every skate park button is reset to frame 2.
            tutorial.gotoAndStop(2);
            sunnypark.gotoAndStop(2);    
            nightroof.gotoAndStop(2);
            bigfloor.gotoAndStop(2);
            seadeck.gotoAndStop(2);
            steel.gotoAndStop(2);
            garden.gotoAndStop(2);
            upper.gotoAndStop(2);
            // Moves the skater model to x = 1000, keeping y and z, so it leaves the view without
            // being destroyed.
            int m = 1000;
            Vector3 target = skater_wear.GetComponent<Rigidbody>().transform.position;
            target.x = m;
            skater_wear.GetComponent<Rigidbody>().transform.position = target; 
            park.gotoAndStop(15);
        }
    }

    //  イベントタブが押された時
    public virtual void toTabEvent( MouseEvent e ) { 
        // Mirrors toTabSkate for the event tab, using the same guard and the same out-animation
        // pattern.
        if (flgMotion || flgQuit!=0 || loading.x==x_loading) return; 
        if (SEQUENCE==SEQ_EVENT_MODE) {    
            mode.gotoAndPlay(14);
            tab_event.gotoAndPlay(12);
            SEQUENCE = SEQ_EVENT_MODE_OUT;
            flgMotion = true;
        } else {
            // This branch and the next one close the name or ranking panel only for the three
            // event parks. They return early so the full screen switch below does not run during
            // the animation.
            if (SEQUENCE==ShopScreen.SEQ_NAME) if (desidePark==DESIDE_TIMEATTACK||desidePark==DESIDE_ACROSS||desidePark==DESIDE_DOWNHILL) {
                setname.gotoAndPlay(20);
                SEQUENCE = SEQ_NAME_OUT;
                desideMode = DESIDE_NONE;
                flgMotion = true;
                return; 
            } 

            if (SEQUENCE==ShopScreen.SEQ_RANK) if (desidePark==DESIDE_TIMEATTACK||desidePark==DESIDE_ACROSS||desidePark==DESIDE_DOWNHILL) {
                ranking.gotoAndPlay(20);
                SEQUENCE = SEQ_RANK_OUT;
                desideMode = DESIDE_NONE;
                flgMotion = true;
                return; 
            } 
            // Full switch to the event screen, in the same order as the skate tab: pay reset, UI
            // teardown, asset unload, then setEventUI.
            if (desideMode==DESIDE_RANK) desideMode=DESIDE_NONE;
            if (gettingCoin>0) resetPayTask();
            deleteSkateUI();
            deleteShopUI();
            deleteProfileUI();
            Resources.UnloadUnusedAssets();
            setEventUI();
            if (SEQUENCE==SEQ_PROFILE_TEXTURE) FLG_YET_RESET=true; 
            SEQUENCE = SEQ_EVENT_PARK_DEF;
            desidePark =  DESIDE_NONE;
            BackgroundPending=true;
            tab_skate.gotoAndStop(1);
            tab_event.gotoAndStop(2);
            tab_shop.gotoAndStop(1);
            tab_profile.gotoAndStop(1);
            // The event-side markers and park buttons reset to frame 1, unlike the skate park
            // buttons, which reset to frame 2.
            got_t.gotoAndStop(1);
            got_b.gotoAndStop(1);
            got_a.gotoAndStop(1);
            got_s.gotoAndStop(1);
            timeattack.gotoAndStop(1);
            acrossthedeck.gotoAndStop(1);
            downhillspin.gotoAndStop(1);
            int m = 1000;
            Vector3 target = skater_wear.GetComponent<Rigidbody>().transform.position;
            target.x = m;
            skater_wear.GetComponent<Rigidbody>().transform.position = target;
            // parkevent and achieve both jump to frame 15.
            parkevent.gotoAndStop(15);
            achieve.gotoAndStop(15);

        }
    }
    #endregion
}
