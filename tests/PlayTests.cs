/*
 * Tests load a park or event through the Game helpers and then drive the skater with Touch, Ollie,
 * Land and Park. Touch turns a point in a button's own units into a screen touch, flipping y
 * because screen y counts up from the bottom. Run advances frames, and assertions read skater
 * flags, animations, physics, HUD clips through Host.Digits, and the GameData statics that carry
 * coins, records and bonuses back to the menu.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void ThePushButtonPushesSteersAndBrakesAndTheCameraFollows()
	{
		using Game g = new Game();
		g.Menu().Play();
		skater sk = g.Skater;
		float w = g.Hud.btnPushWidth, h = g.Hud.btnPushHeight;
		Vector3 start = sk.Trans.position;
		// A touch at the top middle of the push button pushes: the push animation runs, the skater
		// moves more than 0.5, and the camera stays 1 to 1.5 away.
		g.Touch(g.Hud.btn_push, TouchPhase.Began, w / 2, 1);
		g.Run(20);
		Assert.True(sk.Anim["push"].enabled);
		Assert.True((sk.Trans.position - start).magnitude > 0.5f);
		Assert.InRange((Host.Find<Transform>("MainCamera").position - sk.Trans.position).magnitude, 1f, 1.5f);
		g.Touch(g.Hud.btn_push, TouchPhase.Ended, w / 2, 1);

		float yaw = sk.Trans.eulerAngles.y;
		// A touch at the middle of the left edge steers, and over 10 frames the yaw falls by 10 to
		// 20 degrees. Adding 360 before the modulo handles the wrap past 0.
		g.Touch(g.Hud.btn_push, TouchPhase.Began, 1, h / 2);
		g.Run(10);
		Assert.InRange((yaw - sk.Trans.eulerAngles.y + 360) % 360, 10f, 20f);
		g.Touch(g.Hud.btn_push, TouchPhase.Ended, 1, h / 2);

		float speed = sk.Rigid.velocity.magnitude;
		// A touch at the bottom middle brakes, which at least halves the speed within 10 frames.
		g.Touch(g.Hud.btn_push, TouchPhase.Began, w / 2, h - 1);
		g.Run(10);
		Assert.True(sk.Rigid.velocity.magnitude < speed / 2);
		Assert.True(sk.flgBrake);
		g.Touch(g.Hud.btn_push, TouchPhase.Ended, w / 2, h - 1);

		// Riding along its facing (as after a half spin) just left of north, with the camera just
		// right of it: the camera turns the short way.
		Transform cam = Host.Find<Transform>("MainCamera");
		sk.Trans.rotation = Quaternion.Euler(0, 350, 0);
		sk.Rigid.velocity = sk.Trans.forward * 5;
		cam.rotation = Quaternion.Euler(cam.eulerAngles.x, 5, 0);
		g.Run(1);
		// From 5 degrees the short way to 350 goes down through 0, a gap of 15 degrees. After one
		// frame the camera is at 3.5, which means it moved 1.5 that way rather than turning up
		// through 180.
		Assert.Equal(3.5f, cam.eulerAngles.y, 1);
	}

	[Fact]
	public void TouchZonesPickTheTriggerAndOllieCornersNeedTheirBonus()
	{
		using Game g = new Game();
		g.Menu().Play();
		skater sk = g.Skater;
		float w = g.Hud.btnPushWidth, h = g.Hud.btnPushHeight;
		(float, float, int)[] push = { (0.5f, 0.01f, sk.TRIGGER_PUSH), (0.2f, 0.2f, sk.TRIGGER_PUSHLEFT), (0.99f, 0.5f, sk.TRIGGER_RIGHT), (0.5f, 0.99f, sk.TRIGGER_BACK) };
		foreach ((float fx, float fy, int trigger) in push)
		{
			g.Touch(g.Hud.btn_push, TouchPhase.Began, w * fx, h * fy);
			Assert.Equal(trigger, sk.flgTrg);
			g.Touch(g.Hud.btn_push, TouchPhase.Ended, w * fx, h * fy);
			Assert.Equal(sk.TRIGGER_NO, sk.flgTrg);
		}

		(float, float, int)[] ollie = { (0.5f, 0.1f, sk.TRIGGER_NO), (0.1f, 0.1f, sk.TRIGGER_NO), (0.9f, 0.5f, sk.TRIGGER_OLLIERIGHT) };
		foreach ((float fx, float fy, int trigger) in ollie)
		{
			g.Touch(g.Hud.btn_ollie, TouchPhase.Began, w * fx, h * fy);
			Assert.Equal(trigger, sk.flgTrgOllie);
			g.Touch(g.Hud.btn_ollie, TouchPhase.Ended, w * fx, h * fy);
			g.Land();
		}
		// The top-left corner gives OLLIEFRONTLEFT only while gotBonus[7] is 1.
		GameData.gotBonus[7] = 1;
		g.Touch(g.Hud.btn_ollie, TouchPhase.Began, w * 0.1f, h * 0.1f);
		Assert.Equal(sk.TRIGGER_OLLIEFRONTLEFT, sk.flgTrgOllie);
		GameData.gotBonus[7] = 0;
		g.Touch(g.Hud.btn_ollie, TouchPhase.Ended, w * 0.1f, h * 0.1f);
		g.Land();

		// A held ollie pushes up for 0.22 s, 14 frames at 60 a second, while the skater rises
		// slower than 2: here it comes down at -3, and each later frame starts from rest.
		g.Run(60);
		sk.Rigid.velocity = new Vector3(0, -3, 0);
		g.Touch(g.Hud.btn_ollie, TouchPhase.Began, w / 2, h / 2);
		int pushed = 0;
		for (int i = 0; i < 30; i++)
		{
			float before = sk.Rigid.velocity.y;
			g.Run(1);
			if (sk.Rigid.velocity.y > before) pushed++;
			// Zeroing the velocity after each frame keeps the rise below 2, so only the time limit
			// stops the push. That limit is 0.22 s × 60 = 13.2 frames, rounded up to 14.
			sk.Rigid.velocity = Vector3.zero;
		}
		Assert.Equal(14, pushed);
	}

	[Fact]
	public void AScoreAttackRunCountsCubesAndTricksAndStoresTheResult()
	{
		using Game g = new Game();
		g.Menu().Play();
		// Hitting a cube removes it and plays the coin sound. The counter shows "01" after 61
		// frames.
		g.host.Hit("cube1");
		Assert.Null(GameObject.Find("cube1"));
		Assert.Equal("coin", Host.Find<AudioSource>("SE").lastPlayed);
		g.Run(61);
		Assert.Equal("01", Host.Digits(g.Hud.aryNumCube));

		g.Ollie();
		Assert.Equal(g.Skater.POS_OLLIE, g.Skater.flgPos);
		Assert.True(g.Skater.Anim["indie"].enabled);
		g.Land();
		// A plain ollie with the indie trick scores 100. The time shows the timer's seconds
		// rounded up, to three digits.
		Assert.Equal("00100", Host.Digits(g.Hud.aryNumScore));
		Assert.Equal(Mathf.CeilToInt(g.Skater.timerval.s).ToString("000"), Host.Digits(g.Hud.aryNumTime));

		// 3600 frames, 60 seconds at 60 per second, end the run and bring the result in.
		g.Run(3600);
		Assert.Equal(g.Hud.x_result, g.Hud.result.x);
		g.Run(80);
		Assert.Equal(78, g.Hud.result.currentFrame);
		// The single cube is worth 10 coins, so 500 becomes 510, and the score of 100 is stored
		// for the park.
		Assert.Equal("00100", Host.Digits(g.Hud.aryResNumScore));
		Assert.Equal("10", Host.Digits(g.Hud.aryResNumCoin));
		Assert.Equal(2, g.Hud.res_class.currentFrame);
		Assert.Equal(100, GameData.scoreSunny);
		Assert.Equal(510, GameData.currentHaveCoin);
		g.Tap("Result");
		g.Run(20);
		Assert.Equal(103, g.Hud.result.currentFrame);
		// After the second Result tap the ad opens. Its end button appears only after 120 more
		// frames, and tapping it returns to SelectArea and removes both clips.
		g.Tap("Result");
		g.Run(30);
		Assert.NotNull(g.Clip("Adbg"));
		Assert.Null(g.host.Clip("AdendButton", true));
		g.Run(120);
		g.Tap("AdendButton");
		Assert.Equal("SelectArea", g.host.scene);
		Assert.Null(g.host.Clip("Adbg", true));
		Assert.Null(g.host.Clip("AdendButton", true));
		g.Run(5);
		Assert.Equal(2, g.Shop.sunny_class.currentFrame);
	}

	[Fact]
	public void AClass5RunEarnsTheParksBBonusOnceAndItUnlocksTheFish()
	{
		using Game g = new Game();
		g.Menu().Play();
		// A total of 35000 at the goal gives class 5, and the first Result tap pauses on the fish
		// animation.
		g.Skater.scoreval.total = 35000;
		g.Park("goal");
		g.Run(80);
		Assert.Equal(5, g.Hud.res_class.currentFrame);
		g.Tap("Result");
		Assert.Equal("fish", g.Hud.flgPauseAnm);
		g.ToMenu();
		g.Pick("SelectPark.sunnypark");
		// Back on the menu, got_b frame 2 marks the bonus as owned, and the next ollie plays fish.
		Assert.Equal(2, g.Clip("ModeSelect.bmotion.got_b").currentFrame);

		g.Tap("ModeSelect.motion.scoreattack");
		g.Run(30);
		g.Ollie();
		g.Land();
		g.Run(60);
		g.Ollie();
		Assert.True(g.Skater.Anim["fish"].enabled);
		g.Skater.scoreval.total = 35000;
		g.Park("goal");
		g.Run(1);
		// A second class 5 run gives no bonus: isBonus is -1 and gotBonus[2] stays 0.
		Assert.Equal(-1, g.Hud.isBonus);
		Assert.Equal(0, GameData.gotBonus[2]);
	}

	[Fact]
	public void TrickPointsCountSpinSmoothLandingAndComboAndATumbleScoresNothing()
	{
		using Game g = new Game();
		g.Menu().Play();
		skater sk = g.Skater;
		score sc = sk.scoreval;
		g.Ollie(0.9f, 0.5f, 10);
		float turn = sc.turn;
		Assert.True(turn > 50);
		g.Land();
		// A landing scores 100 plus the turn rounded down to tens. For example, a turn of 57.3
		// gives 100 + 50 = 150.
		Assert.Equal(100 + (int)(turn / 10) * 10, sc.total);

		// Each landing's clip plays out before the next ollie.
		g.Run(60);
		int before = sc.total;
		g.Ollie();
		// Riding straight along the facing onto bankA adds 600.
		sk.Rigid.velocity = new Vector3(0, 0, 3);
		sk.Trans.rotation = Quaternion.Euler(0, 0, 0);
		g.Land("bankA");
		Assert.Equal(before + 600, sc.total);

		g.Run(60);
		before = sc.total;
		g.Ollie();
		// The second ollie on the rail and "rail stay 20 0 1" put the skater at x 20 with no x
		// velocity. The exit and landing then add 200.
		g.Park("rail enter");
		g.Ollie();
		g.Park("rail enter");
		g.Park("rail stay 20 0 1");
		Assert.Equal(20, sk.Trans.position.x, 2);
		Assert.Equal(0, sk.Rigid.velocity.x, 2);
		g.Park("rail exit");
		g.Land();
		Assert.Equal(before + 200, sc.total);

		g.Run(60);
		before = sc.total;
		g.Ollie();
		g.Park("tilt 0 120");
		// A landing tilted by 120 degrees returns -1 from Land, plays the tumble animation and
		// scores nothing.
		Assert.Equal(-1, g.Land());
		Assert.True(sk.Anim["tumble"].enabled);
		Assert.Equal(before, sc.total);

		// Once the tumble has played out, the skater can push again.
		g.Park("tilt off");
		g.Run(90);
		g.Touch(g.Hud.btn_push, TouchPhase.Began, g.Hud.btnPushWidth / 2, 1);
		g.Run(10);
		Assert.True(sk.Rigid.velocity.magnitude > 1);
	}

	[Fact]
	public void TheTutorialPagesItsWindowsAndEndsOnALandingAfterACube()
	{
		using Game g = new Game();
		g.Menu().Play("tutorial", "tutorial");
		// The window command shows page 2. Each tap turns one page, and after the last page the
		// window is parked at x 10000.
		g.Park("window 2");
		g.Run(20);
		Assert.Equal(2, g.Hud.tutorial.currentFrame);
		g.Tap("Tutorial");
		Assert.Equal(3, g.Hud.tutorial.currentFrame);
		g.Tap("Tutorial");
		g.Tap("Tutorial");
		Assert.Equal(10000, g.Hud.tutorial.x);

		g.Ollie();
		g.Land();
		// One landing does not end the tutorial. Only a landing after a cube has been hit brings
		// the result, and the two plain landings give 200.
		Assert.True(g.Skater.timerval.s >= 0);
		g.host.Hit("cube1");
		g.Run(60);
		g.Ollie();
		g.Land();
		g.Run(1);
		Assert.Equal(g.Hud.x_result, g.Hud.result.x);
		Assert.Equal(200, GameData.scoreTutor);
	}

	[Fact]
	public void TimeAttackCountsDownThenTimesTheRun()
	{
		using Game g = new Game();
		g.Menu();
		g.PlayEvent("timeattack");
		Assert.Equal("timeattack", g.Hud.mode);
		// The recorded time starts at 0 and is above 0 after 150 frames. The HUD shows it in five
		// digits, and the goal stores it as the record.
		Assert.Equal(0, g.Skater.timerval.rec);
		g.Run(150);
		int rec = g.Skater.timerval.rec;
		Assert.True(rec > 0);
		Assert.Equal(rec.ToString("00000"), Host.Digits(g.Hud.aryNumRec));
		g.Park("goal");
		g.Run(1);
		Assert.Equal(g.Hud.x_result, g.Hud.result.x);
		Assert.Equal(rec, GameData.recordTimeattack);
	}

	[Fact]
	public void AcrossShowsTheDistanceAndDownhillTheSpinTotals()
	{
		using Game g = new Game();
		g.Menu();
		g.PlayEvent("acrossthedeck");
		Vector3 p = g.Skater.Trans.position;
		// Setting x to 366.5 shows a distance of 300 after one frame, and the goal stores 300.
		g.Skater.Trans.position = new Vector3(366.5f, p.y, p.z);
		g.Run(1);
		Assert.Equal("00300", Host.Digits(g.Hud.aryNumRec));
		g.Park("goal");
		g.Run(1);
		Assert.Equal(300, GameData.recordAcross);
		g.Run(80);
		g.Tap("Result");
		g.ToMenu();
		g.PlayEvent("downhillspin");
		Assert.Equal("downhill", g.Hud.mode);
		g.Ollie(0.9f, 0.5f, 10);
		// On the downhill the spin shows in the record digits before any landing. Three ramp
		// landings make the total three times the spin, and after one more frame spinSum is stored
		// as the record.
		int spin = (int)g.Skater.scoreval.turn;
		Assert.Equal(spin.ToString("00000"), Host.Digits(g.Hud.aryNumRec));
		for (int i = 0; i < 3; i++)
		{
			g.Park("ramp");
			g.Land();
		}
		Assert.Equal((spin * 3).ToString("00000"), Host.Digits(g.Hud.aryNumRecTotal));
		g.Run(1);
		Assert.Equal((int)g.Hud.spinSum, GameData.recordDownhill);
	}

	[Fact]
	public void SkaterSoundsAreSilentAtMuteLevel2()
	{
		using Game g = new Game();
		g.Menu();
		g.Tap("HeaderSound");
		g.Tap("HeaderSound");
		g.Play();
		g.host.Hit("cube1");
		// At mute level 2 the cube still counts but plays nothing. playRail sets its flag without
		// starting the sound.
		Assert.Equal(1, g.Skater.scoreval.cubeCnt);
		Assert.Null(Host.Find<AudioSource>("SE").lastPlayed);
		g.Skater.oto.playRail();
		Assert.True(g.Skater.oto.flgRailPlay);
		Assert.False(Host.Find<AudioSource>("SE").isPlaying);
	}

	[Fact]
	public void PauseFreezesTimeAndButtonSettingsAreStoredByOk()
	{
		using Game g = new Game();
		g.Menu().Play();
		timer t = g.Skater.timerval;
		g.Tap("PauseButton");
		// Pause sets timeScale to 0, so the timer stays put over 30 frames. After restart and 30
		// frames it reads below the frozen value.
		Assert.Equal(0, Time.timeScale);
		float s = t.s;
		g.Run(30);
		Assert.Equal(s, t.s);
		g.Tap("Pause.restart");
		g.Run(30);
		Assert.True(t.s < s);

		g.Tap("PauseButton");
		// The size page (pause frame 2) changes settings that are stored only when ok is tapped.
		// Ok also restores timeScale 1 and the push button's frame.
		g.Tap("Pause.size");
		Assert.Equal(2, g.Hud.pause.currentFrame);
		g.Tap("Pause.bt_s");
		g.Tap("Pause.bt_pro");
		g.Tap("Pause.bt_ok");
		Assert.Equal(2, GameData.btnSize);
		Assert.Equal(0, GameData.btnType);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, g.Hud.btn_push.currentFrame);
	}

	[Fact]
	public void InterruptKeepsTheCoinsAndNoAdsSkipsTheFade()
	{
		using Game g = new Game();
		g.Menu();
		// Each of the two cubes gives 10 coins, so interrupting keeps 520. With no ads, SelectArea
		// comes back two frames later.
		GameData.setFlgNoAd();
		g.Play();
		g.host.Hit("cube1");
		g.host.Hit("cube2");
		g.Tap("PauseButton");
		g.Tap("Pause.interrupt");
		Assert.Equal(520, GameData.currentHaveCoin);
		g.Run(2);
		Assert.Equal("SelectArea", g.host.scene);
	}

	[Fact]
	public void TheParksBundleLoadsBehindTheLoadingBar()
	{
		using Game g = new Game();
		g.Menu();
		g.Pick("SelectPark.sunnypark");
		g.Tap("ModeSelect.motion.freeride");
		while (g.host.scene != "ParkA") g.Run(1);
		g.Run(2);
		Assert.Equal(g.Hud.x_pause, g.Hud.load_bundle.x);
		Assert.True(g.Hud.loadingbar.currentFrame > 1);
		g.Run(5);
		Assert.NotNull(GameObject.Find("ParkA"));
		Assert.Equal(10000, g.Hud.load_bundle.x);

		g.Run(100);
		// After 100 more frames of freeride the timer is still 0 and no result has come in.
		Assert.Equal(0, g.Skater.timerval.s);
		Assert.Equal(10000, g.Hud.result.x);
	}
}
