/*
 * Checks the main menu through what it draws: the texts picked by system language, the coin
 * balance, the cookie notice, upgrade purchases, the coin shop and its billing, sound, rating and
 * quitting. Each test advances the game with Engine.Run. It finds buttons by the texture or text
 * they were drawn with, through Play's Tap and Shows. It reads the outcome from the game's static
 * fields, the saved prefs and the captured console log. A tap's effect on coins or prefs is
 * checked at once, while changes to what is drawn are checked after another frame.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void FirstStartSetsTheMenuTextsAndCoins() {
		Engine.Run(1);
		// The main menu is the state whose menu name is empty. With no coins key saved, the
		// balance starts at 30000.
		Assert.Equal("", Spiel.menu);
		Assert.Equal("Steering", Spiel.LANG_steuerung);
		Assert.Equal("Ready?", Spiel.LANG_bereit);
		Assert.Equal(30000, GameDataExample.gameCOINS);
	}

	[Fact]
	public void CookieNoticeClosesForGoodWithOk() {
		// Undoes the flag Play sets, so the notice shows on this start.
		PlayerPrefs.SetInt("eu_bureaucrats", 0);
		Engine.Run(1);
		Assert.True(Shows("EU Cookie Law"));
		Tap(">> OK <<");
		Engine.Run(1);
		Assert.False(Shows("EU Cookie Law"));
		// Rebuilding the scene starts the game again on the same prefs file, which proves the OK
		// choice was saved rather than only held for the run.
		Scene.Build();
		Engine.Run(1);
		Assert.False(Shows("EU Cookie Law"));
		Assert.True(Shows("Steering 1"));
	}

	[Fact]
	public void CookieNoticeDetailsOpenThePrivacyPage() {
		PlayerPrefs.SetInt("eu_bureaucrats", 0);
		Engine.Run(1);
		Tap("See details");
		// Opening the details link also stores the notice as seen, as the flag value of 1 shows.
		Engine.Run(2);
		Assert.Contains("Application.OpenURL https://www.google.com/intl/en/policies/privacy/partners/", Log);
		Assert.Equal(1, Pref("eu_bureaucrats"));
	}

	[Fact]
	public void UpgradesAreBoughtWithCoinsAndBrowsedByTier() {
		Engine.Run(1);
		// The first button2 drawn buys a tilt level and the second buys a boost level. Each costs
		// one coin, taking 30000 down to 29998.
		Tap("button2");
		Tap("button2", 1);
		Assert.Equal(29998, GameDataExample.gameCOINS);
		Assert.Equal(1, Pref("tilt"));
		Assert.Equal(1, Pref("boost"));
		// button5 pages to the next tier: tiltUPGRADE becomes 20, one upgrade is drawn locked with
		// schlossx, and only one buy button remains. button5b pages back to tier 1 with both buy
		// buttons.
		Tap("button5");
		Engine.Run(1);
		Assert.Equal(20, Spiel.tiltUPGRADE);
		Assert.True(Shows("Steering 2"));
		Assert.Contains(GUI.calls, c => c.texture == "schlossx");
		Assert.Single(GUI.calls, c => c.texture == "button2");
		Tap("button5b");
		Engine.Run(1);
		Assert.Equal(1, Spiel.tiltUPGRADE);
		Assert.Equal(2, GUI.calls.FindAll(c => c.texture == "button2").Count);
	}

	[Fact]
	public void UpgradeWithTooFewCoinsGoesToTheUnpaidPurchase() {
		// With only one coin, the tap turns into the in-app purchase. The billing reports it
		// unpaid, so no coin is spent and no level is bought.
		PlayerPrefs.SetInt("coins", 1);
		Engine.Run(1);
		Tap("button2");
		Assert.Contains("inappkauf", Log);
		Assert.Contains("billing: small_plus not paid", Log);
		Assert.Equal(1, GameDataExample.gameCOINS);
		Assert.Equal(0, Pref("tilt"));
	}

	[Fact]
	public void ShopOffersThreePacksThroughBillingThatAnswersUnpaid() {
		Engine.Run(1);
		// The shop opens from a raw click near the top right of the 800x480 screen, not from a
		// named button.
		Engine.Click(770, 30);
		Engine.Run(1);
		Assert.Equal("buy", Spiel.menu);
		Assert.True(Shows("+20000") && Shows("+150000") && Shows("+9999999") && Shows("$2.99"));
		// The second pack is billed as medium_plus. Unpaid, it leaves the balance at 30000.
		Tap("butUI7", 1);
		Assert.Contains("billing: medium_plus not paid", Log);
		Assert.Equal(30000, GameDataExample.gameCOINS);
	}

	[Fact]
	public void PaidPackAddsAndSavesItsCoins() {
		Engine.Run(1);
		// Sets the billing example's private static paid flag by reflection, so the purchase below
		// succeeds.
		typeof(GameBillingManagerExample).GetField("paid", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
		Engine.Click(770, 30);
		Engine.Run(1);
		// The third pack adds 9999999 coins, and the new total is written to the prefs at once.
		Tap("butUI7", 2);
		Assert.Equal(30000 + 9999999, GameDataExample.gameCOINS);
		Assert.Equal(30000 + 9999999, Pref("coins"));
	}

	[Fact]
	public void SoundSwitchesOffAndOnAndMusicFollowsTheMenu() {
		Engine.Run(1);
		AudioSource menuMusic = Obj("musikmainmenu").GetComponent<AudioSource>(), flight = Obj("musik").GetComponent<AudioSource>();
		Assert.True(menuMusic.isPlaying);
		Assert.False(flight.isPlaying);
		// A raw click at (204, 446) toggles sound. The first click sets every AudioSource volume
		// to 0, and the second click restores 1.
		Engine.Click(204, 446);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.Equal(0, ((AudioSource)a).volume));
		Engine.Click(204, 446);
		Assert.Equal(1, flight.volume);
		// Starting a run swaps the menu music for the flight and jet sounds.
		Tap("butUI5");
		Engine.Run(1);
		Assert.True(flight.isPlaying && Obj("musikjet").GetComponent<AudioSource>().isPlaying);
		Assert.False(menuMusic.isPlaying);
	}

	[Fact]
	public void RateButtonFromTheThirdStartAndBackKeyQuits() {
		Engine.Run(1);
		Assert.False(Shows("Rate"));
		// With GAMEINITS at 2 before the rebuild, the Rate button appears; on the fresh first
		// start it was absent.
		PlayerPrefs.SetInt("GAMEINITS", 2);
		Scene.Build();
		Engine.Run(1);
		Tap("Rate");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=", Log);
		// Escape quits through Application.Quit, which logs and sets Engine.quit.
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
		Assert.Contains("Application.Quit", Log);
	}

	[Fact]
	public void GermanTextsFromTheSystemLanguage() {
		// Overrides Play's English culture before the first frame, since the texts are picked from
		// the system language at start.
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		Engine.Run(1);
		Assert.True(Shows("Steuerung 1"));
		Assert.Equal("LOS!", Spiel.LANG_los);
	}
}
