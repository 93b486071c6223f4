/*
 * Builds the skate screens of the shop. It creates five panels from swf symbols: the quit alert
 * (English only), park select, mode select, name entry (only while no user name is stored) and
 * ranking. For each panel it stores the named child clips in ShopScreen fields and arrays, sets
 * their starting frames, scales and positions them, and attaches mouse handlers. Most panels are
 * placed at x 10000, while the park panel goes straight to x_park and the computed x_mode, x_rank
 * and x_achieve are kept in fields. setSkateUI runs last, so it sees every field filled here.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

public partial class ShopScreen : MonoBehaviour
{
  public virtual void initSkateUI()
  {
    // For English, the quit_alert swf is unloaded and the alert is built from quit_alert_us
    // instead. For any other language this method creates no quit clip, so quit and its button
    // fields keep whatever they held before.
    if (GameData.language == "en")
    {
      pumpkin.swf.MovieClipPlayer.unloadSwf("swf/quit_alert.swf");
      quit = new MovieClip("swf/quit_alert_us.swf:Quit");
      quit_yes = (MovieClip)quit.getChildByName("yes");
      quit_no = (MovieClip)quit.getChildByName("no");
      quit_ok = (MovieClip)quit.getChildByName("ok");
      quit_off = (MovieClip)quit.getChildByName("t_off");
      quit_on = (MovieClip)quit.getChildByName("t_on");
      quit.gotoAndStop(1);
      // The assignment expression sets scaleY to ratio and passes that same value to scaleX, so
      // the panel scales uniformly.
      quit.scaleX = (quit.scaleY = ratio);
      quit.y = oneTabHeight + ajustTop;
      quit.x = 10000f;
      quit_yes.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitYes)));
      quit_no.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitNo)));
      // The ok button goes through OkEventAdapter with an OkClickHandler rather than
      // DelegateAdapter, so toQuitOk must match the OkClickHandler signature, not ClickHandler.
      quit_ok.addEventListener(MouseEvent.CLICK, OkEventAdapter.Adapt(new OkClickHandler(toQuitOk)));
      quit_on.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitOn)));
      quit_off.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toQuitOff)));
    }
    park = new MovieClip("swf/parkselect.swf:SelectPark");
    tutorial = (MovieClip)park.getChildByName("tutorial");
    sunnypark = (MovieClip)park.getChildByName("sunnypark");
    nightroof = (MovieClip)park.getChildByName("nightroof");
    bigfloor = (MovieClip)park.getChildByName("bigfloor");
    seadeck = (MovieClip)park.getChildByName("seadeck");
    steel = (MovieClip)park.getChildByName("steel");
    garden = (MovieClip)park.getChildByName("garden");
    upper = (MovieClip)park.getChildByName("upper");
    // Every park tile has a child named class_mark, and each is cached so its frame can be set
    // separately from the tile's own frame.
    tutor_class = (MovieClip)tutorial.getChildByName("class_mark");
    sunny_class = (MovieClip)sunnypark.getChildByName("class_mark");
    night_class = (MovieClip)nightroof.getChildByName("class_mark");
    big_class = (MovieClip)bigfloor.getChildByName("class_mark");
    sea_class = (MovieClip)seadeck.getChildByName("class_mark");
    steel_class = (MovieClip)steel.getChildByName("class_mark");
    garden_class = (MovieClip)garden.getChildByName("class_mark");
    upper_class = (MovieClip)upper.getChildByName("class_mark");
    // Each park's five digit clips are stored most significant first. Index 0 holds the num10000
    // child and index 4 holds num1. Each of these arrays must be allocated elsewhere with at least
    // five slots before this runs.
    aryNumScoreTutor[4] = (MovieClip)tutorial.getChildByName("num1");
    aryNumScoreTutor[3] = (MovieClip)tutorial.getChildByName("num10");
    aryNumScoreTutor[2] = (MovieClip)tutorial.getChildByName("num100");
    aryNumScoreTutor[1] = (MovieClip)tutorial.getChildByName("num1000");
    aryNumScoreTutor[0] = (MovieClip)tutorial.getChildByName("num10000");
    aryNumScoreSunny[4] = (MovieClip)sunnypark.getChildByName("num1");
    aryNumScoreSunny[3] = (MovieClip)sunnypark.getChildByName("num10");
    aryNumScoreSunny[2] = (MovieClip)sunnypark.getChildByName("num100");
    aryNumScoreSunny[1] = (MovieClip)sunnypark.getChildByName("num1000");
    aryNumScoreSunny[0] = (MovieClip)sunnypark.getChildByName("num10000");
    aryNumScoreNight[4] = (MovieClip)nightroof.getChildByName("num1");
    aryNumScoreNight[3] = (MovieClip)nightroof.getChildByName("num10");
    aryNumScoreNight[2] = (MovieClip)nightroof.getChildByName("num100");
    aryNumScoreNight[1] = (MovieClip)nightroof.getChildByName("num1000");
    aryNumScoreNight[0] = (MovieClip)nightroof.getChildByName("num10000");
    aryNumScoreBig[4] = (MovieClip)bigfloor.getChildByName("num1");
    aryNumScoreBig[3] = (MovieClip)bigfloor.getChildByName("num10");
    aryNumScoreBig[2] = (MovieClip)bigfloor.getChildByName("num100");
    aryNumScoreBig[1] = (MovieClip)bigfloor.getChildByName("num1000");
    aryNumScoreBig[0] = (MovieClip)bigfloor.getChildByName("num10000");
    aryNumScoreSea[4] = (MovieClip)seadeck.getChildByName("num1");
    aryNumScoreSea[3] = (MovieClip)seadeck.getChildByName("num10");
    aryNumScoreSea[2] = (MovieClip)seadeck.getChildByName("num100");
    aryNumScoreSea[1] = (MovieClip)seadeck.getChildByName("num1000");
    aryNumScoreSea[0] = (MovieClip)seadeck.getChildByName("num10000");
    aryNumScoreSteel[4] = (MovieClip)steel.getChildByName("num1");
    aryNumScoreSteel[3] = (MovieClip)steel.getChildByName("num10");
    aryNumScoreSteel[2] = (MovieClip)steel.getChildByName("num100");
    aryNumScoreSteel[1] = (MovieClip)steel.getChildByName("num1000");
    aryNumScoreSteel[0] = (MovieClip)steel.getChildByName("num10000");
    aryNumScoreGarden[4] = (MovieClip)garden.getChildByName("num1");
    aryNumScoreGarden[3] = (MovieClip)garden.getChildByName("num10");
    aryNumScoreGarden[2] = (MovieClip)garden.getChildByName("num100");
    aryNumScoreGarden[1] = (MovieClip)garden.getChildByName("num1000");
    aryNumScoreGarden[0] = (MovieClip)garden.getChildByName("num10000");
    aryNumScoreUpper[4] = (MovieClip)upper.getChildByName("num1");
    aryNumScoreUpper[3] = (MovieClip)upper.getChildByName("num10");
    aryNumScoreUpper[2] = (MovieClip)upper.getChildByName("num100");
    aryNumScoreUpper[1] = (MovieClip)upper.getChildByName("num1000");
    aryNumScoreUpper[0] = (MovieClip)upper.getChildByName("num10000");
    // The park panel jumps to frame 41 and plays only when isWLogBo and isDLogBo are both false.
    // Otherwise it is left on whatever frame it loads with.
    if (!GameData.isWLogBo && !GameData.isDLogBo)
      park.gotoAndPlay(41);
    // The first six park tiles start on frame 2, while garden and upper start on frame 1. All
    // eight class marks then start on frame 1.
    tutorial.gotoAndStop(2);
    sunnypark.gotoAndStop(2);
    nightroof.gotoAndStop(2);
    bigfloor.gotoAndStop(2);
    seadeck.gotoAndStop(2);
    steel.gotoAndStop(2);
    garden.gotoAndStop(1);
    upper.gotoAndStop(1);
    tutor_class.gotoAndStop(1);
    sunny_class.gotoAndStop(1);
    night_class.gotoAndStop(1);
    big_class.gotoAndStop(1);
    sea_class.gotoAndStop(1);
    steel_class.gotoAndStop(1);
    garden_class.gotoAndStop(1);
    upper_class.gotoAndStop(1);
    // These eight loops walk the full length of each score array and put every digit clip on frame
    // 10. Every slot up to Length must already hold a clip from the lookups above.
    int tutorIndex = 0;
    while (tutorIndex < aryNumScoreTutor.Length)
    {
      aryNumScoreTutor[tutorIndex].gotoAndStop(10);
      tutorIndex++;
    }
    int sunnyIndex = 0;
    while (sunnyIndex < aryNumScoreSunny.Length)
    {
      aryNumScoreSunny[sunnyIndex].gotoAndStop(10);
      sunnyIndex++;
    }
    int nightIndex = 0;
    while (nightIndex < aryNumScoreNight.Length)
    {
      aryNumScoreNight[nightIndex].gotoAndStop(10);
      nightIndex++;
    }
    int bigIndex = 0;
    while (bigIndex < aryNumScoreBig.Length)
    {
      aryNumScoreBig[bigIndex].gotoAndStop(10);
      bigIndex++;
    }
    int seaIndex = 0;
    while (seaIndex < aryNumScoreSea.Length)
    {
      aryNumScoreSea[seaIndex].gotoAndStop(10);
      seaIndex++;
    }
    int steelIndex = 0;
    while (steelIndex < aryNumScoreSteel.Length)
    {
      aryNumScoreSteel[steelIndex].gotoAndStop(10);
      steelIndex++;
    }
    int gardenIndex = 0;
    while (gardenIndex < aryNumScoreGarden.Length)
    {
      aryNumScoreGarden[gardenIndex].gotoAndStop(10);
      gardenIndex++;
    }
    int upperIndex = 0;
    while (upperIndex < aryNumScoreUpper.Length)
    {
      aryNumScoreUpper[upperIndex].gotoAndStop(10);
      upperIndex++;
    }
    // The mode panel nests three groups. bcmotion holds the rest text, the rest number and boost.
    // motion holds the freeride, scoreattack and tutorial buttons. bmotion holds the four got
    // clips.
    mode = new MovieClip("swf/mode_select.swf:ModeSelect");
    mode_motion = (MovieClip)mode.getChildByName("motion");
    mode_bmotion = (MovieClip)mode.getChildByName("bmotion");
    mode_bcmotion = (MovieClip)mode.getChildByName("bcmotion");
    mode_bcm_t = (MovieClip)mode_bcmotion.getChildByName("rest_tx");
    mode_bcm_n = (MovieClip)mode_bcmotion.getChildByName("rest_num");
    boost = (MovieClip)mode_bcmotion.getChildByName("boost");
    mode_free = (MovieClip)mode_motion.getChildByName("freeride");
    mode_score = (MovieClip)mode_motion.getChildByName("scoreattack");
    mode_start = (MovieClip)mode_motion.getChildByName("tutorial");
    got_t = (MovieClip)mode_bmotion.getChildByName("got_t");
    got_b = (MovieClip)mode_bmotion.getChildByName("got_b");
    got_a = (MovieClip)mode_bmotion.getChildByName("got_a");
    got_s = (MovieClip)mode_bmotion.getChildByName("got_s");
    rank_btn = (MovieClip)mode.getChildByName("bt_rank");
    mode.gotoAndStop(1);
    mode_bmotion.gotoAndStop(2);
    mode_bcmotion.gotoAndStop(2);
    mode_bcm_t.gotoAndStop(1);
    // Frame 5 of the rest number is the default. It stays unless the coin check below picks frames
    // 1 to 4.
    mode_bcm_n.gotoAndStop(5);
    mode_motion.gotoAndStop(2);
    rank_btn.gotoAndStop(2);
    // The rest text uses frame 2 for Japanese and frame 1 for every other language.
    if (GameData.language == "jp")
      mode_bcm_t.gotoAndStop(2);
    // Only exact multiples of ten from 10 to 40 change the number. For example, 30 selects frame
    // 3. A value such as 25, any negative value, or 50 and above leaves frame 5 in place.
    if (GameData.lastParkCoin < 50)
    {
      // A value of 0 sets frame 5 again, the fallback frame set above.
      if (GameData.lastParkCoin == 0)
        mode_bcm_n.gotoAndStop(5);
      else if (GameData.lastParkCoin == 10)
        mode_bcm_n.gotoAndStop(1);
      else if (GameData.lastParkCoin == 20)
        mode_bcm_n.gotoAndStop(2);
      else if (GameData.lastParkCoin == 30)
        mode_bcm_n.gotoAndStop(3);
      else if (GameData.lastParkCoin == 40)
        mode_bcm_n.gotoAndStop(4);
    }
    // The three mode buttons and the four got clips all start on frame 1.
    mode_free.gotoAndStop(1);
    mode_score.gotoAndStop(1);
    mode_start.gotoAndStop(1);
    got_t.gotoAndStop(1);
    got_b.gotoAndStop(1);
    got_a.gotoAndStop(1);
    got_s.gotoAndStop(1);
    // The name screen exists only while no user name is stored. Every later use of setname,
    // nameOkBtn or the aryName arrays repeats this same check, because without a name screen those
    // fields stay unset and any use of them fails. Keep the later checks in this method
    // matching this one.
    if (GameData.userName == string.Empty)
    {
      setname = new MovieClip("swf/name.swf:Name");
      DisplayObject nameMotion = setname.getChildByName("motion");
      nameOkBtn = (MovieClip)nameMotion.getChildByName("okbtn");
      nameOkBtn.gotoAndStop(1);
      nameText = (MovieClip)nameMotion.getChildByName("text");
      // The frame choice here is the reverse of the rest text: Japanese shows frame 1 and every
      // other language shows frame 2.
      if (GameData.language == "jp")
        nameText.gotoAndStop(1);
      else
        nameText.gotoAndStop(2);
      // Five name slots are read by index-suffixed names (n0 to n4, waku0 to waku4, up0 to up4,
      // dn0 to dn4). Each letter clip starts on frame 41, and its frame, up and down clips start
      // on frame 1. All four aryName arrays need at least five slots.
      int nameIndex = 0;
      while (nameIndex < 5)
      {
        aryNameN[nameIndex] = (MovieClip)nameMotion.getChildByName("n" + nameIndex);
        aryNameW[nameIndex] = (MovieClip)nameMotion.getChildByName("waku" + nameIndex);
        aryNameU[nameIndex] = (MovieClip)nameMotion.getChildByName("up" + nameIndex);
        aryNameD[nameIndex] = (MovieClip)nameMotion.getChildByName("dn" + nameIndex);
        aryNameN[nameIndex].gotoAndStop(41);
        aryNameW[nameIndex].gotoAndStop(1);
        aryNameU[nameIndex].gotoAndStop(1);
        aryNameD[nameIndex].gotoAndStop(1);
        nameIndex++;
      }
    }
    // The ranking panel has 11 rows named r0 to r10. Each row holds 21 digit clips, n0 to n20,
    // plus a dot. rankRows is local and is only used to reach each row's children.
    ranking = new MovieClip("swf/ranking.swf:Ranking");
    DisplayObject rankMotion = ranking.getChildByName("motion");
    MovieClip[] rankRows = new MovieClip[11];
    rankCursor = (MovieClip)rankMotion.getChildByName("cursor");
    // The cursor starts on frame 6.
    rankCursor.gotoAndStop(6);
    int row = 0;
    while (row < 11)
    {
      rankRows[row] = (MovieClip)rankMotion.getChildByName("r" + row);
      int column = 0;
      // aryRankN must be allocated as at least 11 by 21. Each cell starts on frame 39, and each
      // row's dot starts on frame 1.
      while (column < 21)
      {
        aryRankN[row, column] = (MovieClip)rankRows[row].getChildByName("n" + column);
        aryRankN[row, column].gotoAndStop(39);
        column++;
      }
      aryRankDot[row] = (MovieClip)rankRows[row].getChildByName("dot");
      aryRankDot[row].gotoAndStop(1);
      row++;
    }
    int allIndex = 0;
    // Six clips named all0 to all5 are stored in aryRankAll, each starting on frame 41.
    while (allIndex < 6)
    {
      aryRankAll[allIndex] = (MovieClip)rankMotion.getChildByName("all" + allIndex);
      aryRankAll[allIndex].gotoAndStop(41);
      allIndex++;
    }
    park.scaleX = (park.scaleY = ratio);
    // The mode panel is drawn at 80 percent of the scale used by the other panels.
    mode.scaleX = (mode.scaleY = ratio * 0.8f);
    if (GameData.userName == string.Empty)
      setname.scaleX = (setname.scaleY = ratio);
    ranking.scaleX = (ranking.scaleY = ratio);
    // This reads park.width after park's scale above has been applied, so keep this line after
    // the scaling. For example, a displayWidth of 1000 and a park.width * ratio * 1.13 of 400 give
    // an x_park of 600.
    x_park = displayWidth - park.width * ratio * 1.13f;
    // The ranking x is a quarter of displayWidth. The mode x is the full displayWidth, a value
    // that is only stored here, since mode itself is placed at 10000 below.
    x_rank = displayWidth / 4;
    x_mode = displayWidth;
    // This reads parkevent and achieve, which this method does not create, so both must exist
    // before it runs. For example, a displayWidth of 1000, a parkevent.width * ratio * 1.13 of 400
    // and an (achieve.width - parkevent.width) * ratio of 50 give an x_achieve of 550.
    x_achieve = (displayWidth - parkevent.width * ratio * 1.13f) - (achieve.width - parkevent.width) * ratio;
    // On wide resolutions all four x values move left by the same amount. For example, a
    // oneTabHeight of 70 and a resoWideRatio of 1 subtract 20 from each.
    if (isResoWide)
    {
      x_park -= oneTabHeight / 3.5f * resoWideRatio;
      x_mode -= oneTabHeight / 3.5f * resoWideRatio;
      x_achieve -= oneTabHeight / 3.5f * resoWideRatio;
      x_rank -= oneTabHeight / 3.5f * resoWideRatio;
    }
    mode.x = 10000f;
    // Vertical placement is a fraction of oneTabHeight plus ajustTop: 0.9 for mode, 0.8 for the
    // name panel, 0.5 for ranking and 1.0 for the quit alert. The park panel instead takes tab.y,
    // so tab must already exist.
    mode.y = oneTabHeight * 0.9f + ajustTop;
    park.x = x_park;
    park.y = tab.y;
    if (GameData.userName == string.Empty)
    {
      setname.x = 10000f;
      setname.y = oneTabHeight * 0.8f + ajustTop;
    }
    ranking.x = 10000f;
    ranking.y = oneTabHeight / 2f + ajustTop;
    // Each of these clicks leads to a different handler: free ride, score attack, start and
    // ranking.
    mode_free.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toFreeRide)));
    mode_score.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toScoreAttack)));
    mode_start.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toStart)));
    rank_btn.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(toRanking)));
    // The same three press, move and release handlers serve all eight park tiles. A new park tile
    // needs its own three listeners added here as well.
    tutorial.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    tutorial.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    tutorial.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    sunnypark.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    sunnypark.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    sunnypark.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    nightroof.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    nightroof.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    nightroof.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    bigfloor.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    bigfloor.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    bigfloor.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    seadeck.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    seadeck.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    seadeck.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    steel.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    steel.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    steel.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    garden.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    garden.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    garden.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    upper.addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onPressPark)));
    upper.addEventListener(MouseEvent.MOUSE_MOVE, DelegateAdapter.Adapt(new ClickHandler(onMovePark)));
    upper.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onUpPark)));
    boost.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onBoost)));
    // All four got clips share onGotBonus.
    got_t.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onGotBonus)));
    got_b.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onGotBonus)));
    got_a.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onGotBonus)));
    got_s.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onGotBonus)));
    if (GameData.userName == string.Empty)
    {
      int rollIndex = 0;
      while (rollIndex < 5)
      {
        // Up and down start rolling on press rather than on click. Only the name panel as a whole
        // listens for the release (just below), so letting go anywhere over the panel stops the
        // roll.
        aryNameU[rollIndex].addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onRollToB)));
        aryNameD[rollIndex].addEventListener(MouseEvent.MOUSE_DOWN, DelegateAdapter.Adapt(new ClickHandler(onRollToSpace)));
        rollIndex++;
      }
      setname.addEventListener(MouseEvent.MOUSE_UP, DelegateAdapter.Adapt(new ClickHandler(onStopRoll)));
      // The name panel's ok button, created only in the empty-name branch above, is wired to
      // onNameOk here under the same check.
      nameOkBtn.addEventListener(MouseEvent.CLICK, DelegateAdapter.Adapt(new ClickHandler(onNameOk)));
    }
    // setSkateUI runs after every panel, field and listener above has been set up, so it must stay
    // the final step.
    setSkateUI();
  }
}
