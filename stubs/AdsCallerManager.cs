// Stand-in for the ad service (not the real one): a banner that shows and hides as a printed line,
// and rewarded videos that "play" at once and hand their reward back. It records no purchase.
using UnityEngine;

public class AdsCallerManager : MonoBehaviour
{
	bool bannerShown;

	public void RequestBanner()
	{
		if (!bannerShown)
			System.Console.WriteLine("[ads] banner shown");
		bannerShown = true;
	}

	public void HideBanner()
	{
		if (bannerShown)
			System.Console.WriteLine("[ads] banner hidden");
		bannerShown = false;
	}

	void Update()
	{
		if (Requested("RewardAdCall_watchStaminaGainVideo"))
			MenuManager.StaminaStatusUpdate = 1;
		if (Requested("RewardAdCallDB_LvlUnlockWatchVideo"))
			MenuManager.LevelsUnlockVideoStatus = 1;
		if (Requested("RewardAdCall_GunwatchStaminaGainVideo"))
			GunSelection.StaminaStatusUpdate = 1;
		if (Requested("RewardAdCallDB_GunsUnlockWatchVideo"))
			GunSelection.GunUnlockWatchVideoStatus = 1;
		Requested("LoadAdCallDB");
		Requested("LvlCompleteAdCallDB");
	}

	bool Requested(string key)
	{
		if (PlayerPrefs.GetInt(key) != 1)
			return false;
		PlayerPrefs.SetInt(key, 0);
		System.Console.WriteLine("[ads] " + key + " played");
		return true;
	}
}
