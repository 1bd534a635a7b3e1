/*
 * Exercises the gun selection screen: preview buttons, next and previous stepping, buying with
 * score and gold, unlocking by videos, stamina checks and the loading bar into gameplay. Game.Guns
 * opens the screen with optional pref overrides and returns its GunSelection, and Game.Do runs
 * button handlers by name. Ownership is read from the GunNLocked prefs, where 1 means owned, and
 * from the equiped markers, which start at gun 2 in slot 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GunTests
{
	/// <summary>
	/// Returns the index of the one active preview among six. Single throws when none or several
	/// are active, so this also asserts exactly one preview.
	/// </summary>
	static int Previewed(GunSelection guns) => Enumerable.Range(0, 6).Single(i => guns.Guns[i].activeSelf);

	[Theory]
	[InlineData("pistol", 0)]
	[InlineData("shortgun", 1)]
	[InlineData("Mp5", 2)]
	[InlineData("Ak47", 3)]
	[InlineData("M4", 4)]
	[InlineData("Sniper", 5)]
	public void EachGunButtonShowsPreviewHighlightStatsAndSavesGunNo(string button, int index)
	{
		GunSelection guns = Game.Guns();
		// Pressing Sniper first ensures every button, Sniper included, is checked for setting its
		// own preview and not just leaving one. GunNo saves the one-based number, index + 1.
		Game.Do("GunSelection.Sniper", "GunSelection." + button);
		Assert.Equal(index, Previewed(guns));
		Assert.Equal(index, Enumerable.Range(0, 6).Single(i => guns.GunHighlight[i].activeSelf));
		Assert.Equal(index, Enumerable.Range(0, 6).Single(i => guns.GunsFrequency[i].activeSelf));
		Assert.Equal(index + 1, PlayerPrefs.GetInt("GunNo"));
	}

	[Fact]
	public void NextAndPreviousStopAtTheEndsOfTheList()
	{
		GunSelection guns = Game.Guns();
		// previousGun at gun 0 stays at 0, and nextGun past 5 stays at 5. Direct buttons set the
		// position next and previous step from, so Sniper then previous lands on 4.
		Game.Do("GunSelection.previousGun");
		Assert.Equal(0, Previewed(guns));
		for (int i = 1; i <= 5; i++)
		{
			Game.Do("GunSelection.nextGun");
			Assert.Equal(i, Previewed(guns));
		}
		Game.Do("GunSelection.nextGun");
		Assert.Equal(5, Previewed(guns));
		Game.Do("GunSelection.previousGun");
		Assert.Equal(4, Previewed(guns));
		Game.Do("GunSelection.M4", "GunSelection.previousGun");
		Assert.Equal(3, Previewed(guns));
		Game.Do("GunSelection.Sniper", "GunSelection.previousGun");
		Assert.Equal(4, Previewed(guns));
	}

	[Fact]
	public void BuyingAGunTakesScoreAndGoldAndStaysEquipped()
	{
		// Gun 2 costs 500 score and 5 gold, so 800 - 500 = 300 and 12 - 5 = 7 appear on both
		// labels. The success note clears after 1.5 s. After a reload, gun 2 is still owned and
		// gun 3 isn't.
		GunSelection guns = Game.Guns(("UserScore", 800), ("UserGold", 12));
		Game.Do("GunSelection.buyGun2Coin");
		Assert.Equal(300, PlayerPrefs.GetInt("UserScore"));
		Assert.Equal(7, PlayerPrefs.GetInt("UserGold"));
		Assert.Equal("300", guns.Scoretxt.text);
		Assert.Equal("7", guns.Goldtxt.text);
		Assert.True(guns.equiped[0].activeSelf);
		Assert.False(guns.Coinbuy[0].activeSelf);
		Assert.True(guns.buySuccessfuly.activeSelf);
		Game.Do("wait 1.5");
		Assert.False(guns.buySuccessfuly.activeSelf);

		Game.Load("GunSelect");
		guns = Game.Script<GunSelection>();
		Assert.True(guns.equiped[0].activeSelf);
		Assert.False(guns.Goldbuy[0].activeSelf);
		Assert.False(guns.equiped[1].activeSelf);
	}

	[Theory]
	[InlineData(2, 500, 5, true)]
	[InlineData(2, 499, 5, false)]
	[InlineData(2, 500, 4, false)]
	[InlineData(3, 1000, 10, true)]
	[InlineData(3, 999, 10, false)]
	[InlineData(3, 1000, 9, false)]
	[InlineData(4, 1500, 15, true)]
	[InlineData(4, 1499, 15, false)]
	[InlineData(4, 1500, 14, false)]
	[InlineData(5, 2000, 20, true)]
	[InlineData(5, 1999, 20, false)]
	[InlineData(5, 2000, 19, false)]
	[InlineData(6, 2500, 25, true)]
	[InlineData(6, 2499, 25, false)]
	[InlineData(6, 2500, 24, false)]
	public void EachGunNeedsItsScoreAndGoldOrShowsNotEnoughForOneAndAHalfSeconds(int gun, int score, int gold, bool bought)
	{
		GunSelection guns = Game.Guns(("UserScore", score), ("UserGold", gold));
		Game.Do("GunSelection.buyGun" + gun + "Coin");
		Assert.Equal(bought, PlayerPrefs.GetInt("Gun" + gun + "Locked") == 1);
		Assert.Equal(bought, guns.equiped[gun - 2].activeSelf);
		Assert.Equal(bought ? 0 : score, PlayerPrefs.GetInt("UserScore"));
		Assert.Equal(bought ? 0 : gold, PlayerPrefs.GetInt("UserGold"));
		Assert.Equal(!bought, guns.lesstext.activeSelf);
		Game.Do("wait 1.5");
		Assert.False(guns.lesstext.activeSelf);
	}

	[Theory]
	[InlineData("shortgun", 2, 5)]
	[InlineData("Mp5", 3, 7)]
	[InlineData("Ak47", 4, 9)]
	[InlineData("M4", 5, 11)]
	[InlineData("Sniper", 6, 13)]
	public void AGunUnlocksAfterItsNumberOfVideos(string button, int gun, int videos)
	{
		GunSelection guns = Game.Guns();
		Game.Do("GunSelection." + button, "GunSelection.GunUnlock_VideoPanelShow");
		Assert.Equal("" + videos, guns.totalGunText.text);
		Assert.Equal("0 / " + videos, guns.TotalWatchVideoTxt.text);
		// The panel is reopened before each watch, the way a player repeats it.
		for (int i = 1; i < videos; i++)
			Game.Do("GunSelection.GunUnlock_VideoPanelShow", "GunSelection.GunUnlock_watchVideo_Click");
		Assert.Equal((videos - 1) + " / " + videos, guns.TotalWatchVideoTxt.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Gun" + gun + "Locked"));
		Game.Do("GunSelection.GunUnlock_VideoPanelShow", "GunSelection.GunUnlock_watchVideo_Click");
		Assert.Equal(1, PlayerPrefs.GetInt("Gun" + gun + "Locked"));
		Assert.True(guns.equiped[gun - 2].activeSelf);
		Assert.False(guns.WatchGunsPanelUnlock.activeSelf);
	}

	[Fact]
	public void StartWithStaminaShowsLoadingAndLoadsGameplayAfterFourSeconds()
	{
		GunSelection guns = Game.Guns();
		// Mp5 saves GunNo 3. The loading fill is about half at 2 s, and gameplay loads between 3.8
		// and 4.1 s.
		Game.Do("GunSelection.Mp5", "GunSelection.SelectGunPress");
		Assert.True(guns.LoadingPanel.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("GunNo"));
		Game.Do("wait 2");
		Assert.InRange(guns.LoadingS.GetComponent<Image>().fillAmount, 0.5f, 0.6f);
		Game.Do("wait 1.8");
		Assert.Equal("GunSelect", SceneManager.GetActiveScene().name);
		Game.Do("wait 0.3");
		Assert.Equal("gameplay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void StartWithoutStaminaShowsTheStaminaPanel()
	{
		// With Stamina 0 and FirstInstalled set, start shows the stamina panel instead of loading
		// and stays on GunSelect.
		GunSelection guns = Game.Guns(("FirstInstalled", 1), ("Stamina", 0));
		Game.Do("GunSelection.SelectGunPress", "wait 5");
		Assert.True(guns.staminaPanel.activeSelf);
		Assert.False(guns.LoadingPanel.activeSelf);
		Assert.Equal("GunSelect", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void GunScreenStaminaRefillsWithTwoVideosAndThePreviewReturns()
	{
		GunSelection guns = Game.Guns(("FirstInstalled", 1), ("Stamina", 0));
		// At zero stamina the stamina button animates, and the panel hides the gun preview. Two
		// videos, with the check reopened between them, refill stamina to 5 and the bar to full,
		// close the panel and bring preview 0 back.
		Assert.True(guns.Btn_Stamina.GetComponent<Animator>().enabled);
		Game.Do("GunSelection.staminaCheck");
		Assert.True(guns.staminaPanel.activeSelf);
		Assert.Equal("0 / 2", guns.StaminaRemainingText.text);
		Assert.False(guns.Guns[0].activeSelf);
		Game.Do("GunSelection.watchStaminaGainVideo", "GunSelection.staminaCheck", "GunSelection.watchStaminaGainVideo");
		Assert.Equal(5, PlayerPrefs.GetInt("Stamina"));
		Assert.Equal(1f, guns.StaminaMain.GetComponent<Image>().fillAmount);
		Assert.False(guns.staminaPanel.activeSelf);
		Assert.True(guns.Guns[0].activeSelf);
	}

	[Fact]
	public void GunScreenCoinPanelHidesAndReturnsThePreview()
	{
		GunSelection guns = Game.Guns();
		// The coin panel hides every preview. Closing it restores the one chosen before, Ak47 at
		// index 3.
		Game.Do("GunSelection.Ak47", "GunSelection.coinPanelShow");
		Assert.True(guns.coinBuyPanel.activeSelf);
		Assert.DoesNotContain(guns.Guns, g => g.activeSelf);
		Game.Do("GunSelection.closeCoinPanel");
		Assert.False(guns.coinBuyPanel.activeSelf);
		Assert.Equal(3, Previewed(guns));
	}

	[Fact]
	public void AllGunsPurchaseMarksGunsTwoToSixOwned()
	{
		GunSelection guns = Game.Guns();
		// AllGunsUnlockedStatus set while the screen runs takes effect within 0.1 s. It marks guns
		// 2 to 6 owned, hides every coin button and hides the in-app unlock button.
		PlayerPrefs.SetInt("AllGunsUnlockedStatus", 1);
		Game.Do("wait 0.1");
		Assert.All(Enumerable.Range(2, 5), gun => Assert.Equal(1, PlayerPrefs.GetInt("Gun" + gun + "Locked")));
		Assert.All(guns.equiped, e => Assert.True(e.activeSelf));
		Assert.DoesNotContain(guns.Coinbuy, c => c.activeSelf);
		Assert.False(guns.InappGunUL_btn.activeSelf);
	}
}
