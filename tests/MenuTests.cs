/*
 * Checks the Main menu through MenuManager and its helper scripts: the loading banner, play and
 * level selection panels, level locks and video unlocks, stamina, settings, quit, coin rewards,
 * purchase flags, and the share and link buttons. Game.Menu opens the menu with optional pref
 * overrides and returns its MenuManager. Device calls such as URL opens, quit and Android intents
 * are read back from Engine.DeviceLine. Stamina bars show stamina / 5, and level n opens only once
 * LevelComplete for level n - 1 is set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LoadingBannerThenPlayPanelWithFirstRunStaminaAndSavedTotals()
	{
		// The banner is shown on load and hidden between 2.9 and 3.1 s, and the play panel
		// replaces loading about a second later. A first run saves Stamina 3, drawn as 3 / 5 =
		// 0.6, and the labels show the saved score and gold.
		Game.Fresh();
		PlayerPrefs.SetInt("UserScore", 250);
		PlayerPrefs.SetInt("UserGold", 40);
		Assert.Contains("banner shown", Game.Printed(() => Game.Load("Main")));
		MenuManager menu = Game.Script<MenuManager>();
		Assert.DoesNotContain("banner hidden", Game.Printed(() => Game.Do("wait 2.9")));
		Assert.True(Game.Shown(menu.LoadingPanel));
		Assert.Contains("banner hidden", Game.Printed(() => Game.Do("wait 0.2")));
		Assert.False(Game.Shown(menu.PlayPanel));
		Game.Do("wait 1");
		Assert.False(Game.Shown(menu.LoadingPanel));
		Assert.True(Game.Shown(menu.PlayPanel));
		Assert.Equal(3, PlayerPrefs.GetInt("Stamina"));
		Assert.Equal(0.6f, menu.StaminaMain.GetComponent<Image>().fillAmount, 3);
		Assert.Equal("250", menu.CurrencyS.text);
		Assert.Equal("40", menu.goldS.text);
	}

	[Fact]
	public void BackFromGunSelectionOpensLevelSelectionAtOnce()
	{
		Game.Menu();
		// Back from GunSelect opens level selection at once, skipping the loading panel.
		Game.Do("MenuManager.playClick", "MenuManager.LevelSelect 1", "wait 1.1");
		Assert.Equal("GunSelect", SceneManager.GetActiveScene().name);
		Game.Do("GunSelection.GunPanelBackbtn");
		MenuManager menu = Game.Script<MenuManager>();
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.True(Game.Shown(menu.LevelSelectionPanel));
		Assert.False(Game.Shown(menu.LoadingPanel));
	}

	[Fact]
	public void PlayOpensLevelSelectionWithClickSoundAndBackReturns()
	{
		MenuManager menu = Game.Menu();
		// The play click sound object switches off within 1.1 s.
		Game.Do("MenuManager.playClick");
		Assert.True(Game.Shown(menu.LevelSelectionPanel));
		Assert.False(Game.Shown(menu.PlayPanel));
		Assert.True(menu.playsound.activeSelf);
		Game.Do("wait 1.1");
		Assert.False(menu.playsound.activeSelf);
		Game.Do("MenuManager.levelselectionBack");
		Assert.True(Game.Shown(menu.PlayPanel));
		Assert.False(Game.Shown(menu.LevelSelectionPanel));
	}

	[Fact]
	public void LevelOneSavesLevelAndGoesToGunSelectAfterOneSecond()
	{
		Game.Menu();
		// Level 1 saves Level 1 at once and switches to GunSelect between 0.9 and 1.1 s.
		Game.Do("MenuManager.playClick", "MenuManager.LevelSelect 1", "wait 0.9");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Game.Do("wait 0.2");
		Assert.Equal("GunSelect", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LockedLevelShowsWatchVideoAndStaysUnlockedLevelLoads(bool previousComplete)
	{
		// Level 3 needs LevelComplete2. Without it the scene stays Main and shows the watch-video
		// button.
		MenuManager menu = Game.Menu(("LevelComplete2", previousComplete ? 1 : 0));
		Game.Do("MenuManager.playClick", "MenuManager.LevelSelect 3", "wait 1.1");
		Assert.Equal(previousComplete ? "GunSelect" : "Main", SceneManager.GetActiveScene().name);
		if (!previousComplete)
			Assert.True(Game.Shown(menu.watchVideoLvl_Btn));
	}

	[Fact]
	public void LockImagesFollowSavedCompletion()
	{
		// LockImage slot i hides when LevelComplete for level i + 1 is 1. Completing levels 1 and
		// 5 hides slots 0 and 4, leaving 17 shown.
		MenuManager menu = Game.Menu(("LevelComplete1", 1), ("LevelComplete5", 1));
		Assert.False(menu.LockImage[0].activeSelf);
		Assert.True(menu.LockImage[1].activeSelf);
		Assert.False(menu.LockImage[4].activeSelf);
		Assert.Equal(17, menu.LockImage.Count(l => l.activeSelf));
	}

	[Fact]
	public void LevelNeedsNVideosThenPreviousLevelIsCompleteAndLockHides()
	{
		MenuManager menu = Game.Menu();
		// Level 3 needs 3 videos. After two it is still locked, and the third saves LevelComplete2
		// and hides both LockImage slot 1 and the watch button.
		Game.Do("MenuManager.playClick", "MenuManager.LevelSelect 3", "MenuManager.UnlockLevelPanelShow");
		Assert.Equal("0 / 3", menu.TotalWatchVideoTxt.text);
		Game.Do("MenuManager.LvlUnlock_watchVideo_Click", "MenuManager.LvlUnlock_watchVideo_Click");
		Assert.Equal("2 / 3", menu.TotalWatchVideoTxt.text);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelComplete2"));
		Assert.True(menu.LockImage[1].activeSelf);
		Game.Do("MenuManager.LvlUnlock_watchVideo_Click");
		Assert.Equal("3 / 3", menu.TotalWatchVideoTxt.text);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete2"));
		Assert.False(menu.LockImage[1].activeSelf);
		Assert.False(Game.Shown(menu.watchVideoLvl_Btn));
	}

	[Fact]
	public void OutOfStaminaShowsPanelAndTwoVideosRefill()
	{
		MenuManager menu = Game.Menu(("FirstInstalled", 1), ("Stamina", 0));
		// The first video saves TotalStaminaWideos 1 and leaves stamina at 0. The second refills
		// it to 5, fills the bar and closes the panel.
		Game.Do("MenuManager.staminaCheck");
		Assert.True(Game.Shown(menu.staminaPanel));
		Assert.Equal("0 / 2", menu.StaminaRemainingText.text);
		Game.Do("MenuManager.watchStaminaGainVideo");
		Assert.Equal(0, PlayerPrefs.GetInt("Stamina"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalStaminaWideos"));
		Game.Do("MenuManager.staminaCheck", "MenuManager.watchStaminaGainVideo");
		Assert.Equal(5, PlayerPrefs.GetInt("Stamina"));
		Assert.Equal(1f, menu.StaminaMain.GetComponent<Image>().fillAmount);
		Assert.False(Game.Shown(menu.staminaPanel));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void StaminaBarShowsFifthsAndAnimatesOnlyAtZero(int stamina)
	{
		// Both bars fill to stamina / 5, so 2 gives 0.4. Both animators run only at zero.
		MenuManager menu = Game.Menu(("FirstInstalled", 1), ("Stamina", stamina));
		Assert.Equal(stamina / 5f, menu.StaminaMain.GetComponent<Image>().fillAmount, 3);
		Assert.Equal(stamina / 5f, menu.StaminaMainLvl.GetComponent<Image>().fillAmount, 3);
		Assert.Equal(stamina == 0, menu.Btn_Stamina.GetComponent<Animator>().enabled);
		Assert.Equal(stamina == 0, menu.Btn_StaminaLvl.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void SettingsSaveAndRestoreSoundAndQuality()
	{
		// SoundOn starts as "True". Pressing soundON saves SoundS 1 and SoundOn "False" and pauses
		// the listener, and highquality sets quality level 5. After reloading Main, the buttons
		// and the high marker reflect those saved choices. soundOff and mediumquality then reverse
		// them, saving Quality 0.
		MenuManager menu = Game.Menu();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Game.Do("MenuManager.settingsON");
		Assert.True(Game.Shown(menu.settingspanel));
		Game.Do("MenuManager.soundON", "MenuManager.highquality", "MenuManager.settingsOFF");
		Assert.False(Game.Shown(menu.settingspanel));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundS"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(AudioListener.pause);
		Assert.Equal(5, QualitySettings.GetQualityLevel());

		Game.Load("Main");
		menu = Game.Script<MenuManager>();
		Assert.True(menu.soundOffbtn.activeSelf);
		Assert.False(menu.soundONbtn.activeSelf);
		Assert.True(AudioListener.pause);
		Assert.True(menu.highSelect.activeSelf);
		Game.Do("MenuManager.soundOff", "MenuManager.mediumquality");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(menu.mediumSelect.activeSelf);
	}

	[Fact]
	public void QuitDialogNoClosesYesQuits()
	{
		MenuManager menu = Game.Menu();
		Game.Do("MenuManager.quitpanelShow");
		Assert.True(Game.Shown(menu.quitpanel));
		Game.Do("MenuManager.noquit");
		Assert.False(Game.Shown(menu.quitpanel));
		// noquit requests nothing; yesquit records Quit on the device.
		Assert.False(Engine.QuitRequested);
		Game.Do("MenuManager.quitpanelShow", "MenuManager.yesquit");
		Assert.Equal("Quit", Engine.DeviceLine);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void CoinPanelOpensAndCloses()
	{
		MenuManager menu = Game.Menu();
		Game.Do("MenuManager.coinPanelShow");
		Assert.True(Game.Shown(menu.coinBuyPanel));
		Game.Do("MenuManager.closeCoinPanel");
		Assert.False(Game.Shown(menu.coinBuyPanel));
	}

	[Theory]
	[InlineData(500, 0, 1500)]
	[InlineData(1500, 0, 2500)]
	[InlineData(4000, 0, 5000)]
	[InlineData(7800, 0, 8800)]
	[InlineData(13000, 0, 14000)]
	[InlineData(0, 1, 1200)]
	[InlineData(500, 1, 1700)]
	[InlineData(999, 0, 1000)]
	public void RewardIsAddedToSavedGoldOnceAndShownOnBothLabels(int purchase, int adReward, int gold)
	{
		// ScoreManager.scoreUpdate and watchAdy are static and are read while the menu runs. Gold
		// becomes 1000 + purchase, plus 200 when watchAdy is 1, so 500 with an ad gives 1700,
		// while a purchase of 999 leaves gold at 1000. The labels are checked only when gold
		// changed.
		MenuManager menu = Game.Menu(("UserGold", 1000));
		ScoreManager.scoreUpdate = purchase;
		ScoreManager.watchAdy = adReward;
		Game.Do("wait 0.5");
		Assert.Equal(gold, PlayerPrefs.GetInt("UserGold"));
		if (gold != 1000)
		{
			Assert.Equal("" + gold, menu.goldS.text);
			Assert.Equal("" + gold, menu.goldS1.text);
		}
		// This is reset so the static purchase value doesn't leak into later tests.
		ScoreManager.scoreUpdate = 0;
	}

	[Fact]
	public void PurchasesHideRemoveAdsAndUnlockEveryLevel()
	{
		MenuManager menu = Game.Menu();
		Assert.True(menu.removeAd_Btn.activeSelf);
		// Flags set while the menu runs apply within 0.1 s. The remove-ads button hides, every
		// lock image clears, every level button becomes interactable and LevelComplete19 is saved.
		PlayerPrefs.SetInt("NoAdsPurchase", 1);
		PlayerPrefs.SetInt("AllLevelsUnlockedStatus", 1);
		Game.Do("wait 0.1");
		LevelLockManag locks = Game.Script<LevelLockManag>();
		Assert.False(menu.removeAd_Btn.activeSelf);
		Assert.All(menu.LockImage, l => Assert.False(l.activeSelf));
		Assert.All(locks.Levels, b => Assert.True(b.interactable));
		Assert.False(locks.InappUnlockAl_Btn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete19"));
	}

	[Theory]
	[InlineData("ShareAndRate")]
	[InlineData("ShareApp_SS")]
	public void ShareStartsAnAndroidTextShareThroughAChooser(string script)
	{
		Game.Menu();
		Game.Do(script + ".OnAndroidTextSharingClick");
		string line = Engine.DeviceLine;
		Assert.StartsWith("startActivity Intent(action=android.intent.action.CHOOSER", line);
		Assert.Contains("android.intent.extra.TITLE=Share Via", line);
		Assert.Contains("Intent(action=android.intent.action.SEND, type=text/plain, android.intent.extra.SUBJECT=", line);
		Assert.Contains("android.intent.extra.TEXT=https://play.google.com/store/apps/details?id=com.example.", line);
	}

	[Theory]
	[InlineData("ShareAndRate.RateUs", "https://play.google.com/store/apps/details?id=com.example.jungle")]
	[InlineData("ShareAndRate.moregames", "https://play.google.com/store/apps/developer?id=Example+Games")]
	[InlineData("ShareAndRate.facebooklink", "https://www.facebook.com/ExampleGames/")]
	[InlineData("ShareAndRate.Instagramlink", "https://www.instagram.com/examplegames/")]
	[InlineData("ShareAndRate.twitterlink", "https://twitter.com/ExampleGames")]
	[InlineData("ShareApp_SS.moregames", "https://play.google.com/store/apps/developer?id=Example+Studio")]
	[InlineData("ShareApp_SS.facebooklink", "https://www.facebook.com/ExampleStudio/")]
	[InlineData("ShareApp_SS.Instagramlink", "https://www.instagram.com/examplestudio/")]
	[InlineData("ShareApp_SS.twitterlink", "https://twitter.com/ExampleStudio")]
	public void LinksOpenTheirUrls(string button, string url)
	{
		Game.Menu();
		Game.Do(button);
		Assert.Equal("OpenURL " + url, Engine.DeviceLine);
	}
}
