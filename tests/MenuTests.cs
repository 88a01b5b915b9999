/*
 * Drives the menu scenes through the Game harness: Start seeds stored prefs, Then runs taps, key
 * presses and waits and returns the shown text, and Prefs reads a stored value back. Each test
 * covers one area: level-list paging and play, store prices and the top level, mystery gifts, app
 * gifts, settings, and the pause menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LevelListPagesStopAtTheEndsAndALevelIsChosenAndPlayed()
	{
		Game.Start("numOfCandies=12000");
		Assert.Contains("labels: 12000", Game.Then());
		// Three right taps stop at page 3, which sits at x -1920, so the third tap does not move
		// the pages further.
		Assert.Contains("page 3 (pages at x -1920)", Game.Then("tap RightArrow", "tap RightArrow", "tap RightArrow", "wait 0.5"));
		Assert.Contains("page 1 (pages at x 0)", Game.Then("tap LeftArrow", "tap LeftArrow", "tap LeftArrow", "wait 0.5"));
		Assert.Contains("| Level 4", Game.Then("tap SelectLevel4"));
		Assert.Equal("4", Game.Prefs("currentLevel"));
		Assert.Contains("scene: Level4", Game.Then("tap PlayLevel"));
	}

	[Fact]
	public void StoreSellsEachUpgradeAtItsPrice()
	{
		Game.Start("numOfCandies=20000", "accuracyUpgrade=1");
		string shown = Game.Then("tap StoreOpen", "tap BuyHealth", "tap BuyShield", "tap BuyAccuracy", "tap BuySleigh");
		// 20000 minus four purchases leaves 12500, so the four upgrades cost 7500 in total, and
		// accuracy goes from the seeded 1 to 2.
		Assert.Contains("labels: 12500 | Store | Health 1 | Shield 1 | Accuracy 2 | Sleigh 1", shown);
		Assert.DoesNotContain("| Store |", Game.Then("tap DialogClose"));
		Assert.False(LevelListManager.instance.isStore);
	}

	[Fact]
	public void StoreStopsAtLevelFourAndRefusesWhenCandiesAreShort()
	{
		Game.Start("numOfCandies=5000", "healthUpgrade=3");
		// Only one purchase happens, 5000 down to 1000, because health stops at 4 and the second
		// tap charges nothing.
		Assert.Contains("labels: 1000 | Store | Health 4", Game.Then("tap StoreOpen", "tap BuyHealth", "tap BuyHealth"));
		// Hitting the top level gives no refusal message, unlike the short-of-candy case below.
		Assert.DoesNotContain("Not enough candy canes", Game.Then());
		Assert.Contains("labels: 1000 | Not enough candy canes", Game.Then("tap BuyShield"));
		// A refused purchase leaves the pref unset, which Prefs reports as "none".
		Assert.Equal("none", Game.Prefs("shieldUpgrade"));
	}

	[Fact]
	public void MysteryGiftsUnlockAndACandyGiftGrantsOnce()
	{
		Game.Start("numOfCandies=10000");
		Assert.Contains("Buy the mystery gifts to open it", Game.Then("tap Gift2"));
		Game.Then("tap DialogClose", "tap StoreOpen", "tap BuyAllMysteryGifts", "tap DialogClose");
		// Buying all mystery gifts stores 3 for the gifts, shown here by gift 7.
		Assert.Equal("3", Game.Prefs("SpecialGift7"));
		Assert.Contains("Gift Unlocked! | Tap the box to open it", Game.Then("tap Gift2"));
		Assert.Contains("You Just Got Free 500 Candy canes", Game.Then("tap GiftClick", "wait 1"));
		Assert.Equal("2", Game.Prefs("SpecialGift2"));
		// The candy gift adds 500 to an empty balance once; opening it again leaves the label at
		// 500.
		Assert.Contains("labels: 500 | 500 candy canes added", Game.Then("tap GiftClick"));
		Assert.Contains("labels: 500\n", Game.Then("tap DialogClose", "tap Gift2", "tap GiftClick", "wait 1", "tap GiftClick"));
	}

	[Fact]
	public void AnAppGiftOpensItsStorePageOnlyOnAPhone()
	{
		Game.Start("SpecialGift1=3");
		var output = new StringWriter();
		// The store link is checked from console output, so stdout is captured first.
		System.Console.SetOut(output);
		// On the default platform opening the app gift prints nothing.
		Game.Then("tap Gift1", "tap GiftClick", "wait 1", "tap GiftClick");
		Application.platform = RuntimePlatform.Android;
		Game.Then("tap GiftClick");
		// Restores stdout so later tests write to the real console.
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.fenvobex.doodleclub", output.ToString().Trim());
	}

	[Fact]
	public void SettingsSaveTheirFlagsAndMusicSoundAndHintFollow()
	{
		string shown = Game.Play("tap Settings", "tap ToggleTutorial", "tap SoundToggle", "tap MusicToggle");
		Assert.Contains("ToggleTutorial[off] SoundToggle[off] MusicToggle[off]", shown);
		Assert.Contains("sound: volume 0, music off", shown);
		Assert.Equal("0", Game.Prefs("TutorMode"));
		Assert.Contains("ToggleTutorial[on]", Game.Then("tap ToggleTutorial"));
		Assert.Contains("music MenuMusic", Game.Then("tap MusicToggle"));
		Assert.Contains("Tap to throw a gift!", Game.Then("tap DialogClose", "tap SelectLevel1", "tap PlayLevel"));
		Game.Start("TutorMode=0");
		Assert.DoesNotContain("Tap to throw a gift!", Game.Then("tap SelectLevel1", "tap PlayLevel", "wait 0.5"));
	}

	[Fact]
	public void PauseRestartEndAndExitCloseTheRun()
	{
		string shown = Game.Level(new string[0], "wait 3.5", "tap Pause");
		Assert.Contains("candies 5, delivered 0, chimney hits 0, misses 0, gifts left 30, speed 10, paused", shown);
		Assert.Contains("buttons: Pause ThrowGiftLeft ThrowGiftRight Continue Restart End Exit", shown);
		Assert.DoesNotContain("paused", Game.Then("tap Continue"));
		// Restart zeroes the run's count, but the 5 candies already earned stay saved.
		Assert.Contains("candies 0,", Game.Then("tap Pause", "tap Restart"));
		Assert.Equal("5", Game.Prefs("numOfCandies"));
		// End adds this run's 5 to the saved 5, showing 10.
		Assert.Contains("labels: 10", Game.Then("wait 3.5", "tap Pause", "tap End"));
		Assert.Contains("scene: Level1 (quit)", Game.Then("tap SelectLevel1", "tap PlayLevel", "wait 3.5", "tap Pause", "tap Exit"));
		// Exit also saves, giving 15.
		Assert.Equal("15", Game.Prefs("numOfCandies"));
	}
}
