/*
 * Plays runs through the drawn GUI and the captured log: endless flights with points, speed and
 * highscore, level unlocking and winning, pausing, boosting, crashing and continuing, coin pickup
 * and interstitial ads. Each run starts with Fly or Levels from Play. Crash makes the jet touch
 * the obstacle, and Dies then waits up to 200 frames for the death screen. Prices are checked as
 * changes from the starting 30000 coins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play {
	/// <summary>
	/// Returns false if the death screen has not come within 200 frames.
	/// </summary>
	static bool Dies() => Until(() => Spiel.menu == "dead", 200);

	[Fact]
	public void EndlessRunCountsPointsSpeedsUpAndKeepsTheHighscore() {
		Fly();
		Engine.Run(1);
		Assert.True(Shows("Ready?"));
		// The countdown text must change from Ready? to GO! within 300 frames. Only then is the
		// speed read, so that the later comparison measures speed-up during flight.
		Assert.True(Until(() => Shows("GO!"), 300));
		int speed = Spiel.geschwindigkeitspiel;
		Engine.Run(2500);
		Assert.True(Spiel.geschwindigkeitspiel > speed);
		Assert.Contains(GUI.calls, c => c.text.EndsWith(" Points") && int.Parse(c.text.Split(' ')[0]) > 50);
		Crash();
		Assert.True(Dies());
		// The points shown during the run, over 50, are kept as the highscore and shown on the
		// death screen.
		Assert.True(Pref("highscore") > 50);
		Assert.True(Shows("Points: " + Pref("highscore")));
	}

	[Fact]
	public void HighscoreOnlyRises() {
		PlayerPrefs.SetInt("highscore", 1000);
		Fly();
		// A run of 300 frames scores less than 1000, so the saved 1000 stays.
		Engine.Run(300);
		Crash();
		Assert.True(Dies());
		Assert.Equal(1000, Pref("highscore"));
		Assert.True(Shows("Highscore: 1000"));
	}

	[Fact]
	public void LevelIsUnlockedPlayedAndWon() {
		Levels();
		// The levels screen sets the fog density to 0.2.
		Assert.Equal(0.2f, RenderSettings.fogDensity);
		Tap("butUI20");
		// Unlocking the first block costs 10 coins and stores l20 as 1.
		Assert.Equal(29990, GameDataExample.gameCOINS);
		Assert.Equal(1, Pref("l20"));
		Engine.Run(1);
		Tap("button8");
		Assert.Equal("Play", Spiel.menu);
		Assert.Equal(1, Spiel.levelSPIEL);
		// After 3000 frames the points bar is between 300 and 500 wide, and the level must be won
		// within 3500 more frames.
		Engine.Run(3000);
		Assert.InRange(Drawn("punktebg").rect.width, 300, 500);
		Assert.True(Until(() => Spiel.menu == "level", 3500));
		Assert.Equal(2, Spiel.levelSPIEL2);
		// Winning level 1 stores 2 as the next level and shows 10% on the levels screen.
		Assert.Equal(2, Pref("lvlgewonnen"));
		Engine.Run(1);
		Assert.True(Shows("10%"));
	}

	[Fact]
	public void LevelBlocksCostTheirNumberInThousandsUntilAReset() {
		PlayerPrefs.SetInt("lvlgewonnen", 21);
		PlayerPrefs.SetInt("coins", 2500);
		Levels();
		// With 21 levels won, the next block is l40 at a price of 2000, so 2500 coins leave 500.
		Assert.True(Shows("Price: +2000"));
		Tap("butUI20");
		Assert.Equal(500, GameDataExample.gameCOINS);
		Assert.Equal(1, Pref("l40"));
	}

	[Fact]
	public void AllLevelsWonOffersTheResetThatLocksEveryBlock() {
		PlayerPrefs.SetInt("lvlgewonnen", 181);
		PlayerPrefs.SetInt("l20", 1);
		Levels();
		Assert.True(Shows("YOU WON!") && Shows("Reset all levels?"));
		// The second butUI14 on this screen accepts the reset. It sets the level back to 1, locks
		// l20 again and makes the next unlock free.
		Tap("butUI14", 1);
		Assert.Equal(1, Spiel.levelSPIEL2);
		Assert.Equal(0, Pref("l20"));
		Assert.Equal(1, Pref("resetnocost"));
		Engine.Run(1);
		Assert.False(Shows("YOU WON!"));
		Assert.True(Shows("Price: +0"));
		Tap("butUI20");
		Assert.Equal(1, Pref("l20"));
		Assert.Equal(30000, GameDataExample.gameCOINS);
	}

	[Fact]
	public void PauseResumeAndBackToTheMenu() {
		Fly();
		Engine.Run(10);
		Tap("butUI11");
		// Pausing sets timeScale to 0, and both resuming and leaving to the menu set it back to 1.
		Assert.Equal(0, Time.timeScale);
		Engine.Run(1);
		Assert.True(Shows("Pause... "));
		Tap("butUI5");
		Assert.Equal(1, Time.timeScale);
		Engine.Run(1);
		Tap("butUI11");
		Engine.Run(1);
		Tap("butUI0");
		Assert.Equal("", Spiel.menu);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BoostWidensTheViewFlashesTheJetAndDrainsTheMeterThatRefills() {
		Fly();
		Engine.Run(300);
		// Holds the screen at (700, 440) for 150 frames to boost.
		Engine.Hold(700, 440, 150);
		Assert.Equal(1, Spiel.boostMODUS);
		Assert.True(Camera.main.fieldOfView > 90);
		Assert.Equal("jetbodymaterial1", Obj("jetbody0").renderer.sharedMaterial.name);
		// The meter, 800 wide when full, shrinks during the boost and is full again once the boost
		// ends within 3500 frames.
		Assert.True(Drawn("progressBarFullw").rect.width < 800);
		Engine.Run(3500);
		Assert.Equal(0, Spiel.boostMODUS);
		Assert.Equal(800, Drawn("progressBarFullw").rect.width);
	}

	[Fact]
	public void CrashEndsTheRunAndContinuesFreeThenForCoins() {
		Fly();
		Engine.Run(300);
		Crash();
		// The crash vibrates, hides the plane and spawns an explosion clone before the death
		// screen appears.
		Assert.Contains("Handheld.Vibrate", Log);
		Assert.False(Obj("flugzeug").active);
		Assert.NotNull(Engine.Find("explosion(Clone)"));
		Assert.True(Dies());
		Assert.True(Shows("Continue for FREE?"));
		// The first continue is free and the second costs 500. The third death is left through
		// butUI0 back to the menu.
		Tap("butUI14");
		Assert.Equal("Play", Spiel.menu);
		Engine.Run(150);
		Crash();
		Assert.True(Dies());
		Assert.True(Shows("Continue for +500?"));
		Tap("butUI14");
		Assert.Equal(29500, GameDataExample.gameCOINS);
		Engine.Run(150);
		Crash();
		Assert.True(Dies());
		Tap("butUI0");
		Assert.Equal("", Spiel.menu);
	}

	[Fact]
	public void AtMostThreePaidContinues() {
		// With GAMEINITS at 1 there is no free continue. The counter shows 3/3, 2/3 and 1/3, and
		// three paid continues at 500 take 30000 down to 28500.
		PlayerPrefs.SetInt("GAMEINITS", 1);
		Fly();
		Engine.Run(300);
		for (int i = 3; i > 0; i--) {
			Crash();
			Assert.True(Dies());
			Assert.True(Shows(" (" + i + "/3)"));
			Tap("butUI14");
			Engine.Run(150);
		}
		Crash();
		Assert.True(Dies());
		Assert.True(Shows("No continuation possible!"));
		Assert.Equal(28500, GameDataExample.gameCOINS);
	}

	[Fact]
	public void NoCrashWhileImmortalAtTheStartOrWhileBoosting() {
		Fly();
		// A crash 10 frames after starting is ignored, and so is one while the boost is held.
		Engine.Run(10);
		Crash();
		Engine.Run(300);
		Engine.Hold(700, 440, 60);
		Crash();
		Assert.DoesNotContain("Handheld.Vibrate", Log);
		Assert.Equal("Play", Spiel.menu);
	}

	[Fact]
	public void CoinsArePickedUpInFlightOnlyOnceInHalfASecond() {
		Engine.Run(1);
		Engine.Collide(Obj("jet"), Obj("plus"));
		// In the menu, touching a coin gives nothing.
		Assert.Equal(30000, GameDataExample.gameCOINS);
		Tap("butUI5");
		// Two touches in the same frame count once. After 30 frames of 0.02 s, which is 0.6 s, the
		// next touch counts again.
		Engine.Collide(Obj("jet"), Obj("plus"));
		Engine.Collide(Obj("jet"), Obj("plus"));
		Assert.Equal(30001, GameDataExample.gameCOINS);
		Engine.Run(30);
		Engine.Collide(Obj("jet"), Obj("plus"));
		Assert.Equal(30002, GameDataExample.gameCOINS);
	}

	[Fact]
	public void InterstitialLoadsAndShowsAtDeathAndReloadsWhenOpened() {
		Fly();
		Assert.Contains("ad: interstitial loaded", Log);
		// Starting the run loads an interstitial. Leaving the death screen opens it, and a new one
		// loads right after.
		Assert.Contains("adshow:load0", Log);
		Engine.Run(300);
		Crash();
		Assert.True(Dies());
		Tap("butUI0");
		Assert.Contains("ad: interstitial opened" + System.Environment.NewLine + "ad: interstitial loaded", Log);
	}

	[Fact]
	public void AdsShowOnTheCountersRuleAndNeverOnceSwitchedOff() {
		Engine.Run(1);
		mainlevels levels = Obj("menu").GetComponent<mainlevels>();
		// Five of the nine show requests open an ad. Once niewiederads is 1, neither show nor
		// start opens one.
		for (int i = 0; i < 9; i++) levels.adsshow("show");
		Assert.Equal(5, Log.Split("ad: interstitial opened").Length - 1);
		PlayerPrefs.SetInt("niewiederads", 1);
		levels.adsshow("show");
		levels.adsshow("start");
		Assert.Equal(5, Log.Split("ad: interstitial opened").Length - 1);
	}
}
