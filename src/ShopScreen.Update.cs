/*
 * Drives a menu screen with skate, event, shop and profile tabs, one frame per call. The first
 * time the database and UI flags are both set, it builds the UI once. After that it advances a
 * state machine keyed by SEQUENCE. Most states wait for a movie clip to reach a frame, snap it to
 * a rest frame, move panels in or out (x = 10000 hides a clip), and assign the next state.
 * Transitions set flgMotion and settled states clear it; flgMotion gates the profile tap toggle
 * and the Escape check after the switch. Ranking and purchase states poll GameData.flgRankInfo and
 * BillingService, and choosing a park unloads textures and calls Application.LoadLevel.
 */
using UnityEngine;

public partial class ShopScreen : MonoBehaviour 
{
    /// <summary>
    /// Unity calls Update once per frame. Each case changes SEQUENCE only inside its frame check
    /// and then breaks, so one call moves the screen at most one state forward.
    /// </summary>
    public void Update () 
    {
        // One-time UI build. It runs on the first frame where flgSetDB and flgSetUI are both true
        // and flgInitUiAll is still false. Setting flgInitUiAll at the end keeps it from running
        // again on later frames.
        if( GameData.flgSetDB==true && flgSetUI==true && flgInitUiAll==false )
        {
            //uiの初期
            initProfileUI();
            initShopUI();
            deleteShopUI();
            initEventUI();
            deleteEventUI();
            initSkateUI();
            deleteProfileUI();
            // The header, cover and tab clips are added after the panel setup calls, so they come
            // later in the stage's child order than anything those calls added.
            stage.addChild(header_bg);
            stage.addChild(header_status);
            stage.addChild(header_coin);
            stage.addChild(header_sound);
            stage.addChild(covertop);
            stage.addChild(coverbottom);
            stage.addChild(tab);
            setHeadParam("init");
            setScore();
            setCoin();
            FLG_YET_RESET = true;
            flgInitUiAll = true;
            // The sound button frame is muteLevel + 1, so level 0 shows frame 1 and level 1 shows
            // frame 2. Background music plays only at level 0; any other level stops it.
            header_sound.gotoAndStop(GameData.muteLevel+1);
            if(GameData.muteLevel!=0){
                bgmAudioSource.Stop();
            }else{
                bgmAudioSource.Play();
            }
        }
        else if( GameData.flgSetDB==false || flgSetUI==false )
        {
            //uiの更新
            if( flgInitUiAll==false )
            {
                // Leave only while setup is incomplete and the UI has never been built. Once
                // flgInitUiAll is true, the state machine keeps running even if flgSetDB or
                // flgSetUI later reads false.
                return;
            }
        }


        // The SEQ_ values are tested in when-guards rather than constant case labels, so they need
        // not be compile-time constants. The guards are checked in order and the first true one
        // runs. A SEQUENCE value with no matching guard does nothing here, and only the tap and
        // Escape checks below apply.
        switch(SEQUENCE)
        {
        //parkスキート
        case var _ when SEQUENCE == SEQ_SKATE_PARK_OUT:
            // Park list exit: once park reaches frame 26, stop it, hide it, and bring the mode
            // panel back to x_mode.
            if( park.currentFrame>=26 )
            {
                park.stop();
                park.x = 10000;
                mode.x = x_mode;
                // mode_motion's frame depends on language and on the chosen park. Japanese uses 1
                // and the odd frames 3–13; other languages use 1 and the even frames 4–14. Frame 2
                // is the shared fallback. Each park after Sunny takes its special frame only while
                // the previous park's score is below a threshold: 15000 up to Steel, 25000 for
                // Garden (scoreSteel), 35000 for Upper (scoreGarden). Example: Night chosen, jp,
                // scoreSunny 12000 gives frame 3, but scoreSunny 15000 gives frame 2. Sunny always
                // falls through to 2.
                if( GameData.language=="jp" )
                {
                    if( desidePark==DESIDE_TUTOR )
                    {
                        mode_motion.gotoAndStop(1);
                    }
                    else if( desidePark==DESIDE_NIGHT && GameData.scoreSunny<15000 )
                    {
                        mode_motion.gotoAndStop(3);
                    }
                    else if( desidePark==DESIDE_BIG && GameData.scoreNight<15000 )
                    {
                        mode_motion.gotoAndStop(5);
                    }
                    else if( desidePark==DESIDE_SEA && GameData.scoreBig<15000 )
                    {
                        mode_motion.gotoAndStop(7);
                    }
                    else if( desidePark==DESIDE_STEEL && GameData.scoreSea<15000 )
                    {
                        mode_motion.gotoAndStop(9);
                    }
                    else if( desidePark==DESIDE_GARDEN && GameData.scoreSteel<25000 )
                    {
                        mode_motion.gotoAndStop(11);
                    }
                    else if( desidePark==DESIDE_UPPER && GameData.scoreGarden<35000 )
                    {
                        mode_motion.gotoAndStop(13);
                    }
                    else
                    {
                        mode_motion.gotoAndStop(2);
                    }
                }
                else
                {
                    // Same chain as the Japanese branch with every special frame one higher. Tutor
                    // stays 1 and the fallback stays 2.
                    if( desidePark==DESIDE_TUTOR )
                    {
                        mode_motion.gotoAndStop(1);
                    }
                    else if( desidePark==DESIDE_NIGHT && GameData.scoreSunny<15000 )
                    {
                        mode_motion.gotoAndStop(4);
                    }
                    else if( desidePark==DESIDE_BIG && GameData.scoreNight<15000 )
                    {
                        mode_motion.gotoAndStop(6);
                    }
                    else if( desidePark==DESIDE_SEA && GameData.scoreBig<15000 )
                    {
                        mode_motion.gotoAndStop(8);
                    }
                    else if( desidePark==DESIDE_STEEL && GameData.scoreSea<15000 )
                    {
                        mode_motion.gotoAndStop(10);
                    }
                    else if( desidePark==DESIDE_GARDEN && GameData.scoreSteel<25000 )
                    {
                        mode_motion.gotoAndStop(12);
                    }
                    else if( desidePark==DESIDE_UPPER && GameData.scoreGarden<35000 )
                    {
                        mode_motion.gotoAndStop(14);
                    }
                    else
                    {
                        mode_motion.gotoAndStop(2);
                    }
                }
                // Start the mode panel intro from frame 1 and the skate tab's animation, then wait
                // in SEQ_SKATE_MODE_IN for the intro to finish.
                rank_btn.gotoAndStop(2);
                mode.gotoAndPlay(1);
                tab_skate.gotoAndPlay(3);
                SEQUENCE = SEQ_SKATE_MODE_IN;
            }
            break;
        case var _ when SEQUENCE == SEQ_SKATE_MODE_IN:
            // The intro counts as done at frame 10 or later. The panel is parked on rest frame 13
            // and flgMotion is cleared, which the Escape check at the end of Update requires.
            if( mode.currentFrame>=10 )
            {
                mode.gotoAndStop(13);
                SEQUENCE = SEQ_SKATE_MODE;
                tab_skate.gotoAndStop(11);
                flgMotion = false;
            }
            break;
        // Name-entry intro: same settle rule as the mode panel, frame 10 or later snaps to 13.
        case var _ when SEQUENCE == SEQ_NAME_IN:
            if( setname.currentFrame>=10 )
            {
                setname.gotoAndStop(13);
                SEQUENCE = SEQ_NAME;
                flgMotion = false;
            }
            break;
        // Ranking intro: same settle rule, frame 10 or later snaps to 13.
        case var _ when SEQUENCE == SEQ_RANK_IN:
            if( ranking.currentFrame>=10 )
            {
                ranking.gotoAndStop(13);
                SEQUENCE = SEQ_RANK;
                flgMotion = false;
            }
            break;
        // While GameData.flgRankInfo is 0, the name entry animates letter slots. While it is 2, a
        // request has finished and its result is read. Other values do nothing here.
        case var _ when SEQUENCE == SEQ_NAME:
            if( GameData.flgRankInfo==0 ){
                // The early return below happens on 7 of every 8 frames. It skips the rest of
                // Update, including the tap and Escape checks, for those frames.
                rollCnt++;
                if( rollCnt<8 )
                {
                    return;
                }
                rollCnt = 0;
                // Step each of the five slots whose roll flag is set. Rolling toward B counts up
                // and wraps 41 to 1; rolling toward space counts down and wraps 1 to 41. Example:
                // a slot on frame 41 rolling toward B shows frame 1 next. A slot with neither flag
                // set is left alone.
                for(int i=0;i<5;i++){
                    if(flgAryRollToB[i]==true){
                        if(aryNameN[i].currentFrame==41)
                        {
                            aryNameN[i].gotoAndStop(1);
                        }
                        else
                        {
                            aryNameN[i].gotoAndStop(aryNameN[i].currentFrame+1);
                        }
                    }else if(flgAryRollToSpace[i]==true){
                        if(aryNameN[i].currentFrame==1)
                        {
                            aryNameN[i].gotoAndStop(41);
                        }
                        else
                        {
                            aryNameN[i].gotoAndStop(aryNameN[i].currentFrame-1);
                        }
                    }
                }
            }else if(GameData.flgRankInfo==2){
                // Request finished. An empty userName shows alert 9 and resets flgRankInfo to 0,
                // staying on SEQ_NAME so the user can try again. Otherwise flgRankInfo becomes 1
                // and the name panel exits from frame 20.
                hideLoadingDb();
                if(GameData.userName==string.Empty){
                    putOkAlert(9);
                    GameData.flgRankInfo = 0;
                }else{
                    GameData.flgRankInfo = 1;
                    setname.gotoAndPlay(20);
                    SEQUENCE = SEQ_NAME_OUT;
                    flgMotion = true;
                }
            }
            break;
        case var _ when SEQUENCE == SEQ_RANK_OUT:
            // The exit counts as done at frame 29 or later, or at any frame below 10, so a clip
            // that is already back at its early frames still completes the exit.
            if( ranking.currentFrame>=29 || ranking.currentFrame<10 )
            {
                ranking.gotoAndStop(30);
                ranking.x = 10000;
                mode.x = x_mode;
                mode.gotoAndPlay(1);
                // desidePark still holds the selection here. TIMEATTACK, ACROSS and DOWNHILL
                // return to the event mode panel; every other value returns to the skate mode
                // panel.
                if(desidePark==DESIDE_TIMEATTACK || desidePark==DESIDE_ACROSS || desidePark==DESIDE_DOWNHILL){
                    SEQUENCE = SEQ_EVENT_MODE_IN;
                }else{
                    SEQUENCE = SEQ_SKATE_MODE_IN;
                }
            }

            break;
        case var _ when SEQUENCE == SEQ_NAME_OUT:
            // Same completion rule as the ranking exit. With no userName the screen goes back to
            // the mode panel by the same event/skate split. With a name, setRankData runs before
            // the ranking panel is shown and its intro started.
            if( setname.currentFrame>=29 || setname.currentFrame<10 ) 
            {
                setname.gotoAndStop(30);
                setname.x = 10000;
                if(GameData.userName==string.Empty){
                    mode.x = x_mode;
                    mode.gotoAndPlay(1);
                    if(desidePark==DESIDE_TIMEATTACK || desidePark==DESIDE_ACROSS || desidePark==DESIDE_DOWNHILL){
                        SEQUENCE = SEQ_EVENT_MODE_IN;
                    }else{
                        SEQUENCE = SEQ_SKATE_MODE_IN;
                    }
                }else{
                    SEQUENCE = SEQ_RANK_IN;
                    setRankData();
                    ranking.x = x_rank;
                    ranking.gotoAndPlay(1);
                }
            }

            break;
        case var _ when SEQUENCE == SEQ_SKATE_MODE:
            // Waits for a ranking request. An empty rankingText means no data: alert 38 and
            // flgRankInfo back to 0, staying in this state. Otherwise the mode panel plays its
            // exit from frame 14, with desideMode set to DESIDE_RANK so the exit state opens
            // ranking or name entry.
            if(GameData.flgRankInfo==2){
                hideLoadingDb();
                if(GameData.rankingText==string.Empty){
                    putOkAlert(38);
                    GameData.flgRankInfo = 0;
                }else{
                    GameData.flgRankInfo = 1;
                    mode.gotoAndPlay(14);
                    desideMode = DESIDE_RANK;
                    SEQUENCE = SEQ_SKATE_MODE_OUT;
                    flgMotion = true;
                }
            }
            break;
        case var _ when SEQUENCE == SEQ_SKATE_MODE_OUT:
            // Mode exit done (frame 23 or later, or below 10). desideMode picks one of three
            // outcomes: DESIDE_NONE goes back to the park list, DESIDE_RANK opens name entry or
            // ranking, and any other value loads a park scene.
            if( mode.currentFrame>=23 || mode.currentFrame<10 )
            {
                mode.gotoAndStop(25);
                mode.x = 10000;
                if( desideMode==DESIDE_NONE )
                {
                    SEQUENCE = SEQ_SKATE_PARK_IN;
                    tab_skate.gotoAndStop(20);
                    park.x = x_park;
                    park.gotoAndPlay(1);
                }
                else if( desideMode==DESIDE_RANK )
                {
                    if(GameData.userName==string.Empty){
                        // Name entry reset: all five slots get N on 41 and W, U, D on 1. Then slot
                        // 0 alone gets N on 1, W playing, and U and D on 2. kariName is also
                        // cleared before the panel comes in.
                        for(int i =0;i<5;i++){
                            aryNameN[i].gotoAndStop(41);
                            aryNameW[i].gotoAndStop(1);
                            aryNameU[i].gotoAndStop(1);
                            aryNameD[i].gotoAndStop(1);
                        }
                        aryNameN[0].gotoAndStop(1);
                        aryNameW[0].gotoAndPlay(1);
                        aryNameU[0].gotoAndStop(2);
                        aryNameD[0].gotoAndStop(2);
                        nameOkBtn.gotoAndStop(1);
                        GameData.kariName = string.Empty;
                        SEQUENCE = SEQ_NAME_IN;
                        setname.x = x_rank;
                        setname.gotoAndPlay(1);
                        flgMotion = true;
                    }else{
                        SEQUENCE = SEQ_RANK_IN;
                        setRankData();
                        ranking.x = x_rank;
                        ranking.gotoAndPlay(1);
                        flgMotion = true;
                    }
                }
                else
                {
                    // The loading clip is put on the stage before the scene switch. SEQUENCE
                    // becomes SEQ_SKATE_DESIDE, which has no case above, so the switch does
                    // nothing on later frames. UniSWF textures and unused assets are released
                    // before Application.LoadLevel. A desidePark matching none of the branches
                    // loads nothing and leaves the screen in that state.
                    stage.addChild(load_scene);
                    load_scene.x = x_loading;
                    load_scene.gotoAndStop(1);
                    SEQUENCE = SEQ_SKATE_DESIDE;
                    unloadUniswfTexture();
                    Resources.UnloadUnusedAssets ();
                    if( desidePark==DESIDE_TUTOR )
                    {
                        Application.LoadLevel("Park_0");
                    }
                    else if( desidePark==DESIDE_SUNNY )
                    {
                        Application.LoadLevel("ParkA");
                    }
                    else if( desidePark==DESIDE_NIGHT )
                    {
                        Application.LoadLevel("ParkB");
                    }
                    else if( desidePark==DESIDE_BIG )
                    {
                        Application.LoadLevel("ParkC");
                    }
                    else if( desidePark==DESIDE_SEA )
                    {
                        Application.LoadLevel("parkD");
                    }
                    else if( desidePark==DESIDE_STEEL )
                    {
                        Application.LoadLevel("parkE");
                    }
                    else if( desidePark==DESIDE_GARDEN )
                    {
                        Application.LoadLevel("ParkF");
                    }
                    else if( desidePark==DESIDE_UPPER )
                    {
                        Application.LoadLevel("ParkG");
                    }
                }
            }
            break;
        //park event
        case var _ when SEQUENCE == SEQ_EVENT_PARK_OUT:
            // Event park list exit at frame 26 or later: hide the event list and the achieve clip,
            // show the mode panel, and reset mode_motion to 1 before choosing its frame.
            if( parkevent.currentFrame>=26 )
            {
                parkevent.stop();
                parkevent.x = 10000;
                achieve.stop();
                achieve.x = 10000;
                mode.x = x_mode;
                mode_motion.gotoAndStop(1);
                // jaOffset1 and jaOffset2 are 16 and 18, or 15 and 17 when language is "jp".
                int jaOffset1 = 16;
                int jaOffset2 = 18;
                if(GameData.language=="jp"){
                    jaOffset1 = 15;
                    jaOffset2 = 17;
                }
                // eventTodayPark picks which event keeps frame 1 and leaves mode_bcmotion
                // untouched: 1 means TIMEATTACK, 2 means ACROSS, 0 means DOWNHILL. For the other
                // two events, mode_motion is set to jaOffset1 or jaOffset2 and mode_bcmotion to 1.
                // Example: today 2, jp, TIMEATTACK gives frame 17. Any other eventTodayPark value
                // leaves both clips at their earlier frames.
                if(GameData.eventTodayPark==1){
                    if(desidePark==DESIDE_ACROSS){
                        mode_motion.gotoAndStop(jaOffset1);
                    }else if(desidePark==DESIDE_DOWNHILL){
                        mode_motion.gotoAndStop(jaOffset2);
                    }
                    if(desidePark!=DESIDE_TIMEATTACK){
                        mode_bcmotion.gotoAndStop(1);
                    }
                }else if(GameData.eventTodayPark==2){
                    if(desidePark==DESIDE_TIMEATTACK){
                        mode_motion.gotoAndStop(jaOffset2);
                    }else if(desidePark==DESIDE_DOWNHILL){
                        mode_motion.gotoAndStop(jaOffset1);
                    }
                    if(desidePark!=DESIDE_ACROSS){
                        mode_bcmotion.gotoAndStop(1);
                    }
                }else if(GameData.eventTodayPark==0){
                    if(desidePark==DESIDE_TIMEATTACK){
                        mode_motion.gotoAndStop(jaOffset1);
                    }else if(desidePark==DESIDE_ACROSS){
                        mode_motion.gotoAndStop(jaOffset2);
                    }
                    if(desidePark!=DESIDE_DOWNHILL){
                        mode_bcmotion.gotoAndStop(1);
                    }
                }
                mode.gotoAndPlay(1);
                tab_event.gotoAndPlay(3);
                SEQUENCE = SEQ_EVENT_MODE_IN;
            }
            break;
        case var _ when SEQUENCE == SEQ_EVENT_MODE_IN:
            // Event mode intro: settles at frame 10 or later like the skate mode panel, and uses
            // tab_event instead of tab_skate.
            if( mode.currentFrame>=10 )
            {
                mode.gotoAndStop(13);
                SEQUENCE = SEQ_EVENT_MODE;
                tab_event.gotoAndStop(11);
                flgMotion = false;
            }
            break; 
        case var _ when SEQUENCE == SEQ_EVENT_MODE:
            // Same ranking-request handling as SEQ_SKATE_MODE, but the exit goes through
            // SEQ_EVENT_MODE_OUT.
            if(GameData.flgRankInfo==2){
                hideLoadingDb();
                if(GameData.rankingText==string.Empty){
                    putOkAlert(38);
                    GameData.flgRankInfo = 0;
                }else{
                    GameData.flgRankInfo = 1;
                    mode.gotoAndPlay(14);
                    desideMode = DESIDE_RANK;
                    SEQUENCE = SEQ_EVENT_MODE_OUT;
                    flgMotion = true;
                }
            }
        
            break;
        case var _ when SEQUENCE == SEQ_EVENT_MODE_OUT:
            // Same three-way split as the skate mode exit. DESIDE_NONE brings back both the event
            // list and the achieve clip.
            if( mode.currentFrame>=23 || mode.currentFrame<10 )
            {
                mode.gotoAndStop(25);
                mode.x = 10000;
                if( desideMode==DESIDE_NONE )
                {
                    SEQUENCE = SEQ_EVENT_PARK_IN;
                    tab_event.gotoAndStop(20);
                    parkevent.x = x_park;
                    parkevent.gotoAndPlay(1);
                    achieve.x = x_achieve;
                    achieve.gotoAndPlay(1);
                }
                else if( desideMode==DESIDE_RANK )
                {
                    if(GameData.userName==string.Empty){
                        for(int i =0;i<5;i++){
                            aryNameN[i].gotoAndStop(41);
                            aryNameW[i].gotoAndStop(1);
                            aryNameU[i].gotoAndStop(1);
                            aryNameD[i].gotoAndStop(1);
                        }
                        aryNameN[0].gotoAndStop(1);
                        aryNameW[0].gotoAndPlay(1);
                        aryNameU[0].gotoAndStop(2);
                        aryNameD[0].gotoAndStop(2);
                        nameOkBtn.gotoAndStop(1);
                        GameData.kariName = string.Empty;
                        SEQUENCE = SEQ_NAME_IN;
                        setname.x = x_rank;
                        setname.gotoAndPlay(1);
                        flgMotion = true;
                    }else{
                        SEQUENCE = SEQ_RANK_IN;
                        setRankData();
                        ranking.x = x_rank;
                        ranking.gotoAndPlay(1);
                        flgMotion = true;
                    }
                }
                else
                {
                    // SEQ_EVENT_DESIDE also has no case, so the screen idles with the loading clip
                    // up. Only the three event values load a scene.
                    stage.addChild(load_scene);
                    load_scene.x = x_loading;
                    load_scene.gotoAndStop(1);
                    SEQUENCE = SEQ_EVENT_DESIDE;
                    unloadUniswfTexture();
                    Resources.UnloadUnusedAssets ();
                    if( desidePark==DESIDE_TIMEATTACK )
                    {
                        Application.LoadLevel("eventA");
                    }
                    else if( desidePark==DESIDE_ACROSS )
                    {
                        Application.LoadLevel("eventB");
                    }
                    else if( desidePark==DESIDE_DOWNHILL )
                    {
                        Application.LoadLevel("eventC");
                    }
                }
            }
            break;
        case var _ when SEQUENCE == SEQ_SKATE_PARK_IN:
            // The park list intro settles once park passes frame 15 (strictly greater); it is then
            // held on 15. The chosen park maps to its SEQ_SKATE_PARK_ state. An unmatched value
            // leaves SEQUENCE here, and since the clip is then held at 15 the check does not pass
            // again.
            if( park.currentFrame>15 )
            {
                park.gotoAndStop(15);
                if( desidePark==DESIDE_TUTOR )
                {
                    SEQUENCE = SEQ_SKATE_PARK_TUTOR;
                }
                else if( desidePark==DESIDE_SUNNY )
                {
                    SEQUENCE = SEQ_SKATE_PARK_SUNNY;
                }
                else if( desidePark==DESIDE_NIGHT )
                {
                    SEQUENCE = SEQ_SKATE_PARK_NIGHT;
                }
                else if( desidePark==DESIDE_BIG )
                {
                    SEQUENCE = SEQ_SKATE_PARK_BIG;
                }
                else if( desidePark==DESIDE_SEA )
                {
                    SEQUENCE = SEQ_SKATE_PARK_SEA;
                }
                else if( desidePark==DESIDE_STEEL )
                {
                    SEQUENCE = SEQ_SKATE_PARK_STEEL;
                }
                else if( desidePark==DESIDE_GARDEN )
                {
                    SEQUENCE = SEQ_SKATE_PARK_GARDEN;
                }
                else if( desidePark==DESIDE_UPPER )
                {
                    SEQUENCE = SEQ_SKATE_PARK_UPPER;
                }
                // The selection is cleared once the list is back, so a later ranking return does
                // not see a stale park.
                desidePark = DESIDE_NONE;
                BackgroundPending = true;
                flgMotion = false;
            }
            break;
        case var _ when SEQUENCE == SEQ_EVENT_PARK_IN:
            // Event list intro: parkevent and achieve are both held on frame 15. The chosen event
            // maps to its SEQ_EVENT_PARK_ state, and the selection is cleared as for skate parks.
            if( parkevent.currentFrame>15 )
            {
                parkevent.gotoAndStop(15);
                achieve.gotoAndStop(15);
                if( desidePark==DESIDE_TIMEATTACK )
                {
                    SEQUENCE = SEQ_EVENT_PARK_TIMEATTACK;
                }
                else if( desidePark==DESIDE_ACROSS )
                {
                    SEQUENCE = SEQ_EVENT_PARK_ACROSS;
                }
                else if( desidePark==DESIDE_DOWNHILL )
                {
                    SEQUENCE = SEQ_EVENT_PARK_DOWNHILL;
                }
                desidePark = DESIDE_NONE;
                BackgroundPending = true;
                flgMotion = false;
            }
            break;  
        case var _ when SEQUENCE == SEQ_SKATE_PARK_IN_INIT:
            // Initial park intro waits until past frame 61 and then holds on 15. SEQUENCE is not
            // changed, so the state stays SEQ_SKATE_PARK_IN_INIT and the check cannot pass again.
            if( park.currentFrame>61 )
            {
                park.gotoAndStop(15);
                desidePark = DESIDE_NONE;
                BackgroundPending = true;
                flgMotion = false;
            }
            break;
        //shop
        case var _ when SEQUENCE == SEQ_SHOP_BOXSELECT_OUT:
            // Box selection exit at frame 10 or later. flgItems picks the next view: 0 opens coin
            // purchase, 1 or 2 opens the item list, and 3 or 4 opens a box. Any other value only
            // hides the box panel and keeps SEQUENCE.
            if(box_select.currentFrame>=10){
                box_select.gotoAndStop(10);
                box_select.x = 10000;
                if(flgItems==0){
                    coin_select.x = x_coin_select;
                    coin_select.gotoAndPlay(11);
                    SEQUENCE = SEQ_SHOP_COINSELECT_IN;
                }else if(flgItems==1||flgItems==2){
                    items_view.x = x_items_view;
                    items_list.x = x_items_list;
                    items_view.gotoAndPlay(11);
                    items_list.gotoAndPlay(11);
                    items_list_motion.gotoAndPlay(1);
                    SEQUENCE = SEQ_SHOP_SEEITEMS_IN;
                }else if(flgItems==3||flgItems==4){
                    int y = 0;
                    // The 3D box is shown by moving its Rigidbody's transform to x = 0;
                    // SEQ_SHOP_GOT moves it back to x = 1000.
                    Vector3 pos = box_model.GetComponent<Rigidbody>().transform.position;
                    pos.x = y;
                    box_model.GetComponent<Rigidbody>().transform.position = pos;
                    box_get.x = x_box_get;
                    if(flgItems==3){
                        boxMat.color = boxColor100;
                    }else if(flgItems==4){
                        boxMat.color = boxColor1000;
                    }
                    box_model.GetComponent<Animation>().Play("open");
                    box_get.gotoAndPlay(1);
                    SEQUENCE = SEQ_SHOP_GET;
                }
                tab_shop.gotoAndPlay(2);
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_COINSELECT_IN:
            // Coin panel intro, played from frame 11, counts as done at frame 20 or at any frame
            // below 11.
            if(coin_select.currentFrame==20||coin_select.currentFrame<11){
                coin_select.gotoAndStop(20);
                tab_shop.gotoAndStop(11);
                SEQUENCE = SEQ_SHOP_COINSELECT;
                flgMotion = false;
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_COINSELECT:
            // While gettingCoin is above 0, the billing result is polled every frame. "success"
            // shows alert 12 and calls paySuccess; "failed" shows alert 11 and calls resetPayTask.
            // Any other string keeps polling.
            if(gettingCoin>0){
                string jud = BillingService.hasCoinPurchased();
                if(jud=="success"){
                    putOkAlert(12);
                    paySuccess();
                }else if(jud=="failed"){
                    putOkAlert(11);
                    resetPayTask();
                }
            }
            break;  
        case var _ when SEQUENCE == SEQ_SHOP_COINSELECT_OUT:
            // Coin panel exit: hide it and replay the box selection intro from frame 11.
            if(coin_select.currentFrame>=10){
                coin_select.gotoAndStop(10);
                tab_shop.gotoAndStop(20);
                coin_select.x = 10000;
                box_select.x = x_box_select;
                box_select.gotoAndPlay(11);
                SEQUENCE = SEQ_SHOP_BOXSELECT_IN;
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_BOXSELECT_IN:
            // Box selection intro: same rule as the coin panel, frame 20 or below 11 settles it
            // into SEQ_SHOP_DEF.
            if(box_select.currentFrame==20||box_select.currentFrame<11){
                box_select.gotoAndStop(20);
                SEQUENCE = SEQ_SHOP_DEF;
                flgMotion = false;
            }
            break;
        // Idle shop state; nothing is polled here.
        case var _ when SEQUENCE == SEQ_SHOP_DEF:
            break;  
        case var _ when SEQUENCE == SEQ_SHOP_BOX100_CHANGE:
            // Switching to the 100 box: once box100 reaches frame 9, box1000 resets to 1 and only
            // box100_see moves to frame 3. SEQUENCE stays the same; only flgMotion is cleared.
            if(box100.currentFrame>=9){
                box100.gotoAndStop(9);
                box1000.gotoAndStop(1);
                box100_see.gotoAndStop(3);
                box100_get.gotoAndStop(1);
                box1000_see.gotoAndStop(1);
                box1000_get.gotoAndStop(1);
                flgMotion = false;
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_BOX1000_CHANGE:
            // Mirror of the 100-box switch, with box1000_see on frame 3.
            if(box1000.currentFrame>=9){
                box1000.gotoAndStop(9);
                box100.gotoAndStop(1);
                box100_see.gotoAndStop(1);
                box100_get.gotoAndStop(1);
                box1000_see.gotoAndStop(3);
                box1000_get.gotoAndStop(1);
                flgMotion = false;
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_SEEITEMS_IN:
            // Item view intro: both panels are snapped to 18 on every frame that passes the check.
            // The state only advances once items_list_motion reaches frame 15.
            if(items_view.currentFrame>=18||items_view.currentFrame<11){
                tab_shop.gotoAndStop(11);
                items_view.gotoAndStop(18);
                items_list.gotoAndStop(18);
                items_list_scroll.gotoAndStop(1);
                tab_shop.gotoAndStop(11);
                if(items_list_motion.currentFrame>=15){
                    items_list_motion.gotoAndStop(15);
                    flgMotion = false;
                    SEQUENCE = SEQ_SHOP_SEEITEMS;
                }
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_SEEITEMS_OUT:
            // Item list exit: besides returning to box selection, the list texture graphics are
            // cleared and unused assets unloaded to release the item images.
            if(items_view.currentFrame>=10){
                items_view.gotoAndStop(10);
                items_list.gotoAndStop(10);
                tab_shop.gotoAndStop(20);
                items_view.x = 10000;
                items_list.x = 10000;
                box_select.x = x_box_select;
                box_select.gotoAndPlay(11);
                SEQUENCE = SEQ_SHOP_BOXSELECT_IN;
                items_list_tex.graphics.clear();
                Resources.UnloadUnusedAssets ();
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_GET:
            // Waits for the tab animation to reach frame 12. flgRnd is cleared so the reward step
            // in SEQ_SHOP_GOT runs exactly once.
            if(tab_shop.currentFrame>=12){
                tab_shop.gotoAndStop(11);
                flgRnd = false;
                SEQUENCE = SEQ_SHOP_GOT;
            }
            break;
        case var _ when SEQUENCE == SEQ_SHOP_GOT:
            // At box_get frame 60 or later, and only while flgRnd is false, one random item is
            // drawn. The box model is hidden again and the item image loaded from "ui/itemview/"
            // plus its viewItemTexAry entry, drawn with full UVs into a 500×500 rect. setViewParam
            // and setDbGetBox receive the same id, and flgRnd then blocks repeats.
            if(box_get.currentFrame>=60&&!flgRnd){
                box_model.GetComponent<Animation>().Stop();
                Vector3 pos = box_model.GetComponent<Rigidbody>().transform.position;
                pos.x = 1000;
                box_model.GetComponent<Rigidbody>().transform.position = pos;
                items_view.x = x_items_view_get;
                items_view.gotoAndStop(1);
                int rndItemId = 0;
                if(flgItems==3){
                    rndItemId = random100Item();
                    Texture itemtex = (Texture)Instantiate(Resources.Load("ui/itemview/"+GameData.viewItemTexAry[rndItemId]));
                    items_view_item.graphics.clear();
                    items_view_item.graphics.drawRectUV(itemtex,new Rect(0,0,1,1),new Rect(0,0,500,500));
                    motion_items_view.gotoAndStop(5);
                    items_view_bg.gotoAndStop(2);
                }else if(flgItems==4){
                    rndItemId = random1000Item();
                    Texture itemtex = (Texture)Instantiate(Resources.Load("ui/itemview/"+GameData.viewItemTexAry[rndItemId]));
                    items_view_item.graphics.clear();
                    items_view_item.graphics.drawRectUV(itemtex,new Rect(0,0,1,1),new Rect(0,0,500,500));
                    // For the 1000 box, motion_items_view frame comes from the id: 160 gives 2;
                    // 137, 128, 119 and 129 give 3; 159, 156, 158 and 130 give 4; any other id
                    // gives 1. The 100 box always uses frame 5.
                    if(rndItemId==160){
                        motion_items_view.gotoAndStop(2);
                    }else if(rndItemId==137||rndItemId==128||rndItemId==119||rndItemId==129){
                        motion_items_view.gotoAndStop(3);
                    }else if(rndItemId==159||rndItemId==156||rndItemId==158||rndItemId==130){
                        motion_items_view.gotoAndStop(4);
                    }else{
                        motion_items_view.gotoAndStop(1);
                    }
                    items_view_bg.gotoAndStop(3);
                }
                setViewParam(rndItemId);
                setDbGetBox(rndItemId);
                BackgroundPending = true;
                flgRnd = true;
            }if(box_get.currentFrame>=85&&box_get.currentFrame<=90){
                box_get.gotoAndStop(1);
                box_get.x = 10000;
                flgMotion = false;
            }
            break;
        //profile
        case var _ when SEQUENCE == SEQ_PROFILE_DEF:
            // While flgRotSkater is set, the skater turns one degree of yaw per frame through an
            // Euler round-trip, so the speed follows the frame rate. At 60 fps a full turn takes
            // 360 frames, or 6 seconds. Each of the six profile states repeats this block.
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;
            }
            break;
        case var _ when SEQUENCE == SEQ_PROFILE_TEXTURE:
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;
            }
            break;
        case var _ when SEQUENCE == SEQ_PROFILE_MATERIAL_OUT:
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;

            }
            // Material panel exit at frame 9 or later: hide it and uid, reset putUidCnt, and start
            // the texture and command panels from frame 10.
            if(material_select.currentFrame>=9){
                material_select.gotoAndStop(9);
                material_select.x = 10000;
                uid.x = 10000;
                putUidCnt = 0;
                texture_select.x = x_texture_select;
                command_select.x = x_command_select;
                texture_select.gotoAndPlay(10);
                command_select.gotoAndPlay(10);
                tab_profile.gotoAndPlay(2);
                SEQUENCE = SEQ_PROFILE_TEXTURE_IN;
            }
            break;
        case var _ when SEQUENCE == SEQ_PROFILE_TEXTURE_IN:
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;
            }
            // Texture panel intro counts as done at frame 18 or at any frame below 10.
            if(texture_select.currentFrame==18||texture_select.currentFrame<10){
                texture_select.gotoAndStop(18);
                command_select.gotoAndStop(18);
                tab_profile.gotoAndStop(11);
                SEQUENCE = SEQ_PROFILE_TEXTURE;
                flgMotion = false;
            }
            break;
        case var _ when SEQUENCE == SEQ_PROFILE_TEXTURE_OUT:
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;
            }
            // Texture panel exit: tex_scroll.y goes back to 0 before the material panel returns,
            // so the texture list starts at its top next time.
            if(texture_select.currentFrame>=9){
                texture_select.gotoAndStop(9);
                command_select.gotoAndStop(9);
                tab_profile.gotoAndStop(20);
                material_select.gotoAndPlay(10);
                texture_select.x = 10000;
                command_select.x = 10000;
                tex_scroll.y=0;
                material_select.x = x_material_select;
                SEQUENCE = SEQ_PROFILE_MATERIAL_IN;
            }
            break;
        case var _ when SEQUENCE == SEQ_PROFILE_MATERIAL_IN:
            if(flgRotSkater){
                float nowVol = skater_wear.transform.rotation.eulerAngles.y-1;
                Quaternion quate = skater_wear.transform.rotation;
                Vector3 vec = quate.eulerAngles;
                vec.y = nowVol;
                quate.eulerAngles = vec;
                skater_wear.transform.rotation = quate;
            }
            // Material panel intro settles into SEQ_PROFILE_DEF, using the same frame 18 or below
            // 10 rule, and unloads unused assets.
            if(material_select.currentFrame==18||material_select.currentFrame<10){
                material_select.gotoAndStop(18);
                SEQUENCE = SEQ_PROFILE_DEF;
                flgMotion = false;
                Resources.UnloadUnusedAssets ();
            }
            break;
        }
        // A tap toggles skater rotation only when all of these hold: in SEQ_PROFILE_DEF or
        // SEQ_PROFILE_TEXTURE, flgMotion clear, flgQuit 0, loading not at x_loading, and exactly
        // one touch in its Ended phase. The touch must also be right of tab.width and left of
        // x_command_select. Example: with tab.width 100 and x_command_select 600, a tap at x 300
        // toggles and one at 650 does not.
        if(SEQUENCE==SEQ_PROFILE_DEF || SEQUENCE==SEQ_PROFILE_TEXTURE){
            if(!flgMotion&&flgQuit==0&&loading.x!=x_loading&&Input.touchCount==1){
                if(Input.GetTouch(0).phase==TouchPhase.Ended){
                    if(Input.GetTouch(0).position.x>tab.width){
                        if(Input.GetTouch(0).position.x<x_command_select){
                            if(flgRotSkater){
                                flgRotSkater = false;
                            }else{
                                flgRotSkater = true;
                            }
                        }
                    }
                }
            }
        }
        // GetKey stays true on every frame the key is held, so this block repeats while Escape is
        // down. preSeq is saved only when not already in SEQ_QUIT, keeping the state to return to
        // from being overwritten. flgQuit = 1 also blocks the profile tap toggle.
        if(Input.GetKey (KeyCode.Escape) && !flgMotion)
        {
            stage.addChild(quit);
            quit.x = x_quit;
            quit.gotoAndStop(1);
            if(SEQUENCE!=SEQ_QUIT)preSeq=SEQUENCE;
            SEQUENCE = SEQ_QUIT;
            flgQuit = 1;
        }
    }
}
