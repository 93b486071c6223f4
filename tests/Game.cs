using System;
using System.IO;
using pumpkin.display;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A day of the calendar for GameData, in UTC.</summary>
public class Clock : TimeProvider
{
	public DateTimeOffset now = new DateTimeOffset(2026, 12, 14, 9, 0, 0, TimeSpan.Zero);
	public override DateTimeOffset GetUtcNow() => now;
	public override TimeZoneInfo LocalTimeZone => TimeZoneInfo.Utc;
}

/// <summary>The program run through the example host, on a data folder of its own.</summary>
public class Game : IDisposable
{
	public readonly string dir = Path.Combine(Path.GetTempPath(), "skate-test-" + Guid.NewGuid());
	public readonly Clock clock = new Clock();
	public readonly StringWriter log = new StringWriter();
	public Host host;

	public Game()
	{
		GameData.clock = clock;
		Start();
	}

	public void Start() => host = new Host(dir, 1280, 720, Path.Combine(AppContext.BaseDirectory, "bundles"), log);

	public void Dispose()
	{
		GameData.clock = TimeProvider.System;
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	public ShopScreen Shop => Host.Find<ShopScreen>("ShopScreen");
	public skater Skater => Host.Find<skater>("attach");
	public uniswf Hud => Skater.uniswfval;
	public MovieClip Clip(string path) => host.Clip(path);
	public void Run(int frames) => host.Run(frames);
	public void Tap(string path) => host.Tap(path);

	/// <summary>A new player chooses English and takes the weekly bonus; the park list rests.</summary>
	public Game Menu()
	{
		Run(5);
		Tap("SelectLanguage.english");
		Tap("Quit.ok");
		Run(40);
		return this;
	}

	/// <summary>From the menu: a park (its clip name), confirmed, then a mode button, into the scene.</summary>
	public Game Play(string park = "sunnypark", string mode = "scoreattack")
	{
		Pick("SelectPark." + park);
		Tap("ModeSelect.motion." + mode);
		Run(30);
		return this;
	}

	/// <summary>Selects and confirms a park or event (its path); the mode panel comes in.</summary>
	public void Pick(string path)
	{
		if (path.StartsWith("SelectParkEvent")) Tap("Tab.tab_event");
		Tap(path);
		Tap(path);
		Run(40);
	}

	/// <summary>An event from the menu: its clip name, then Start.</summary>
	public void PlayEvent(string name)
	{
		Pick("SelectParkEvent." + name);
		Tap("ModeSelect.motion.tutorial");
		Run(20);
	}

	/// <summary>A touch on a control button at a point given in its own units from its top left.</summary>
	public void Touch(MovieClip button, TouchPhase phase, float dx, float dy, int finger = 0) =>
		host.Touch(finger, phase, button.x + dx, Screen.height - (button.y + dy));

	/// <summary>After the result's first tap: the second, the ad, and the daily bonus of the menu.</summary>
	public void ToMenu()
	{
		Run(20);
		Tap("Result");
		Run(200);
		Tap("AdendButton");
		Run(5);
		Tap("Quit.ok");
		Run(30);
	}

	/// <summary>A park object's command: land TYPE, ramp, rail enter/exit/stay, tilt, goal, window N.</summary>
	public void Park(string command) => host.Command(command);

	/// <summary>The skater comes down on a surface; randing's result.</summary>
	public int Land(string type = "ground") => host.Land(type);

	/// <summary>A finger held on the ollie button for some frames, at a share of its width and height.</summary>
	public void Ollie(float fx = 0.5f, float fy = 0.5f, int frames = 3)
	{
		Touch(Hud.btn_ollie, TouchPhase.Began, Hud.btnPushWidth * fx, Hud.btnPushHeight * fy, 1);
		Run(frames);
		Touch(Hud.btn_ollie, TouchPhase.Ended, Hud.btnPushWidth * fx, Hud.btnPushHeight * fy, 1);
	}
}
