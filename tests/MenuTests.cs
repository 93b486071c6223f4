/*
 * Each test builds its own Game, which starts a Host on a fresh temp folder and points GameData at
 * a fixed Clock, and disposing it deletes the folder and restores the system clock. Tests then tap
 * clip paths, advance frames and read state back from ShopScreen clips, GameData statics and
 * RankingServer. Calling g.Start() again builds a new Host on the same folder, so what survives it
 * is what the game stored. GameData, ShopScreen.SEQUENCE and the ranking data are static and
 * shared, which is why the assembly turns test parallelization off.
 */
using System.IO;
using CompleteProject;
using Ranking;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartAsksTheLanguageThenBuildsTheMenu()
	{
		using Game g = new Game();
		// The first frames have to run before the language prompt exists, and no database has been
		// set up before a language is chosen.
		g.Run(5);
		Assert.False(GameData.flgSetDB);
		Assert.NotNull(g.Clip("SelectLanguage"));
		g.Tap("SelectLanguage.english");
		Assert.Equal("en", GameData.language);
		Assert.Null(g.host.Clip("SelectLanguage", true));
		// The header digits are the starting push and spin values, and coins stay at 0 until the
		// first offer is taken.
		Assert.Equal("128", Host.Digits(g.Shop.aryNumPushHead));
		Assert.Equal("138", Host.Digits(g.Shop.aryNumSpinHead));
		Assert.Equal("0", Host.Digits(g.Shop.aryNumCoin));
		Assert.True(Host.Find<AudioSource>("SoundBGM").isPlaying);
		// Code 7 is also what the bonus test sees after seven days. Menu() closes it with Quit.ok,
		// and the bonus test shows that this leaves 500 coins.
		Assert.Equal(7, g.Shop.flgQuit);
	}

	/// <summary>
	/// Traced: Menu() takes the first offer for 500 coins. The skate tab then raises 39, and its ok
	/// adds 100, giving 600.
	/// </summary>
	[Fact]
	public void WeeklyAndDailyBonusesAreOfferedOncePerWeekAndDay()
	{
		using Game g = new Game();
		g.Menu();
		Assert.Equal(500, GameData.currentHaveCoin);
		Assert.Equal("500", Host.Digits(g.Shop.aryNumCoin));
		g.Tap("Tab.tab_skate");
		Assert.Equal(39, g.Shop.flgQuit);
		g.Tap("Quit.ok");
		Assert.Equal(600, GameData.currentHaveCoin);

		// A restart on the same day offers nothing, so flgQuit is 0.
		g.Start();
		g.Run(5);
		Assert.Equal(0, g.Shop.flgQuit);
		// Moving g.clock.now only has an effect because the Game constructor placed this Clock in
		// GameData.clock. One day later the 39 offer returns, and after seven days in total the 7
		// offer returns.
		g.clock.now = g.clock.now.AddDays(1);
		g.Start();
		g.Run(5);
		Assert.Equal(39, g.Shop.flgQuit);
		g.clock.now = g.clock.now.AddDays(6);
		g.Start();
		g.Run(5);
		Assert.Equal(7, g.Shop.flgQuit);
	}

	[Fact]
	public void ARestartKeepsTheLanguageCoinsSoundAndItems()
	{
		using Game g = new Game();
		g.Menu();
		// One tap sets mute level 1, as the sound test shows. The 100 box then costs 200, leaving
		// 300 coins.
		g.Tap("HeaderSound");
		g.Tap("Tab.tab_shop");
		g.Tap("BoxSelect.box100.seeitems");
		g.Run(15);
		g.Tap("BoxSelect.box100.getbox");
		g.Run(100);
		string items = g.host.Show().Split('\n')[4];

		g.Start();
		g.Run(5);
		// After the restart the language prompt is skipped, and the coins, the header button
		// frame, the silent BGM and the item line all come back from the stored data.
		Assert.Null(g.host.Clip("SelectLanguage", true));
		Assert.Equal(300, GameData.currentHaveCoin);
		Assert.Equal(2, g.Shop.header_sound.currentFrame);
		Assert.False(Host.Find<AudioSource>("SoundBGM").isPlaying);
		Assert.Equal(items, g.host.Show().Split('\n')[4]);
	}

	[Fact]
	public void TheSoundButtonCyclesTheMuteLevel()
	{
		using Game g = new Game();
		g.Menu();
		AudioSource bgm = Host.Find<AudioSource>("SoundBGM");
		AudioSource cheer = Host.Find<AudioSource>("SoundSelect");
		// Each tap moves muteLevel through 1, 2 and back to 0. Level 1 stops the BGM.
		g.Tap("HeaderSound");
		Assert.Equal(1, GameData.muteLevel);
		Assert.False(bgm.isPlaying);
		g.Tap("HeaderSound");
		Assert.Equal(2, GameData.muteLevel);
		// lastPlayed is cleared first so that a null afterwards proves playCheen played nothing at
		// level 2.
		cheer.lastPlayed = null;
		g.Shop.otoui.playCheen();
		Assert.Null(cheer.lastPlayed);
		g.Tap("HeaderSound");
		Assert.Equal(0, GameData.muteLevel);
		Assert.True(bgm.isPlaying);
	}

	[Fact]
	public void TheSkateTabSelectsConfirmsAndStartsAPark()
	{
		using Game g = new Game();
		g.Menu();
		float y = g.Shop.park.y;
		// The drag moves the park list by exactly the dragged 50 units (to one decimal place)
		// without leaving the list sequence.
		g.host.Drag("SelectPark.sunnypark", 50);
		Assert.Equal(y + 50, g.Shop.park.y, 1);
		Assert.Equal(ShopScreen.SEQ_SKATE_PARK_IN_INIT, ShopScreen.SEQUENCE);

		// The first tap on a park only selects it (frame 3), and the second tap confirms it. The
		// mode panel's frame depends on the park: 4 for nightroof and 2 for sunnypark.
		g.Tap("SelectPark.nightroof");
		Assert.Equal(3, g.Shop.nightroof.currentFrame);
		g.Tap("SelectPark.nightroof");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_SKATE_MODE, ShopScreen.SEQUENCE);
		Assert.Equal(4, g.Shop.mode_motion.currentFrame);
		// The skate tab leads back from the mode panel to the park list, which is left in its
		// nightroof state.
		g.Tap("Tab.tab_skate");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_SKATE_PARK_NIGHT, ShopScreen.SEQUENCE);

		g.Pick("SelectPark.sunnypark");
		Assert.Equal(2, g.Shop.mode_motion.currentFrame);
		g.Tap("ModeSelect.motion.freeride");
		g.Run(20);
		// freeride loads the ParkA scene and passes the mode on to the HUD.
		Assert.Equal("ParkA", g.host.scene);
		Assert.Equal("freeride", g.Hud.mode);
	}

	[Fact]
	public void TutorialStartLoadsTheTutorialPark()
	{
		using Game g = new Game();
		// The tutorial park with the tutorial mode button loads the Park_0 scene.
		g.Menu().Play("tutorial", "tutorial");
		Assert.Equal("Park_0", g.host.scene);
		Assert.Equal("tutorial", g.Hud.mode);
	}

	[Fact]
	public void TheEventTabBoostsTodaysEventAndStartsIt()
	{
		using Game g = new Game();
		g.Menu();
		g.Tap("Tab.tab_event");
		// Today's event index is 1, and it lights the timeattack row (frame 1) while downhillspin
		// keeps frame 2.
		Assert.Equal(1, GameData.eventTodayPark);
		Assert.Equal(1, g.Clip("SelectParkEvent.timeattack.listbg").currentFrame);
		Assert.Equal(2, g.Clip("SelectParkEvent.downhillspin.listbg").currentFrame);
		g.Pick("SelectParkEvent.timeattack");
		Assert.Equal(ShopScreen.SEQ_EVENT_MODE, ShopScreen.SEQUENCE);

		// With 400 taken away, only 100 of the 500 coins remain, so confirming the boost gives
		// code 6. This is the same code the box test gets when coins are short, and no boost is
		// set.
		GameData.setCoinFluct(-400);
		g.Tap("ModeSelect.bcmotion.boost");
		Assert.Equal(13, g.Shop.flgQuit);
		g.Tap("Quit.yes");
		Assert.Equal(6, g.Shop.flgQuit);
		Assert.False(GameData.flgBoost);
		g.Tap("Quit.ok");
		// With 500 again, the boost costs 300 and leaves 200.
		GameData.setCoinFluct(400);
		g.Tap("ModeSelect.bcmotion.boost");
		g.Tap("Quit.yes");
		Assert.Equal(200, GameData.currentHaveCoin);
		Assert.True(GameData.flgBoost);

		// In the event panel the tutorial button is the Start button, so this follows the same
		// path as PlayEvent.
		g.Tap("ModeSelect.motion.tutorial");
		g.Run(20);
		Assert.Equal("eventA", g.host.scene);
		Assert.Equal("timeattack", g.Hud.mode);
	}

	[Fact]
	public void ARankingWithoutAScoreShowsANotice()
	{
		using Game g = new Game();
		g.Menu();
		g.Pick("SelectPark.sunnypark");
		g.Tap("ModeSelect.bt_rank");
		// With no park record stored, the ranking button gives notice 36 instead of the name
		// entry.
		Assert.Equal(36, g.Shop.flgQuit);
	}

	/// <summary>
	/// A stored park record with no user name stored yet sends the ranking button to name entry.
	/// </summary>
	static void ToNameEntry(Game g)
	{
		g.Menu();
		g.Pick("SelectPark.sunnypark");
		GameData.setParkRecord(12345);
		g.Tap("ModeSelect.bt_rank");
		g.Run(30);
		Assert.Equal(ShopScreen.SEQ_NAME, ShopScreen.SEQUENCE);
	}

	[Fact]
	public void NameEntryRegistersTheNameAndShowsTheBoard()
	{
		using Game g = new Game();
		ToNameEntry(g);
		// The up and down buttons change the letter in slot 0 or slot 1. Pressing okbtn twice
		// submits the name, which is padded to five characters.
		g.Tap("Name.motion.up0");
		g.Tap("Name.motion.up1");
		g.Tap("Name.motion.up1");
		g.Tap("Name.motion.okbtn");
		g.Tap("Name.motion.okbtn");
		g.Run(40);
		Assert.Equal("BA   ", GameData.userName);
		Assert.Equal(ShopScreen.SEQ_RANK, ShopScreen.SEQUENCE);
		string row = "";
		// Each board row has 21 digit clips, and their frames index into charName; reading them
		// back rebuilds the text.
		for (int j = 0; j < 21; j++) row += ShopScreen.charName[g.Shop.aryRankN[0, j].currentFrame];
		Assert.Equal("  1 BA          12345", row);
		Assert.Equal(1, g.Shop.rankCursor.currentFrame);
		Assert.Equal(ShopScreen.charName.IndexOf('1'), g.Shop.aryRankAll[0].currentFrame);

		// With the name stored the board comes at once; a server that lost the player fails it.
		g.Tap("Tab.tab_skate");
		// Once the name is stored, the ranking button opens the board directly. After the server
		// data file is deleted, that lookup fails with code 38 within two frames.
		g.Run(40);
		g.Tap("ModeSelect.bt_rank");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_RANK, ShopScreen.SEQUENCE);
		g.Tap("Tab.tab_skate");
		g.Run(40);
		File.Delete(RankingServer.dataFile);
		g.Tap("ModeSelect.bt_rank");
		g.Run(2);
		Assert.Equal(38, g.Shop.flgQuit);
	}

	[Fact]
	public void ABlankOrTakenNameIsRefused()
	{
		using Game g = new Game();
		ToNameEntry(g);
		// A blank name is refused with code 9 and stores no user name.
		g.Tap("Name.motion.dn0");
		g.Tap("Name.motion.okbtn");
		g.Tap("Name.motion.okbtn");
		g.Run(2);
		Assert.Equal(9, g.Shop.flgQuit);
		Assert.Equal(string.Empty, GameData.userName);
		g.Tap("Quit.ok");

		// Once the server already holds this name, the same entry counts as taken and gets code 9
		// again.
		RankingServer.Register("A    ");
		g.Tap("Name.motion.up0");
		g.Tap("Name.motion.okbtn");
		g.Tap("Name.motion.okbtn");
		g.Run(2);
		Assert.Equal(9, g.Shop.flgQuit);
	}

	[Fact]
	public void ATimeBoardRanksLowestFirstAndKeepsThePlayerInTheLastRow()
	{
		using Game g = new Game();
		g.Menu();
		g.Pick("SelectParkEvent.timeattack");
		// The eleven submitted times run 6000, 5990 and so on down to 5900 for P10. P10 has the
		// lowest time, so it ranks first.
		for (int i = 0; i < 11; i++) RankingServer.Submit(RankingServer.Register("P" + i), "RANK_EVENT_A", 6000 - i * 10);
		GameData.userId = RankingServer.Register("ME");
		GameData.userName = "ME";
		GameData.setParkRecord(9000);
		g.Tap("ModeSelect.bt_rank");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_RANK, ShopScreen.SEQUENCE);
		// The player's 9000 ranks 12th of 12. rankingAllIndex holds 21 characters per row, so the
		// last row, userPos 10, starts at index 210.
		Assert.Equal("12", GameData.rankAllCnt);
		Assert.Equal(10, GameData.userPos);
		string first = "", last = "";
		for (int j = 0; j < 21; j++)
		{
			first += ShopScreen.charName[GameData.rankingAllIndex[j]];
			last += ShopScreen.charName[GameData.rankingAllIndex[210 + j]];
		}
		Assert.Equal("  1 P10          5900", first);
		Assert.Equal(" 12 ME           9000", last);
		Assert.Equal(2, g.Shop.aryRankDot[0].currentFrame);
	}

	[Fact]
	public void ABonusMarkStoresItsOnOffState()
	{
		using Game g = new Game();
		g.Menu();
		g.Pick("SelectPark.sunnypark");
		// got_b opens the on/off dialog (quit frame 15). Choosing on stores 1 and shows frame 2,
		// and choosing off shows frame 3.
		g.Tap("ModeSelect.bmotion.got_b");
		Assert.Equal(15, g.Shop.quit.currentFrame);
		g.Tap("Quit.t_on");
		Assert.Equal(1, GameData.gotBonus[1]);
		Assert.Equal(2, g.Shop.got_b.currentFrame);
		g.Tap("ModeSelect.bmotion.got_b");
		g.Tap("Quit.t_off");
		Assert.Equal(3, g.Shop.got_b.currentFrame);
		// After a restart the off state reads back as 2.
		g.Start();
		g.Run(5);
		Assert.Equal(2, GameData.gotBonus[1]);
	}

	[Fact]
	public void TheShopShowsABoxesItemsAndGivesOneOfThem()
	{
		using Game g = new Game();
		g.Menu();
		g.Tap("Tab.tab_shop");
		// The first seeitems tap opens the box, and the second tap, 15 frames later, shows its
		// item list.
		g.Tap("BoxSelect.box100.seeitems");
		g.Run(15);
		g.Tap("BoxSelect.box100.seeitems");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_SHOP_SEEITEMS, ShopScreen.SEQUENCE);
		Assert.Equal(1, g.Shop.aryItemsIcon[87].currentFrame);
		// Tapping an icon selects it (frame 2), draws that shirt's art in the view and shows its
		// push digit.
		g.Tap("SeeItemsList.motion.scroll.icon3");
		Assert.Equal(2, g.Shop.aryItemsIcon[3].currentFrame);
		Assert.Equal("ui/itemview/shirts_003", g.Shop.items_view_item.graphics.drawn[0].name);
		Assert.Equal("2", Host.Digits(g.Shop.aryNumPushView));

		g.Tap("Tab.tab_shop");
		g.Run(40);
		g.Tap("BoxSelect.box100.seeitems");
		g.Run(15);
		g.Tap("BoxSelect.box100.getbox");
		g.Run(100);
		// The 100 box costs 200 of the 500 coins. The three owned-item lists then hold 4 items in
		// all.
		Assert.Equal(300, GameData.currentHaveCoin);
		int owned = GameData.currentHaveShirts.length + GameData.currentHavePants.length + GameData.currentHaveBoard.length;
		Assert.Equal(4, owned);
		Assert.Equal(ShopScreen.SEQ_SHOP_GOT, ShopScreen.SEQUENCE);
		g.Tap("SeeItemsView");
		g.Run(40);
		Assert.Equal(ShopScreen.SEQ_SHOP_DEF, ShopScreen.SEQUENCE);
	}

	[Fact]
	public void ABoxNeedsCoinsAndRoomForTheItem()
	{
		using Game g = new Game();
		g.Menu();
		g.Tap("Tab.tab_shop");
		// Buying the 1000 box with 500 coins gives code 6.
		g.Tap("BoxSelect.box1000.seeitems");
		g.Run(15);
		g.Tap("BoxSelect.box1000.getbox");
		Assert.Equal(6, g.Shop.flgQuit);
		g.Tap("Quit.ok");
		GameData.setCoinFluct(1000);
		// With 1500 coins, 29 addItemCap calls leave no room for the item, so the answer is code 5
		// and no coins are taken.
		for (int i = 1; i < 30; i++) GameData.addItemCap(108);
		g.Tap("BoxSelect.box1000.getbox");
		Assert.Equal(5, g.Shop.flgQuit);
		Assert.Equal(1500, GameData.currentHaveCoin);
	}

	[Fact]
	public void BuyingCoinsAnswersUnpaidUnlessATestMakesItSucceed()
	{
		using Game g = new Game();
		g.Menu();
		g.Tap("Tab.tab_shop");
		g.Tap("BoxSelect.buycoin");
		g.Run(30);
		Assert.Equal(ShopScreen.SEQ_SHOP_COINSELECT, ShopScreen.SEQUENCE);
		// By default the purchase answers as unpaid with code 11. The loading clip is parked off
		// screen at x 10000, and the coins stay the same.
		g.Tap("CoinSelect.bar_b");
		Assert.Equal(11, g.Shop.flgQuit);
		Assert.Equal(10000, ShopScreen.loading.x);
		Assert.Equal(500, GameData.currentHaveCoin);
		g.Tap("Quit.ok");

		// A successful purchase gives code 12, adds 2000 coins and sets the no-ad flag.
		Purchaser.nextSucceeds = true;
		g.Tap("CoinSelect.bar_b");
		Assert.Equal(12, g.Shop.flgQuit);
		Assert.Equal(2500, GameData.currentHaveCoin);
		Assert.True(GameData.flgNoAd);
	}

	[Fact]
	public void TheProfileTriesEquipsSellsAndMergesItems()
	{
		using Game g = new Game();
		g.Menu();
		// Adding shirts 3 and 4 means the shirt list holds 0, 3 and 4.
		GameData.addItemShirts(3);
		GameData.addItemShirts(4);
		g.Tap("Tab.tab_profile");
		Assert.Equal("ui/material/shirts_000", g.Shop.mat_shirts_ary[0].graphics.drawn[0].name);
		g.Tap("MaterialSelect.shirts");
		g.Run(30);
		Assert.Equal(ShopScreen.SEQ_PROFILE_TEXTURE, ShopScreen.SEQUENCE);
		Assert.Equal(2, g.Shop.tex_btn_ary[0].currentFrame);
		Assert.Equal(6, g.Shop.tex_btn_ary[3].currentFrame);

		// Selecting a texture only tries it on, which shows in the head digit. Equip stores it and
		// raises the push value from 128 to 129.
		g.Tap("TextureSelectShirts.motion.scroll.texture1");
		Assert.Equal(1, GameData.tryEquipIndex[0]);
		Assert.Equal(11, g.Shop.aryNumPushHead[0].currentFrame);
		g.Tap("CommandSelect.motion.equip");
		Assert.Equal(1, GameData.currentEquipIndex[0]);
		Assert.Equal(129, GameData.putPushParam());

		g.Tap("TextureSelectShirts.motion.scroll.texture0");
		// Selling the first shirt asks first (quit frame 2), then adds 20 coins. The list shifts
		// so that shirt 3 comes first, and the equipped index falls back to 0.
		g.Tap("CommandSelect.motion.sell");
		Assert.Equal(2, g.Shop.quit.currentFrame);
		g.Tap("Quit.yes");
		Assert.Equal(520, GameData.currentHaveCoin);
		Assert.Equal(3, GameData.currentHaveShirts[0]);
		Assert.Equal(0, GameData.currentEquipIndex[0]);

		g.Tap("TextureSelectShirts.motion.scroll.texture1");
		// Code 8 appears on this first recycle, and isFirstRecycle is false once it is done.
		// Choosing the other shirt asks (quit frame 4), and confirming merges the two into one
		// shirt with parameters 3, 5 and 11.
		g.Tap("CommandSelect.motion.recycle");
		Assert.Equal(8, g.Shop.flgQuit);
		g.Tap("Quit.ok");
		g.Tap("TextureSelectShirts.motion.scroll.texture0");
		Assert.Equal(4, g.Shop.quit.currentFrame);
		g.Tap("Quit.yes");
		Assert.Equal(1, GameData.currentHaveShirts.length);
		Assert.Equal(new float[] { 3, 5, 11 }, new[] { GameData.paramHaveShirts[0, 0], GameData.paramHaveShirts[0, 1], GameData.paramHaveShirts[0, 2] });
		Assert.False(GameData.isFirstRecycle);
	}

	[Fact]
	public void TheUidShowsAfterTenTapsOnTheProfileTab()
	{
		using Game g = new Game();
		g.Menu();
		// After ten taps the uid is still parked at x 10000. The eleventh tap moves it to x_uid.
		for (int i = 0; i < 10; i++) g.Tap("Tab.tab_profile");
		Assert.Equal(10000, g.Shop.uid.x);
		g.Tap("Tab.tab_profile");
		Assert.Equal(g.Shop.x_uid, g.Shop.uid.x);
	}

	[Fact]
	public void ATapBetweenTabAndPanelTogglesTheSkatersTurning()
	{
		using Game g = new Game();
		// Wide enough that the blank 100-unit placeholder art leaves room between tab and panel.
		g.host = new Host(g.dir, 24000, 720, g.dir, g.log);
		// The bundle folder here is the data folder. With no bundles, this only affects the park
		// scenes, which this test never loads.
		g.Menu();
		g.Tap("Tab.tab_profile");
		Transform wear = Host.Find<Transform>("skater_wear");
		float yaw = wear.eulerAngles.y;
		g.Run(10);
		// On the profile tab the skater turns one degree per frame, so after 10 frames the yaw is
		// 10 lower. The modulo keeps the angle in 0–360.
		Assert.Equal((yaw - 10 + 360) % 360, wear.eulerAngles.y, 1);
		// A tap at this point between the tab and the panel clears flgRotSkater, after which the
		// yaw no longer changes.
		g.host.Touch(0, TouchPhase.Began, 2000, 300);
		g.host.Touch(0, TouchPhase.Ended, 2000, 300);
		Assert.False(g.Shop.flgRotSkater);
		yaw = wear.eulerAngles.y;
		g.Run(10);
		Assert.Equal(yaw, wear.eulerAngles.y);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting()
	{
		using Game g = new Game();
		g.Menu();
		int seq = ShopScreen.SEQUENCE;
		g.host.Key(KeyCode.Escape);
		// Escape raises quit code 1. "No" restores code 0 and the earlier sequence, and only "yes"
		// sets host.quit.
		Assert.Equal(1, g.Shop.flgQuit);
		Assert.Equal(1, g.Shop.quit.currentFrame);
		g.Tap("Quit.no");
		Assert.Equal(0, g.Shop.flgQuit);
		Assert.Equal(seq, ShopScreen.SEQUENCE);
		Assert.False(g.host.quit);
		g.host.Key(KeyCode.Escape);
		g.Tap("Quit.yes");
		Assert.True(g.host.quit);
	}

	[Fact]
	public void AParkWhoseBundleIsMissingReturnsToTheMenuWithAlert9()
	{
		using Game g = new Game();
		// The bundle folder does not exist, so loading the park fails.
		g.host = new Host(g.dir, 1280, 720, Path.Combine(g.dir, "no-bundles"), g.log);
		g.Menu();
		// The skate tab's offer has to be closed before Play can tap its way to the park.
		g.Tap("Tab.tab_skate");
		g.Tap("Quit.ok");
		g.Play();
		// The game falls back to SelectArea and raises code 9 two frames later.
		Assert.Equal("SelectArea", g.host.scene);
		g.Run(2);
		Assert.Equal(9, g.Shop.flgQuit);
	}
}
