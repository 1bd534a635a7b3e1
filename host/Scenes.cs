// The host example's scene builders: what the scene files would hold, built in code. UI goes under
// one root object named "Canvas"; panels that the scripts open start hidden.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// This field is shared by every builder in the partial class and by Gameplay. Each builder
	/// reassigns it first, since a scene load discards the previous objects.
	/// </summary>
	static GameObject canvas;

	public static void Register()
	{
		// Scenes must be registered before Engine.LoadScene, which builds nothing for a name it
		// doesn't know. Names match exactly, so gameplay is lowercase here. Registering a name
		// again replaces its builder.
		Engine.RegisterScene("Main", MainMenu);
		Engine.RegisterScene("GunSelect", GunSelect);
		Engine.RegisterScene("gameplay", Gameplay);
	}

	/// <summary>
	/// A null parent leaves the object at the root. The active flag is set after parenting, so an
	/// active child of a hidden panel stays hidden in the hierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.SetParent(parent?.transform);
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Returns the GameObject rather than the component, so callers use GetComponent to reach it.
	/// </summary>
	static GameObject Make<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		GameObject made = Make(name, parent, active);
		made.AddComponent<T>();
		return made;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make<Text>(name, parent).GetComponent<Text>();
	}

	/// <summary>
	/// A root object named after the type, such as GameManager for Script&lt;GameManager&gt;(). It
	/// is always active.
	/// </summary>
	static T Script<T>() where T : Component, new()
	{
		return Make<T>(typeof(T).Name, null).GetComponent<T>();
	}

	static GameObject[] Row(string prefix, int from, int to, GameObject parent, bool active = false)
	{
		// The range is inclusive, so from 2 to 4 makes prefix2, prefix3 and prefix4. When to is
		// from minus 1 the result is empty. A smaller to makes Enumerable.Range throw.
		return Enumerable.Range(from, to - from + 1).Select(i => Make(prefix + i, parent, active)).ToArray();
	}

	static void MainMenu()
	{
		canvas = Make("Canvas", null);
		Script<AdsCallerManager>();
		MenuManager menu = Script<MenuManager>();
		// The loading panel is the only menu panel built visible.
		menu.LoadingPanel = Make("LoadingPanel", canvas);
		menu.PlayPanel = Make("PlayPanel", canvas, false);
		menu.CurrencyS = Label("Score", menu.PlayPanel);
		menu.goldS = Label("Gold", menu.PlayPanel);
		menu.StaminaMain = Make<Image>("StaminaBar", menu.PlayPanel);
		menu.Btn_Stamina = Make<Animator>("StaminaButton", menu.PlayPanel);
		menu.removeAd_Btn = Make("RemoveAdsButton", menu.PlayPanel);
		menu.LevelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
		menu.CurrencyS1 = Label("Score", menu.LevelSelectionPanel);
		menu.goldS1 = Label("Gold", menu.LevelSelectionPanel);
		menu.StaminaMainLvl = Make<Image>("StaminaBar", menu.LevelSelectionPanel);
		menu.Btn_StaminaLvl = Make<Animator>("StaminaButton", menu.LevelSelectionPanel);
		// This local hides the static levels field that Gameplay uses.
		GameObject[] levels = Enumerable.Range(1, 20).Select(i => Make<Button>("Level" + i, menu.LevelSelectionPanel)).ToArray();
		menu.highlitingimage = levels.Select(level => Make("Selected", level, false)).ToArray();
		// Only levels 2 to 20 get a Lock, 19 in all, so LockImage[0] belongs to Level2. Show
		// prints these childless marks on the button's line.
		menu.LockImage = levels.Skip(1).Select(level => Make("Lock", level)).ToArray();
		menu.watchVideoLvl_Btn = Make("WatchVideoButton", menu.LevelSelectionPanel, false);
		menu.UnlockLevelVideoPanel = Make("UnlockLevelVideoPanel", canvas, false);
		menu.totalLvlText = Label("Level", menu.UnlockLevelVideoPanel);
		menu.TotalWatchVideoTxt = Label("Videos", menu.UnlockLevelVideoPanel);
		menu.settingspanel = Make("SettingsPanel", canvas, false);
		menu.soundOffbtn = Make("SoundOffButton", menu.settingspanel);
		menu.soundONbtn = Make("SoundOnButton", menu.settingspanel);
		menu.highSelect = Make("HighQualitySelected", menu.settingspanel);
		menu.mediumSelect = Make("MediumQualitySelected", menu.settingspanel);
		menu.quitpanel = Make("QuitPanel", canvas, false);
		menu.staminaPanel = Make("StaminaPanel", canvas, false);
		menu.StaminaRemainingText = Label("Videos", menu.staminaPanel);
		menu.coinBuyPanel = Make("CoinBuyPanel", canvas, false);
		menu.playsound = Make("ClickSound", null, false);

		LevelLockManag locks = Script<LevelLockManag>();
		locks.LockImage = menu.LockImage;
		// This array is index-aligned with LockImage, so entry k is level k plus 2.
		locks.Levels = levels.Skip(1).Select(level => level.GetComponent<Button>()).ToArray();
		locks.InappUnlockAl_Btn = Make("UnlockAllLevelsButton", menu.LevelSelectionPanel);

		ScoreManager score = Script<ScoreManager>();
		// These are the same Text objects the menu holds, so both scripts write to one label.
		score.mainText = menu.goldS;
		score.lvlText = menu.goldS1;
		Script<ShareAndRate>();
		Script<ShareApp_SS>();
	}

	static void GunSelect()
	{
		canvas = Make("Canvas", null);
		Script<AdsCallerManager>();
		GunSelection guns = Script<GunSelection>();
		guns.GunSelectionP = Make("GunSelectionPanel", canvas);
		guns.Scoretxt = Label("Score", guns.GunSelectionP);
		guns.Goldtxt = Label("Gold", guns.GunSelectionP);
		guns.StaminaMain = Make<Image>("StaminaBar", guns.GunSelectionP);
		guns.Btn_Stamina = Make<Animator>("StaminaButton", guns.GunSelectionP);
		// The order of these names fixes every array index below.
		string[] names = { "Pistol", "Shotgun", "Mp5", "Ak47", "M4", "Sniper" };
		guns.Guns = names.Select(n => Make(n + "Preview", guns.GunSelectionP, false)).ToArray();
		guns.GunHighlight = names.Select(n => Make(n + "Selected", guns.GunSelectionP, false)).ToArray();
		guns.GunsFrequency = names.Select(n => Make(n + "Stats", guns.GunSelectionP, false)).ToArray();
		// Pistol is skipped in the buy and equipped arrays. Coinbuy[0] is ShotgunBuyWithScore,
		// while Guns[0] is PistolPreview.
		guns.Coinbuy = names.Skip(1).Select(n => Make(n + "BuyWithScore", guns.GunSelectionP)).ToArray();
		guns.Goldbuy = names.Skip(1).Select(n => Make(n + "BuyWithGold", guns.GunSelectionP)).ToArray();
		guns.equiped = names.Skip(1).Select(n => Make(n + "Equipped", guns.GunSelectionP, false)).ToArray();
		guns.lesstext = Make("NotEnoughScore", guns.GunSelectionP, false);
		guns.lessGold = Make("NotEnoughGold", guns.GunSelectionP, false);
		guns.buySuccessfuly = Make("BoughtSuccessfully", guns.GunSelectionP, false);
		guns.InappGunUL_btn = Make("UnlockAllGunsButton", guns.GunSelectionP);
		guns.WatchGunsPanelUnlock = Make("UnlockGunVideoPanel", canvas, false);
		guns.totalGunText = Label("Videos needed", guns.WatchGunsPanelUnlock);
		guns.TotalWatchVideoTxt = Label("Videos", guns.WatchGunsPanelUnlock);
		guns.staminaPanel = Make("StaminaPanel", canvas, false);
		guns.StaminaRemainingText = Label("Videos", guns.staminaPanel);
		guns.coinBuyPanel = Make("CoinBuyPanel", canvas, false);
		// The loading panel starts hidden here, unlike in the main menu.
		guns.LoadingPanel = Make("LoadingPanel", canvas, false);
		guns.LoadingS = Make<Image>("LoadingBar", guns.LoadingPanel);
		// The loading script sits on the same object as the bar's Image.
		guns.LoadingS.AddComponent<ImageLoadingS>();
	}
}
