/*
 * Drives the shop screen's pumpkin.swf clips from GameData values: numbers are shown by stopping
 * digit clips on frames, and rank, class and gauge clips are stopped on frames picked from score
 * bands. paramToFrame, paramToFrameView, paramToFrameEp, paramToFrameScore and coinToFrame split a
 * number into one frame per digit and put placeholder frames where leading zeros would be. The set
 * and update methods pass those arrays to setParamFrame or gotoAndStop on clip arrays held in
 * fields of the partial class. GameData is only read here, so each set method can be called again
 * to refresh the display. unloadUniswfTexture detaches the screen's clips from the stage and then
 * unloads their swf files.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using pumpkin.display;
using pumpkin.swf;

public partial class ShopScreen : MonoBehaviour
{
    /// <summary>
    /// Moves the clip only when frm equals a whole number from 1 to 31. Any other value, such as 0,
    /// 32 or 2.5, leaves the clip on the frame it already shows. Digit arrays from paramToFrame,
    /// paramToFrameView, paramToFrameScore and coinToFrame are shown through here.
    /// </summary>
    public static void setParamFrame(MovieClip mc, float frm)
    {
        if (frm == 1) mc.gotoAndStop(1);
        if (frm == 2) mc.gotoAndStop(2);
        if (frm == 3) mc.gotoAndStop(3);
        if (frm == 4) mc.gotoAndStop(4);
        if (frm == 5) mc.gotoAndStop(5);
        if (frm == 6) mc.gotoAndStop(6);
        if (frm == 7) mc.gotoAndStop(7);
        if (frm == 8) mc.gotoAndStop(8);
        if (frm == 9) mc.gotoAndStop(9);
        if (frm == 10) mc.gotoAndStop(10);
        if (frm == 11) mc.gotoAndStop(11);
        if (frm == 12) mc.gotoAndStop(12);
        if (frm == 13) mc.gotoAndStop(13);
        if (frm == 14) mc.gotoAndStop(14);
        if (frm == 15) mc.gotoAndStop(15);
        if (frm == 16) mc.gotoAndStop(16);
        if (frm == 17) mc.gotoAndStop(17);
        if (frm == 18) mc.gotoAndStop(18);
        if (frm == 19) mc.gotoAndStop(19);
        if (frm == 20) mc.gotoAndStop(20);
        if (frm == 21) mc.gotoAndStop(21);
        if (frm == 22) mc.gotoAndStop(22);
        if (frm == 23) mc.gotoAndStop(23);
        if (frm == 24) mc.gotoAndStop(24);
        if (frm == 25) mc.gotoAndStop(25);
        if (frm == 26) mc.gotoAndStop(26);
        if (frm == 27) mc.gotoAndStop(27);
        if (frm == 28) mc.gotoAndStop(28);
        if (frm == 29) mc.gotoAndStop(29);
        if (frm == 30) mc.gotoAndStop(30);
        if (frm == 31) mc.gotoAndStop(31);
    }

    /// <summary>
    /// Fills the ranking board from GameData. The board is 11 rows of 21 character clips, each row
    /// with a dot clip. Then come the user's cursor and six summary clips.
    /// </summary>
    public virtual void setRankData()
    {
        for (var i = 0; i < 11; i++)
        {
            for (var j = 0; j < 21; j++)
            {
                // rankingAllIndex is one flat array read row by row. For example, row 2, column 5
                // reads entry 2 * 21 + 5 = 47.
                aryRankN[i, j].gotoAndStop(GameData.rankingAllIndex[i * 21 + j]);
            }
            aryRankDot[i].gotoAndStop(GameData.rankingDots[i]);
        }
        // userPos counts from zero and clip frames count from one, so position 0 shows frame 1.
        rankCursor.gotoAndStop(GameData.userPos + 1);
        for (var i = 0; i < 6; i++)
        {
            // Each of the six slots covered by rankAllCnt stops on the frame that charName.IndexOf
            // gives for its entry. Slots past the end of rankAllCnt stop on frame 41.
            if (i < UnityScript.Lang.Extensions.get_length(GameData.rankAllCnt)) aryRankAll[i].gotoAndStop(charName.IndexOf(GameData.rankAllCnt[i]));
            else aryRankAll[i].gotoAndStop(41);
        }
    }

    /// <summary>
    /// Shows the push, ollie and spin totals in the three-digit head display. Only the type values
    /// "try" and "init" do anything. Any other string leaves the clips unchanged.
    /// </summary>
    public virtual void setHeadParam(string type)
    {
        var push = 100;
        var ollie = 100;
        var spin = 100;
        var tmpPush = 100;
        var tmpOllie = 100;
        var tmpSpin = 100;

        // Each total starts at 100 and adds the matching column (0 push, 1 ollie, 2 spin) of the
        // five owned-item tables, at the tryEquipIndex slots 0 to 4. The int cast truncates after
        // each addition. For example, 100 + 12 + 0 + 5 + 30 + 3 gives 150.
        push = (int)(push + GameData.paramHaveShirts[GameData.tryEquipIndex[0], 0]);
        push = (int)(push + GameData.paramHaveCap[GameData.tryEquipIndex[1], 0]);
        push = (int)(push + GameData.paramHavePants[GameData.tryEquipIndex[2], 0]);
        push = (int)(push + GameData.paramHaveBoard[GameData.tryEquipIndex[3], 0]);
        push = (int)(push + GameData.paramHaveShoes[GameData.tryEquipIndex[4], 0]);

        ollie = (int)(ollie + GameData.paramHaveShirts[GameData.tryEquipIndex[0], 1]);
        ollie = (int)(ollie + GameData.paramHaveCap[GameData.tryEquipIndex[1], 1]);
        ollie = (int)(ollie + GameData.paramHavePants[GameData.tryEquipIndex[2], 1]);
        ollie = (int)(ollie + GameData.paramHaveBoard[GameData.tryEquipIndex[3], 1]);
        ollie = (int)(ollie + GameData.paramHaveShoes[GameData.tryEquipIndex[4], 1]);

        spin = (int)(spin + GameData.paramHaveShirts[GameData.tryEquipIndex[0], 2]);
        spin = (int)(spin + GameData.paramHaveCap[GameData.tryEquipIndex[1], 2]);
        spin = (int)(spin + GameData.paramHavePants[GameData.tryEquipIndex[2], 2]);
        spin = (int)(spin + GameData.paramHaveBoard[GameData.tryEquipIndex[3], 2]);
        spin = (int)(spin + GameData.paramHaveShoes[GameData.tryEquipIndex[4], 2]);

        // These are the totals the try-on values are compared with. In "init" mode they are the
        // values shown.
        tmpPush = GameData.putPushParam();
        tmpOllie = GameData.putOllieParam();
        tmpSpin = GameData.putSpinParam();

        float[] frmPush = null;
        float[] frmOllie = null;
        float[] frmSpin = null;

        if (type == "try")
        {
            // The "head" type means paramToFrame ignores the 1000 limit, which only takes effect
            // for "item".
            frmPush = paramToFrame("head", push, 1000);
            frmOllie = paramToFrame("head", ollie, 1000);
            frmSpin = paramToFrame("head", spin, 1000);

            var numNoticePush = 0;
            var numNoticeOllie = 0;
            var numNoticeSpin = 0;

            // A tried total above the current one adds 10 to each of its digit frames, and one
            // below adds 20. For example, push 150 against 140 turns frames [1,5,10] into
            // [11,15,20]. An equal total adds nothing.
            if (push > tmpPush) numNoticePush = 10;
            else if (push < tmpPush) numNoticePush = 20;
	
	        if (ollie > tmpOllie) numNoticeOllie = 10;
            else if (ollie < tmpOllie) numNoticeOllie = 20;
	
	        if (spin > tmpSpin) numNoticeSpin = 10;
            else if (spin < tmpSpin) numNoticeSpin = 20;		
		
            for (var i = 0; i < 3; i++)
            {
                ShopScreen.setParamFrame(aryNumPushHead[i], frmPush[i] + numNoticePush);
                ShopScreen.setParamFrame(aryNumOllieHead[i], frmOllie[i] + numNoticeOllie);
                ShopScreen.setParamFrame(aryNumSpinHead[i], frmSpin[i] + numNoticeSpin);
            }
        }
        else if (type == "init")
        {
            // Initial mode shows the current totals with no offset.
            frmPush = paramToFrame("head", tmpPush, 1000);
            frmOllie = paramToFrame("head", tmpOllie, 1000);
            frmSpin = paramToFrame("head", tmpSpin, 1000);

            for (var i = 0; i < 3; i++)
            {
                ShopScreen.setParamFrame(aryNumPushHead[i], frmPush[i]);
                ShopScreen.setParamFrame(aryNumOllieHead[i], frmOllie[i]);
                ShopScreen.setParamFrame(aryNumSpinHead[i], frmSpin[i]);
            }
        }
    }

    /// <summary>
    /// coinToFrame always returns seven entries, so aryNumCoin must hold at most seven clips.
    /// </summary>
    public virtual void setCoin()
    {
        float[] coin = null;
        coin = coinToFrame(GameData.currentHaveCoin);
        for (var i = 0; i < UnityScript.Lang.Extensions.get_length(aryNumCoin); i++)
        {
            ShopScreen.setParamFrame(aryNumCoin[i], coin[i]);
        }
    }

    /// <summary>
    /// Refreshes the score digits, the record digits and the class badges for every park and mode.
    /// It also refreshes the achievement gauge, or the motion clip once ep passes 1000.
    /// </summary>
    public virtual void setScore()
    {
        var tutor = paramToFrameScore("tutor");
        var sunny = paramToFrameScore("sunny");
        var night = paramToFrameScore("night");
        var big = paramToFrameScore("big");
        var sea = paramToFrameScore("sea");
        var steel = paramToFrameScore("steel");
        var garden = paramToFrameScore("garden");
        var upper = paramToFrameScore("upper");

        var timeattack = paramToFrameScore("timeattack");
        var across = paramToFrameScore("across");
        var downhill = paramToFrameScore("downhill");

        // Every score array from paramToFrameScore has five digit frames, from the ten-thousands
        // place to the ones place.
        for (var i = 0; i < 5; i++)
        {
            ShopScreen.setParamFrame(aryNumScoreTutor[i], tutor[i]);

            ShopScreen.setParamFrame(aryNumScoreSunny[i], sunny[i]);
            ShopScreen.setParamFrame(aryNumScoreNight[i], night[i]);
            ShopScreen.setParamFrame(aryNumScoreBig[i], big[i]);
            ShopScreen.setParamFrame(aryNumScoreSea[i], sea[i]);
            ShopScreen.setParamFrame(aryNumScoreSteel[i], steel[i]);
            ShopScreen.setParamFrame(aryNumScoreGarden[i], garden[i]);
            ShopScreen.setParamFrame(aryNumScoreUpper[i], upper[i]);

            ShopScreen.setParamFrame(aryNumRecordTime[i], timeattack[i]);
            // The across record has four clips. Skipping index 0 shows only the thousands to ones
            // digits, so 650 ([10,10,6,5,10]) shows as 10,6,5,10.
            if (i < 4) ShopScreen.setParamFrame(aryNumRecordAcross[i], across[i + 1]);
            ShopScreen.setParamFrame(aryNumRecordDown[i], downhill[i]);
        }

        // The tutorial badge has only two states: frame 5 once any score exists, otherwise frame
        // 1.
        if (GameData.scoreTutor > 0) tutor_class.gotoAndStop(5);
        else tutor_class.gotoAndStop(1);
        sunny_class.gotoAndStop(isClass(GameData.scoreSunny));
        night_class.gotoAndStop(isClass(GameData.scoreNight));
        big_class.gotoAndStop(isClass(GameData.scoreBig));
        sea_class.gotoAndStop(isClass(GameData.scoreSea));
        steel_class.gotoAndStop(isClass(GameData.scoreSteel));
        garden_class.gotoAndStop(isClass(GameData.scoreGarden));
        upper_class.gotoAndStop(isClass(GameData.scoreUpper));

        timeattack_class.gotoAndStop(isClassTime(GameData.recordTimeattack));
        across_class.gotoAndStop(isClassAcross(GameData.recordAcross));
        downhill_class.gotoAndStop(isClassDown(GameData.recordDownhill));
		
		
		// Above 1000 only ach_motion changes. The gauge and the ep digits keep whatever frames
		// they had.
		if ( GameData.ep > 1000 )
		{
			ach_motion.gotoAndStop(2);
		}
		else
		{
			// The gauge moves one frame per 5 ep. For example, ep 0 gives frame 1, 237 gives 48
			// and 1000 gives 201.
			int gaugeNum = (int)Mathf.Floor( GameData.ep / 5 );
			ach_gauge.gotoAndStop( gaugeNum + 1 );
			int[] epNum = new int[3];
			epNum = paramToFrameEp( GameData.ep );
			// paramToFrameEp returns the hundreds digit first, so the array is read in reverse
			// order onto the ones, tens and hundreds clips.
			ach_num1.gotoAndStop( epNum[2] );
			ach_num10.gotoAndStop( epNum[1] );
			ach_num100.gotoAndStop( epNum[0] );
		}
    }

    /// <summary>
    /// Maps a park score to class frames 1 to 8. It reads the class's desidePark: while that equals
    /// DESIDE_TUTOR, the result is 5 whatever the score.
    /// </summary>
    public static int isClass(float score)
    {
        if (desidePark == DESIDE_TUTOR) return 5;
        else
        {
            var clwork = 1;
            // For example, 45000 falls in the 40000–69999 band and gives 6. A negative score
            // matches no band and stays 1.
            if (score == 0) clwork = 1;
            else if (score > 0 && score < 10000) clwork = 2;
            else if (score >= 10000 && score < 20000) clwork = 3;
            else if (score >= 20000 && score < 30000) clwork = 4;
            else if (score >= 30000 && score < 40000) clwork = 5;
            else if (score >= 40000 && score < 70000) clwork = 6;
            else if (score >= 70000 && score < 99999) clwork = 7;
            else if (score >= 99999) clwork = 8;
            return clwork;
        }
    }

    /// <summary>
    /// Here a lower record ranks higher. For example, 6000 falls in the 5801–7000 band and gives 6.
    /// Zero or a negative record gives 1.
    /// </summary>
    public static int isClassTime(int rec)
    {
        var ret = 1;
        if (rec > 18000) ret = 2;
        else if (rec <= 18000 && rec > 10000) ret = 3;
        else if (rec <= 10000 && rec > 8000) ret = 4;
        else if (rec <= 8000 && rec > 7000) ret = 5;
        else if (rec <= 7000 && rec > 5800) ret = 6;
        else if (rec <= 5800 && rec > 5300) ret = 7;
        else if (rec <= 5300 && rec > 0) ret = 8;
        else ret = 1;
        return ret;
    }

    /// <summary>
    /// Bands rise with the record. For example, 700 is in 650–799 and gives 6, and any negative
    /// value stays 1.
    /// </summary>
    public static int isClassAcross(int rec)
    {
        var ret = 1;
        if (rec == 0) ret = 1;
        else if (rec > 0 && rec < 100) ret = 2;
        else if (rec >= 100 && rec < 300) ret = 3;
        else if (rec >= 300 && rec < 500) ret = 4;
        else if (rec >= 500 && rec < 650) ret = 5;
        else if (rec >= 650 && rec < 800) ret = 6;
        else if (rec >= 800 && rec < 995) ret = 7;
        else if (rec >= 995) ret = 8;
        return ret;
    }

    /// <summary>
    /// Same shape as isClassAcross with wider bands. For example, 13000 is in 12000–14999 and gives
    /// 6.
    /// </summary>
    public static int isClassDown(int rec)
    {
        var ret = 1;
        if (rec == 0) ret = 1;
        else if (rec > 0 && rec < 500) ret = 2;
        else if (rec >= 500 && rec < 3000) ret = 3;
        else if (rec >= 3000 && rec < 7000) ret = 4;
        else if (rec >= 7000 && rec < 12000) ret = 5;
        else if (rec >= 12000 && rec < 15000) ret = 6;
        else if (rec >= 15000 && rec < 17000) ret = 7;
        else if (rec >= 17000) ret = 8;
        return ret;
    }

    /// <summary>
    /// Shows an item's base push, ollie and spin from GameData.itemParam row id, using
    /// right-aligned three-digit frames.
    /// </summary>
    public virtual void setViewParam(int id)
    {
        var push = GameData.itemParam[id, 0];
        var ollie = GameData.itemParam[id, 1];
        var spin = GameData.itemParam[id, 2];

        float[] frmPush = paramToFrameView(push);
        float[] frmOllie = paramToFrameView(ollie);
        float[] frmSpin = paramToFrameView(spin);

        for (var i = 0; i < 3; i++)
        {
            ShopScreen.setParamFrame(aryNumPushView[i], frmPush[i]);
            ShopScreen.setParamFrame(aryNumOllieView[i], frmOllie[i]);
            ShopScreen.setParamFrame(aryNumSpinView[i], frmSpin[i]);
        }
    }

    /// <summary>
    /// Reuses coinToFrame, so the user id is capped at 9999999, shown left-aligned and padded with
    /// frame 11.
    /// </summary>
    public virtual void setUid()
    {
        float[] uid = null;
        uid = coinToFrame(GameData.userId);
        for (var i = 0; i < UnityScript.Lang.Extensions.get_length(aryNumUid); i++)
        {
            ShopScreen.setParamFrame(aryNumUid[i], uid[i]);
        }
    }

    /// <summary>
    /// Refreshes five material panels: shirts, cap, pants, board and shoes, for the items at
    /// currentEquipIndex slots 0 to 4. Clip 0 of each panel shows the item texture. Clips 1–3 show
    /// the owned push digits, 4–6 ollie and 7–9 spin.
    /// </summary>
    public virtual void updateMaterial()
    {
        // The graphics are cleared first so each call leaves exactly one texture drawn on the
        // clip.
        mat_shirts_ary[0].graphics.clear();
        // The texture is looked up through the item id of the equipped entry in the owned list and
        // drawn as loaded, with no copy, so a refresh leaves nothing behind.
        Texture tex = (Texture)UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[ RuntimeServices.UnboxInt32(GameData.currentHaveShirts[ GameData.currentEquipIndex[0] ]) ]);
        // The full UV range 0–1 of the texture is stretched into a 200 by 200 rectangle.
        mat_shirts_ary[0].graphics.drawRectUV(tex, new Rect(0,0,1,1), new Rect(0,0,200,200));
        // The limit passed is the item's base value plus 50. For example, base 30 with an owned
        // value of 85 reaches 80, so the three frames are shifted by 10.
        var mshirtspush = paramToFrame( "item", GameData.paramHaveShirts[ GameData.currentEquipIndex[0] ,0], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShirts[ GameData.currentEquipIndex[0] ]), 0]+50);
        setParamFrame( mat_shirts_ary[1], mshirtspush[0] );
        setParamFrame( mat_shirts_ary[2], mshirtspush[1] );
        setParamFrame( mat_shirts_ary[3], mshirtspush[2] );
        var mshirtsollie = paramToFrame( "item", GameData.paramHaveShirts[ GameData.currentEquipIndex[0] ,1], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShirts[ GameData.currentEquipIndex[0] ]), 1]+50);
        setParamFrame( mat_shirts_ary[4], mshirtsollie[0] );
        setParamFrame( mat_shirts_ary[5], mshirtsollie[1] );
        setParamFrame( mat_shirts_ary[6], mshirtsollie[2] );
        var mshirtsspin = paramToFrame( "item", GameData.paramHaveShirts[ GameData.currentEquipIndex[0] ,2], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShirts[ GameData.currentEquipIndex[0] ]), 2]+50);
        setParamFrame( mat_shirts_ary[7], mshirtsspin[0] );
        setParamFrame( mat_shirts_ary[8], mshirtsspin[1] );
        setParamFrame( mat_shirts_ary[9], mshirtsspin[2] );

        // Cap, pants, board and shoes repeat the shirts steps with slots 1 to 4 of
        // currentEquipIndex and their own owned-item and param tables.
        mat_cap_ary[0].graphics.clear();
        Texture tex2 = (Texture)UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[ RuntimeServices.UnboxInt32(GameData.currentHaveCap[GameData.currentEquipIndex[1]]) ]);
        mat_cap_ary[0].graphics.drawRectUV(tex2, new Rect(0,0,1,1), new Rect(0,0,200,200));
        var mcappush = paramToFrame( "item", GameData.paramHaveCap[ GameData.currentEquipIndex[1] ,0], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveCap[GameData.currentEquipIndex[1]]), 0]+50);
        setParamFrame( mat_cap_ary[1], mcappush[0] );
        setParamFrame( mat_cap_ary[2], mcappush[1] );
        setParamFrame( mat_cap_ary[3], mcappush[2] );
        var mcapollie = paramToFrame( "item", GameData.paramHaveCap[ GameData.currentEquipIndex[1] ,1] , GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveCap[GameData.currentEquipIndex[1]]), 1]+50);
        setParamFrame( mat_cap_ary[4], mcapollie[0] );
        setParamFrame( mat_cap_ary[5], mcapollie[1] );
        setParamFrame( mat_cap_ary[6], mcapollie[2] );
        var mcapspin = paramToFrame( "item", GameData.paramHaveCap[ GameData.currentEquipIndex[1] ,2], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveCap[GameData.currentEquipIndex[1]]), 2]+50);
        setParamFrame( mat_cap_ary[7], mcapspin[0] );
        setParamFrame( mat_cap_ary[8], mcapspin[1] );
        setParamFrame( mat_cap_ary[9], mcapspin[2] );

        mat_pants_ary[0].graphics.clear();
        Texture tex3 = (Texture)UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[ RuntimeServices.UnboxInt32(GameData.currentHavePants[GameData.currentEquipIndex[2]]) ]);
        mat_pants_ary[0].graphics.drawRectUV(tex3, new Rect(0,0,1,1), new Rect(0,0,200,200));
        var mpantspush = paramToFrame( "item", GameData.paramHavePants[ GameData.currentEquipIndex[2] ,0], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHavePants[GameData.currentEquipIndex[2]]), 0]+50);
        setParamFrame( mat_pants_ary[1], mpantspush[0] );
        setParamFrame( mat_pants_ary[2], mpantspush[1] );
        setParamFrame( mat_pants_ary[3], mpantspush[2] );
        var mpantsollie = paramToFrame( "item", GameData.paramHavePants[ GameData.currentEquipIndex[2] ,1], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHavePants[GameData.currentEquipIndex[2]]), 1]+50);
        setParamFrame( mat_pants_ary[4], mpantsollie[0] );
        setParamFrame( mat_pants_ary[5], mpantsollie[1] );
        setParamFrame( mat_pants_ary[6], mpantsollie[2] );
        var mpantsspin = paramToFrame( "item", GameData.paramHavePants[ GameData.currentEquipIndex[2] ,2], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHavePants[GameData.currentEquipIndex[2]]), 2]+50);
        setParamFrame( mat_pants_ary[7], mpantsspin[0] );
        setParamFrame( mat_pants_ary[8], mpantsspin[1] );
        setParamFrame( mat_pants_ary[9], mpantsspin[2] );
		
        mat_board_ary[0].graphics.clear();
        Texture tex4 = (Texture)UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[ RuntimeServices.UnboxInt32(GameData.currentHaveBoard[GameData.currentEquipIndex[3]]) ]);
        mat_board_ary[0].graphics.drawRectUV(tex4, new Rect(0,0,1,1), new Rect(0,0,200,200));
        var mboardpush = paramToFrame( "item", GameData.paramHaveBoard[ GameData.currentEquipIndex[3] ,0], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveBoard[GameData.currentEquipIndex[3]]), 0]+50);
        setParamFrame( mat_board_ary[1], mboardpush[0] );
        setParamFrame( mat_board_ary[2], mboardpush[1] );
        setParamFrame( mat_board_ary[3], mboardpush[2] );
        var mboardollie = paramToFrame( "item", GameData.paramHaveBoard[ GameData.currentEquipIndex[3] ,1], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveBoard[GameData.currentEquipIndex[3]]), 1]+50);
        setParamFrame( mat_board_ary[4], mboardollie[0] );
        setParamFrame( mat_board_ary[5], mboardollie[1] );
        setParamFrame( mat_board_ary[6], mboardollie[2] );
        var mboardspin = paramToFrame( "item", GameData.paramHaveBoard[ GameData.currentEquipIndex[3] ,2], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveBoard[GameData.currentEquipIndex[3]]), 2]+50);
        setParamFrame( mat_board_ary[7], mboardspin[0] );
        setParamFrame( mat_board_ary[8], mboardspin[1] );
        setParamFrame( mat_board_ary[9], mboardspin[2] );
        mat_shoes_ary[0].graphics.clear();
        Texture tex5 = (Texture)UnityEngine.Resources.Load("ui/material/" + GameData.viewItemTexAry[ RuntimeServices.UnboxInt32(GameData.currentHaveShoes[GameData.currentEquipIndex[4]]) ]);
        mat_shoes_ary[0].graphics.drawRectUV(tex5, new Rect(0,0,1,1), new Rect(0,0,200,200));
        var mshoespush = paramToFrame( "item", GameData.paramHaveShoes[ GameData.currentEquipIndex[4] ,0], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShoes[GameData.currentEquipIndex[4]]), 0]+50);
        setParamFrame( mat_shoes_ary[1], mshoespush[0] );
        setParamFrame( mat_shoes_ary[2], mshoespush[1] );
        setParamFrame( mat_shoes_ary[3], mshoespush[2] );
        var mshoesollie = paramToFrame( "item", GameData.paramHaveShoes[ GameData.currentEquipIndex[4] ,1], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShoes[GameData.currentEquipIndex[4]]), 1]+50);
        setParamFrame( mat_shoes_ary[4], mshoesollie[0] );
        setParamFrame( mat_shoes_ary[5], mshoesollie[1] );
        setParamFrame( mat_shoes_ary[6], mshoesollie[2] );
        var mshoesspin = paramToFrame( "item", GameData.paramHaveShoes[ GameData.currentEquipIndex[4] ,2], GameData.itemParam[ RuntimeServices.UnboxInt32(GameData.currentHaveShoes[GameData.currentEquipIndex[4]]), 2]+50);
        setParamFrame( mat_shoes_ary[7], mshoesspin[0] );
        setParamFrame( mat_shoes_ary[8], mshoesspin[1] );
        setParamFrame( mat_shoes_ary[9], mshoesspin[2] );
    }

    /// <summary>
    /// Splits a value below 1000 into hundreds, tens and ones frames. Digit d gives frame d and
    /// zero gives 10. Leading zeros are dropped and frame 21 fills the slots left at the end.
    /// </summary>
    public virtual float[] paramToFrame(string type, float num, float max)
    {
        // Digits come from the magnitude. The sign is applied afterwards as a +10 offset.
        var numcpy = Mathf.Abs( num );

        var percent = Mathf.Floor(numcpy / 100);
        var ten = Mathf.Floor( numcpy % 100 / 10 );
        var one = Mathf.Floor( numcpy % 100 % 10 );

        if ( percent == 0 ) percent = 10;
        if ( ten == 0 ) ten = 10;
        if ( one == 0 ) one = 10;

        // After the +10, percent is at least 11, so negative values skip the left shift below. For
        // example, -45 gives [20,14,15].
        if (!(num >= 0))
        {
            percent += 10;
            ten += 10;
            one += 10;
        }
		
		// Left-aligns the digits. For example, 45 gives [4,5,21], 7 gives [7,21,21] and 0 gives
		// [10,21,21].
		if ( percent == 10 )
		{
			percent = 21;
			
			if ( ten == 10 )
			{
				percent = one;
				ten = one = 21;				
			}
			else
			{
				percent = ten;
				ten = one;
				one = 21;
			}
		}


        if (type == "item")
        {
            // For items, reaching max shifts every frame by 10. For example, 85 against 80 turns
            // [8,5,21] into [18,15,31].
            if (num >= max) { percent += 10; ten += 10; one += 10; }
        }

        return new float[] { percent, ten, one };
    }

    /// <summary>
    /// Right-aligned form of paramToFrame: leading zero places become frame 21 and the sign is
    /// dropped. For example, 45 gives [21,4,5], 7 gives [21,21,7] and 0 gives [21,21,10].
    /// </summary>
    public static float[] paramToFrameView(float num)
    {
        var numcpy = Mathf.Abs(num);

        var percent = Mathf.Floor(numcpy / 100);
        var ten = Mathf.Floor(numcpy % 100 / 10);
        var one = Mathf.Floor(numcpy % 100 % 10);

        if (percent == 0) percent = 10;
        if (ten == 0) ten = 10;
        if (one == 0) one = 10;

        if (percent == 10)
        {
            percent = 21;
            if (ten == 10) ten = 21;
        }
        return new float[] { percent, ten, one };
    }

    /// <summary>
    /// Integer, right-aligned form with 11 for leading zero places and no Abs. For example, 45
    /// gives [11,4,5], 7 gives [11,11,7] and 0 gives [11,11,10].
    /// </summary>
    public static int[] paramToFrameEp(float num)
    {
        var percent = (int)Mathf.Floor(num / 100);
        var ten = (int)Mathf.Floor(num % 100 / 10);
        var one = (int)Mathf.Floor(num % 100 % 10);

        if (percent == 0) percent = 10;
        if (ten == 0) ten = 10;
        if (one == 0) one = 10;

        if (percent == 10)
        {
            percent = 11;
            if (ten == 10) ten = 11;
        }
        return new int[] { percent, ten, one };
    }

    /// <summary>
    /// Picks a GameData score or record by key, then splits it into five digit frames. An unknown
    /// key leaves num at 0 and gives [10,10,10,10,10].
    /// </summary>
    public virtual float[] paramToFrameScore(string p)
    {
        var num = 0;
        if (p == "tutor") num = GameData.scoreTutor;
        else if (p == "sunny") num = GameData.scoreSunny;
        else if (p == "night") num = GameData.scoreNight;
        else if (p == "big") num = GameData.scoreBig;
        else if (p == "sea") num = GameData.scoreSea;
        else if (p == "steel") num = GameData.scoreSteel;
        else if (p == "garden") num = GameData.scoreGarden;
        else if (p == "upper") num = GameData.scoreUpper;
        else if (p == "timeattack") num = GameData.recordTimeattack;
        else if (p == "across") num = GameData.recordAcross;
        else if (p == "downhill") num = GameData.recordDownhill;

        // num is an int, so each division is an integer division before Floor. For example, 12345
        // gives [1,2,3,4,5]. Leading zeros are not replaced, so 305 gives [10,10,3,10,5].
        var tenthousand = Mathf.Floor(num / 10000);
        var thousand = Mathf.Floor(num % 10000 / 1000);
        var hundred = Mathf.Floor(num % 1000 / 100);
        var ten = Mathf.Floor(num % 100 / 10);
        var one = Mathf.Floor(num % 100 % 10);

        if (tenthousand == 0) tenthousand = 10;
        if (thousand == 0) thousand = 10;
        if (hundred == 0) hundred = 10;
        if (ten == 0) ten = 10;
        if (one == 0) one = 10;

        return new float[] { tenthousand, thousand, hundred, ten, one };
    }

    /// <summary>
    /// Turns a count into seven left-aligned digit frames, with zero as 10 and frame 11 filling the
    /// slots after the last digit.
    /// </summary>
    public virtual float[] coinToFrame(float num)
    {
        var numcpy = num;
        // Values above seven digits are capped at 9999999.
        if (numcpy > 9999999) numcpy = 9999999;

        var zero = new float[7];
        // Each entry isolates one decimal place. For example, 1234 gives [0,0,0,1,2,3,4].
        zero[0] = Mathf.Floor(numcpy / 1000000);
        zero[1] = Mathf.Floor(numcpy % 1000000 / 100000);
        zero[2] = Mathf.Floor(numcpy % 1000000 % 100000 / 10000);
        zero[3] = Mathf.Floor(numcpy % 1000000 % 100000 % 10000 / 1000);
        zero[4] = Mathf.Floor(numcpy % 1000000 % 100000 % 10000 % 1000 / 100);
        zero[5] = Mathf.Floor(numcpy % 1000000 % 100000 % 10000 % 1000 % 100 / 10);
        zero[6] = Mathf.Floor(numcpy % 1000000 % 100000 % 10000 % 1000 % 100 % 10);

        // This loop runs over as many entries as aryNumCoin holds, even when the value is a user
        // id.
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length(aryNumCoin); i++)
        {
            if (zero[i] == 0) zero[i] = 10;
        }

        // Each nested level shifts everything one place left while the first entry is still a zero
        // frame. For example, 1234 goes [10,10,10,1,2,3,4] → [10,10,1,2,3,4,11] →
        // [10,1,2,3,4,11,11] → [1,2,3,4,11,11,11].
        if (zero[0] == 10)
        {
            zero[0] = zero[1];
            zero[1] = zero[2];
            zero[2] = zero[3];
            zero[3] = zero[4];
            zero[4] = zero[5];
            zero[5] = zero[6];
            // Only the first shift writes 11, into the last entry. Each later shift copies that 11
            // one place further left. So 0 ends as [10,11,11,11,11,11,11], leaving a single zero
            // frame.
            zero[6] = 11;
            if (zero[0] == 10)
            {
                zero[0] = zero[1];
                zero[1] = zero[2];
                zero[2] = zero[3];
                zero[3] = zero[4];
                zero[4] = zero[5];
                zero[5] = zero[6];
                if (zero[0] == 10)
                {
                    zero[0] = zero[1];
                    zero[1] = zero[2];
                    zero[2] = zero[3];
                    zero[3] = zero[4];
                    zero[4] = zero[5];
                    if (zero[0] == 10)
                    {
                        zero[0] = zero[1];
                        zero[1] = zero[2];
                        zero[2] = zero[3];
                        zero[3] = zero[4];
                        if (zero[0] == 10)
                        {
                            zero[0] = zero[1];
                            zero[1] = zero[2];
                            zero[2] = zero[3];
                            if (zero[0] == 10)
                            {
                                zero[0] = zero[1];
                                zero[1] = zero[2];
                            }
                        }
                    }
                }
            }
        }

        return zero;
    }

    /// <summary>
    /// Returns a uniformly chosen entry of GameData.itemTex100Ary unboxed to int, so each entry
    /// must be a boxed int.
    /// </summary>
    public virtual int random100Item()
    {
        // The index is a random int below the array length. The array must not be empty.
        var index = UnityEngine.Random.Range(0, GameData.itemTex100Ary.length);
        var ret = GameData.itemTex100Ary[index];
        return RuntimeServices.UnboxInt32(ret);
    }
    /// <summary>
    /// Same as random100Item, drawing from GameData.itemTex1000ForBox. That array must be non-empty
    /// and hold boxed ints.
    /// </summary>
    public virtual int random1000Item()
    {
        var index = UnityEngine.Random.Range(0, GameData.itemTex1000ForBox.length);
        var ret = GameData.itemTex1000ForBox[index];
        return RuntimeServices.UnboxInt32(ret);
    }

    /// <summary>
    /// Tears the screen down by removing its clips from the stage and then releasing the swf files
    /// they came from.
    /// </summary>
    public virtual void unloadUniswfTexture()
    {
        stage.removeChild(box_select);
        stage.removeChild(coin_select);
        stage.removeChild(items_list);
        stage.removeChild(material_select);
        stage.removeChild(texture_select);
        stage.removeChild(command_select);
        stage.removeChild(quit);
        stage.removeChild(park);
        stage.removeChild(parkevent);
        stage.removeChild(achieve);
        stage.removeChild(header_bg);
        stage.removeChild(header_status);
        stage.removeChild(header_coin);
        stage.removeChild(header_sound);
        stage.removeChild(tab);
        stage.removeChild(mode);
        stage.removeChild(ranking);

        // The unloads come only after every clip from these files has been taken off the stage.
        MovieClipPlayer.unloadSwf("swf/mode_select.swf");
        MovieClipPlayer.unloadSwf("swf/header_bg.swf");
        MovieClipPlayer.unloadSwf("swf/header_status.swf");
        MovieClipPlayer.unloadSwf("swf/header_coin.swf");
        MovieClipPlayer.unloadSwf("swf/header_sound.swf");
        MovieClipPlayer.unloadSwf("swf/tab.swf");
        MovieClipPlayer.unloadSwf("swf/parkselect.swf");
        MovieClipPlayer.unloadSwf("swf/parkselectevent.swf");
        MovieClipPlayer.unloadSwf("swf/achievement.swf");
        MovieClipPlayer.unloadSwf("swf/box_select.swf");
        MovieClipPlayer.unloadSwf("swf/coinselect.swf");
        MovieClipPlayer.unloadSwf("swf/seeitems_list.swf");
        MovieClipPlayer.unloadSwf("swf/materialselect.swf");
        MovieClipPlayer.unloadSwf("swf/textureselect.swf");
        MovieClipPlayer.unloadSwf("swf/commandselect.swf");
        MovieClipPlayer.unloadSwf("swf/ranking.swf");
        // Only the quit alert depends on the language: "jp" unloads the Japanese file and every
        // other value unloads the _us file.
        if (GameData.language == "jp") MovieClipPlayer.unloadSwf("swf/quit_alert.swf");
        else MovieClipPlayer.unloadSwf("swf/quit_alert_us.swf");
    }
}
