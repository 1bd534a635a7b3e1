/*
 * Drives a weapon selection screen whose unlocks, currencies, stamina and video-reward progress
 * all live in PlayerPrefs. Awake hides every gun model, selects the first gun and sets each buy or
 * equipped badge from the Gun2Locked to Gun6Locked keys. The shared counter index picks the shown
 * entry in Guns, GunHighlight and GunsFrequency, and is saved as GunNo, one higher. Update polls
 * static flags and PlayerPrefs every frame, so a flag or key set after a button press changes the
 * screen on a later frame. Starting play needs Stamina above zero and loads gameplay after a
 * four-second loading panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class GunSelection : MonoBehaviour
{
	public GameObject LoadingPanel,GunSelectionP,LoadingS,StaminaMain,Btn_Stamina;

	public GameObject staminaPanel,coinBuyPanel;

	/// <summary>
	/// Guns, GunHighlight and GunsFrequency are indexed by counter 0 to 5, so each needs at least
	/// six entries. Coinbuy, Goldbuy and equiped are indexed 0 to 4, where index i belongs to gun
	/// counter i+1 and to key Gun(i+2)Locked.
	/// </summary>
	public GameObject[] Guns;
	public GameObject[] GunHighlight,GunsFrequency;
	/// <summary>
	/// getscore and getgold are scratch copies of UserScore and UserGold, reloaded at the start of
	/// each buy method.
	/// </summary>
	int getscore=0;
	int getgold=0;
	bool bannershow=false;
	public GameObject[] Coinbuy,Goldbuy,equiped;
	public GameObject lesstext,lessGold,buySuccessfuly;
	public static int backStatus=0;//used for tagetas or backGround Ads
	
	public Text Scoretxt,Goldtxt,StaminaRemainingText,totalGunText,TotalWatchVideoTxt;
	public static int StaminaStatusUpdate;
	/// <summary>
	/// Set once mainsceneplay has waited three seconds. From then on Update hides the banner every
	/// frame and SelectGunPress no longer requests one.
	/// </summary>
	bool flagy;
	public GameObject WatchGunsPanelUnlock;
	/// <summary>
	/// Index of the displayed gun, shared by the selection, arrow, video-unlock, stamina and panel
	/// methods.
	/// </summary>
	int counter;

	void Awake()
	{
		flagy=false;
		gunnewCounterUnlock=0;
		GunOffStamina = 0;
			// Looked up first because Update, SelectGunPress and mainsceneplay all call banner
			// methods on it.
			AdCallerScriptComboObj = (AdsCallerManager)FindObjectOfType(typeof(AdsCallerManager));

		// WaitForSeconds in mainsceneplay uses scaled time, so a timeScale of zero would stop the
		// delayed scene load.
		Time.timeScale=1.0f;
		StaminaStatusUpdate=0;
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		bannershow=false;
		
		Scoretxt.text=""+PlayerPrefs.GetInt("UserScore");
		Goldtxt.text=""+PlayerPrefs.GetInt("UserGold");
		
		
		// Selects gun 0 by default, which also writes GunNo as 1 before the player touches
		// anything.
		pistol();
		backStatus = 0;//update status used for back ground screen ads unit
		StaminaUpdateTextFunc();

		//Bottom GunSelectionBuy and Equiped 
		if(PlayerPrefs.GetInt("Gun2Locked")==1)
		{
			// Reached when the key is 1, meaning owned: show the equipped badge and hide both buy
			// buttons. The else branch covers any other value, including the default 0 of a
			// missing key. The same pattern repeats for indexes 1 to 4.
			equiped[0].SetActive(true);
			Goldbuy[0].SetActive(false);
			Coinbuy[0].SetActive(false);
		}
		else
		{
			equiped[0].SetActive(false);
			Goldbuy[0].SetActive(true);
			Coinbuy[0].SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Gun3Locked")==1)
		{
			equiped[1].SetActive(true);
			Goldbuy[1].SetActive(false);
			Coinbuy[1].SetActive(false);
		}
		else
		{
			equiped[1].SetActive(false);
			Goldbuy[1].SetActive(true);
			Coinbuy[1].SetActive(true);
		}		
		
		
		if(PlayerPrefs.GetInt("Gun4Locked")==1)
		{
			equiped[2].SetActive(true);
			Goldbuy[2].SetActive(false);
			Coinbuy[2].SetActive(false);
		}
		else
		{
			equiped[2].SetActive(false);
			Goldbuy[2].SetActive(true);
			Coinbuy[2].SetActive(true);
		}
		
		
		if(PlayerPrefs.GetInt("Gun5Locked")==1)
		{
			equiped[3].SetActive(true);
			Goldbuy[3].SetActive(false);
			Coinbuy[3].SetActive(false);
		}
		else
		{
			equiped[3].SetActive(false);
			Goldbuy[3].SetActive(true);
			Coinbuy[3].SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Gun6Locked")==1)
		{
			equiped[4].SetActive(true);
			Goldbuy[4].SetActive(false);
			Coinbuy[4].SetActive(false);
		}
		else
		{
			equiped[4].SetActive(false);
			Goldbuy[4].SetActive(true);
			Coinbuy[4].SetActive(true);
		}
	}
	
	void Enable()
	{
		print("sdsd");
	}

	void Update()
	{
		
		// flagy stays true until the scene changes, so the banner is hidden again on every frame
		// after the loading delay.
		if(flagy==true)
		{
			AdCallerScriptComboObj.HideBanner();
		}
		
		// GunInappflag makes this block run once per scene load: it writes all five lock keys to
		// 1, shows every equipped badge and hides the unlock-all button.
		if(PlayerPrefs.GetInt("AllGunsUnlockedStatus") == 1 && GunInappflag == false)
		{
			PlayerPrefs.SetInt("Gun2Locked",1);
			Coinbuy[0].SetActive(false);Goldbuy[0].SetActive(false);equiped[0].SetActive(true);
			
			PlayerPrefs.SetInt("Gun3Locked",1);
			Coinbuy[1].SetActive(false);Goldbuy[1].SetActive(false);equiped[1].SetActive(true);
			
			PlayerPrefs.SetInt("Gun4Locked",1);
			Coinbuy[2].SetActive(false);Goldbuy[2].SetActive(false);equiped[2].SetActive(true);
			
			PlayerPrefs.SetInt("Gun5Locked",1);
			Coinbuy[3].SetActive(false);Goldbuy[3].SetActive(false);equiped[3].SetActive(true);
			
			PlayerPrefs.SetInt("Gun6Locked",1);
			Coinbuy[4].SetActive(false);Goldbuy[4].SetActive(false);equiped[4].SetActive(true);
			
			
			InappGunUL_btn.SetActive(false);
			GunInappflag =true;
		}
		
		// Each time the flag reads 1, the stamina video count rises by one, and the second video
		// refills Stamina to 5. For example, the count goes from 0 to 1 with no refill, then from
		// 1 to 2, which triggers the refill and resets it to 0. Clearing the flag at the end makes
		// each signal count once.
		if(StaminaStatusUpdate==1)
		{
			int temp = PlayerPrefs.GetInt("TotalStaminaWideos");
			temp= temp + 1 ;
			PlayerPrefs.SetInt("TotalStaminaWideos",temp);


			if(temp >= 2)
			{
				PlayerPrefs.SetInt("Stamina",5);
				PlayerPrefs.SetInt("TotalStaminaWideos",0);
				
				StaminaMain.gameObject.GetComponent<Image>().fillAmount = 1.0f;
				
				StaminaUpdateTextFunc();	
			}
				
			// Reshows the gun that was hidden when the stamina panel opened, then closes that
			// panel.
			Guns[counter].SetActive(true);
			staminaPanel.SetActive(false);
			StaminaStatusUpdate=0;
		}
		
		// Each pass adds one to the per-gun count, whose key ends in the required total. For
		// counter 2 the key is TotalWatchVideosGun7, and the gun unlocks once that count reaches
		// 7; using >= keeps it unlocked if the count overshoots. Counter 0 matches none of the
		// branches, so nothing unlocks.
		if(GunUnlockWatchVideoStatus==1)
		{
			int temp = PlayerPrefs.GetInt("TotalWatchVideosGun"+gunnewCounterUnlock);
			temp= temp + 1 ;
			PlayerPrefs.SetInt("TotalWatchVideosGun"+gunnewCounterUnlock,temp);
			
			TotalWatchVideoTxt.text=""+PlayerPrefs.GetInt("TotalWatchVideosGun"+gunnewCounterUnlock)+" / "+gunnewCounterUnlock;
			
			if(PlayerPrefs.GetInt("TotalWatchVideosGun"+gunnewCounterUnlock) >= gunnewCounterUnlock)
			{
				if(counter == 1)//GunName
				{
					
					PlayerPrefs.SetInt("Gun2Locked",1);
					Coinbuy[0].SetActive(false);Goldbuy[0].SetActive(false);equiped[0].SetActive(true);
				}
				if(counter == 2)//GunName
				{
					
					PlayerPrefs.SetInt("Gun3Locked",1);
					Coinbuy[1].SetActive(false);Goldbuy[1].SetActive(false);equiped[1].SetActive(true);
				}
				if(counter == 3)//GunName
				{
					
					PlayerPrefs.SetInt("Gun4Locked",1);
					Coinbuy[2].SetActive(false);Goldbuy[2].SetActive(false);equiped[2].SetActive(true);
				}
				if(counter == 4)//GunName
				{
					
					PlayerPrefs.SetInt("Gun5Locked",1);
					Coinbuy[3].SetActive(false);Goldbuy[3].SetActive(false);equiped[3].SetActive(true);
				}
				if(counter == 5)//GunName
				{
					
					PlayerPrefs.SetInt("Gun6Locked",1);
					Coinbuy[4].SetActive(false);Goldbuy[4].SetActive(false);equiped[4].SetActive(true);
				}

			}
				
			Guns[counter].SetActive(true);
			WatchGunsPanelUnlock.SetActive(false);
			GunUnlockWatchVideoStatus=0;
		}
		
		// GunOffStamina 1 hides the current gun on the next frame and 2 shows it. Either way the
		// flag is reset to 0, so it acts once.
		if (GunOffStamina==1) {

			Guns[counter].SetActive(false);
			GunOffStamina=0;
		}

		if (GunOffStamina==2) {
			
			Guns[counter].SetActive(true);
			GunOffStamina=0;
		}
	}

	public void GunPanelBackbtn ()
	{
		// The static MenuManager flags and backStatus are set before LoadScene because static
		// fields keep their values across the scene change, while this object is destroyed by it.
		PlayerPrefs.SetInt ("LoadAdCallDB", 1);
		MenuManager.Gunback = true;
		MenuManager.gunselectPanelOpenS = false;
		backStatus = 1;
		SceneManager.LoadScene ("Main");
	}
	
	

	//LandScape View Menu
	public void nextGun()
	{
		// Only steps forward while counter is 0 to 4, so the highest index reached is 5. Unlike
		// the direct selection buttons, the arrows leave the highlight, the GunsFrequency marker
		// and GunNo unchanged.
		if(counter >=0 && counter < 5)
		{
			Guns[counter].SetActive(false);
			
			counter=counter+1;

			Guns[counter].SetActive(true);
		}

	}

	public void previousGun()
	{
		// The bounds keep counter within 0..5, as in nextGun.
		if(counter >0 && counter <= 5 )
		{
			Guns[counter].SetActive(false);
			counter=counter-1;

			Guns[counter].SetActive(true);
			print(counter);
		}
	}



	//Bottom Menu buttons like gunSelectBtn  CoinB  InappBtn 
	//Start Button Pressed
	public void SelectGunPress()
	{
		// All models are hidden first, so on the no-stamina path the gun stays hidden until
		// NoWatchVideoStamina or the stamina branch in Update reshows it.
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		
		int tempStamina = PlayerPrefs.GetInt ("Stamina");
		
		int TotalWatchVideoStamina = PlayerPrefs.GetInt("TotalStaminaWideos");
		// Shown out of 2 because two stamina videos trigger the refill in Update.
		StaminaRemainingText.text=""+TotalWatchVideoStamina+" / 2";
		
		if(tempStamina <= 0)//StaminaExpored
		{
			staminaPanel.SetActive(true);
		}
		else
		{

			bannershow=true;
			
			// Empties the loading bar before the panel appears, so each start fills from zero.
			LoadingS.gameObject.GetComponent<Image>().fillAmount=0;
			
			LoadingPanel.SetActive(true);
			if(bannershow && !flagy)
			{
				AdCallerScriptComboObj.RequestBanner();
			}
			
			
			PlayerPrefs.SetInt("LoadAdCallDB",1);
			// GunNo is written again from the current counter, which covers a gun reached with the
			// arrow buttons, since they never write it.
			PlayerPrefs.SetInt("GunNo",counter + 1);
			StartCoroutine(mainsceneplay());		
		}
	}
	
	IEnumerator mainsceneplay()
	{
		// The banner request stays up for three seconds, then flagy is set so Update keeps the
		// banner hidden. One more second passes before gameplay loads, four seconds in all.
		yield return new WaitForSeconds(3.0f);

			flagy=true;
			AdCallerScriptComboObj.HideBanner();
		
		
		yield return new WaitForSeconds(1.0f);
		
		SceneManager.LoadScene("gameplay");	
	}
	
	//Gun Selection Buttons
	public void pistol()
	{
		// Each selection button follows the same steps with a fixed index: hide all models, set
		// counter, show one model, and save GunNo as counter plus one (pistol writes 1, Sniper
		// writes 6). It then moves the single highlight and GunsFrequency marker to that index.
		// Unlike the others, pistol does not set LoadAdCallDB.
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=0;
		Guns[counter].SetActive(true);
		print("sdds");
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		print(counter);
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
	}
	
	public void shortgun()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=1;
		Guns[counter].SetActive(true);
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
	}

	public void Mp5()
	{

		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=2;
		Guns[counter].SetActive(true);
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
	}

	
	
	public void Ak47()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=3;
		Guns[counter].SetActive(true);
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
		
	}
	
	public void M4()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=4;
		Guns[counter].SetActive(true);
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
		
	}
	
	public void Sniper()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		counter=5;
		Guns[counter].SetActive(true);
		PlayerPrefs.SetInt("GunNo",counter +1);
		for(int j=0;j<GunHighlight.Length;j++)
		{
			GunHighlight[j].SetActive(false);
		}
		
		
		GunHighlight[counter].SetActive(true);
		
		
		
		for(int k=0;k<GunsFrequency.Length;k++)
		{
			GunsFrequency[k].SetActive(false);
		}
		
		GunsFrequency[counter].SetActive(true);
	}
	
	
	//Gun Purchase BottomButtons using gold
	public void buyGun2Coin()
	{
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		
		
		// Prices rise by 500 score and 5 gold per gun: gun 2 costs 500 and 5, gun 4 costs 1500 and
		// 15, and gun 6 costs 2500 and 25. Both balances must cover the price, or nothing is
		// spent. On success the new balances go to PlayerPrefs and the labels.
		getscore= PlayerPrefs.GetInt("UserScore");
		getgold= PlayerPrefs.GetInt("UserGold");
		if(getscore >= 500 && getgold >= 5)
		{
			getscore=getscore-500;
			PlayerPrefs.SetInt("UserScore",getscore);
			Scoretxt.text=""+getscore;
			
			getgold=getgold-5;
			PlayerPrefs.SetInt("UserGold",getgold);
			Goldtxt.text=""+getgold;
			PlayerPrefs.SetInt("Gun2Locked",1);
			Coinbuy[0].SetActive(false);Goldbuy[0].SetActive(false);equiped[0].SetActive(true);
			
			// successfulText hides this message 1.5 seconds later. Invoke calls it by name, so
			// renaming that method stops the message from hiding.
			buySuccessfuly.SetActive(true);
			Invoke("successfulText",1.5f);
		}
		else
		{
			
			// A shortfall in either score or gold shows the same lesstext message and hides
			// lessGold. CashTextOff clears the message after 1.5 seconds.
			lessGold.SetActive(false);
			lesstext.SetActive(true);
			
			Invoke("CashTextOff",1.5f);
		}
	}

	public void buyGun3Coin()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		getscore= PlayerPrefs.GetInt("UserScore");
		getgold= PlayerPrefs.GetInt("UserGold");
		if(getscore >= 1000 && getgold >= 10)
		{
			getscore=getscore-1000;
			PlayerPrefs.SetInt("UserScore",getscore);
			Scoretxt.text=""+getscore;
			
			getgold=getgold-10;
			PlayerPrefs.SetInt("UserGold",getgold);
			Goldtxt.text=""+getgold;
			
			
			PlayerPrefs.SetInt("Gun3Locked",1);
			Coinbuy[1].SetActive(false);
			Goldbuy[1].SetActive(false);equiped[1].SetActive(true);
			
			
			buySuccessfuly.SetActive(true);
			Invoke("successfulText",1.5f);
		}
		else
		{
			
			lessGold.SetActive(false);
			lesstext.SetActive(true);
			
			Invoke("CashTextOff",1.5f);
		}
	}



	public void buyGun4Coin()
	{
		PlayerPrefs.SetInt("LoadAdCallDB",1);
		getscore= PlayerPrefs.GetInt("UserScore");
		getgold= PlayerPrefs.GetInt("UserGold");
		if(getscore >= 1500 && getgold >= 15)
		{
			getscore=getscore-1500;
			PlayerPrefs.SetInt("UserScore",getscore);
			Scoretxt.text=""+getscore;
			
			getgold=getgold-15;
			PlayerPrefs.SetInt("UserGold",getgold);
			Goldtxt.text=""+getgold;
			
			
			PlayerPrefs.SetInt("Gun4Locked",1);
			Coinbuy[2].SetActive(false);Goldbuy[2].SetActive(false);equiped[2].SetActive(true);
			
			buySuccessfuly.SetActive(true);
			Invoke("successfulText",1.5f);
		}
		else
		{
			
			lessGold.SetActive(false);
			lesstext.SetActive(true);
			
			Invoke("CashTextOff",1.5f);
		}
	}

	public void buyGun5Coin()
	{
		
		PlayerPrefs.SetInt("LoadAdCallDB",1);

		
		getscore= PlayerPrefs.GetInt("UserScore");
		getgold= PlayerPrefs.GetInt("UserGold");
		if(getscore >= 2000 && getgold >= 20)
		{
			getscore=getscore-2000;
			PlayerPrefs.SetInt("UserScore",getscore);
			Scoretxt.text=""+getscore;
			getgold=getgold-20;
			PlayerPrefs.SetInt("UserGold",getgold);
			Goldtxt.text=""+getgold;
			
			
			PlayerPrefs.SetInt("Gun5Locked",1);
			Coinbuy[3].SetActive(false);Goldbuy[3].SetActive(false);equiped[3].SetActive(true);
			
			buySuccessfuly.SetActive(true);
			Invoke("successfulText",1.5f);
		}
		else
		{
			lessGold.SetActive(false);
			lesstext.SetActive(true);
			Invoke("CashTextOff",1.5f);
		}
	}

	public void buyGun6Coin()
	{
		PlayerPrefs.SetInt("LoadAdCallDB",1);

		
		getscore= PlayerPrefs.GetInt("UserScore");
		getgold= PlayerPrefs.GetInt("UserGold");
		if(getscore >= 2500 && getgold >= 25)
		{
			getscore=getscore-2500;
			PlayerPrefs.SetInt("UserScore",getscore);
			Scoretxt.text=""+getscore;
			getgold=getgold-25;
			PlayerPrefs.SetInt("UserGold",getgold);
			Goldtxt.text=""+getgold;
			
			
			PlayerPrefs.SetInt("Gun6Locked",1);
			Coinbuy[4].SetActive(false);Goldbuy[4].SetActive(false);equiped[4].SetActive(true);
			
			buySuccessfuly.SetActive(true);
			Invoke("successfulText",1.5f);
		}
		else
		{
			lessGold.SetActive(false);
			lesstext.SetActive(true);
			Invoke("CashTextOff",1.5f);
		}
	}
	
	void GoldTextOff()
	{
		lessGold.SetActive(false);
	}
	
	void CashTextOff()
	{
		lesstext.SetActive(false);
	}
	void successfulText()
	{
		buySuccessfuly.SetActive(false);
	}
	
	//CoinBuyPanelfunc
	public void coinPanelShow()
	{
		// Hides the gun models while the coin panel is open. closeCoinPanel reshows only
		// Guns[counter].
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		
		coinBuyPanel.SetActive(true);
	}
	
	public void closeCoinPanel()
	{
		Guns[counter].SetActive(true);
		
		coinBuyPanel.SetActive(false);
	}

	
	//Stamina Check Function
	public void staminaCheck()
	{
		// When Stamina is zero or below, this opens the refill panel and sets GunOffStamina so
		// Update hides the current gun on the next frame. With stamina left, nothing happens.
		int tempStamina = PlayerPrefs.GetInt("Stamina");

		if(tempStamina <= 0)//StaminaExpored
		{
			int TotalWatchVideoStamina = PlayerPrefs.GetInt("TotalStaminaWideos");
			StaminaRemainingText.text=""+TotalWatchVideoStamina+" / 2";
			staminaPanel.SetActive(true);
			
			GunOffStamina = 1; 
			
		}

	}
	
	public void watchStaminaGainVideo()
	{
		// Only records a request in PlayerPrefs. The video is counted when StaminaStatusUpdate
		// reads 1 in Update.
		PlayerPrefs.SetInt("RewardAdCall_GunwatchStaminaGainVideo",1);
		
	}
	
	public void NoWatchVideoStamina()
	{
		Guns[counter].SetActive(true);
		staminaPanel.SetActive(false);
	}

	void StaminaUpdateTextFunc()
	{
		// Maps Stamina 0 to 5 onto fill in steps of 0.2, so 3 gives 0.6. The button Animator is
		// enabled only at 0. Values outside 0 to 5 match no branch and leave the bar and Animator
		// as they were.
		if(PlayerPrefs.GetInt("Stamina") == 5)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 1.0f;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =false;
		}
		else if(PlayerPrefs.GetInt("Stamina") == 4)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.8f;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =false;
		}
		else if(PlayerPrefs.GetInt("Stamina") == 3)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.6f;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =false;
		}
		else if(PlayerPrefs.GetInt("Stamina") == 2)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.4f;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =false;
		}
		else if(PlayerPrefs.GetInt("Stamina") == 1)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.2f;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =false;
		}
		else if(PlayerPrefs.GetInt("Stamina") == 0)
		{
			
			StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0;
			Btn_Stamina.gameObject.GetComponent<Animator>().enabled =true;
		}
	}
	
	/// <summary>
	/// Number of videos needed to unlock the gun picked in GunUnlock_VideoPanelShow. It is also the
	/// suffix of that gun's TotalWatchVideosGun key.
	/// </summary>
	public int gunnewCounterUnlock=0;
	public static int GunUnlockWatchVideoStatus;
	
	public void GunUnlock_VideoPanelShow()
	{
		for(int i=0;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		
		// Required videos grow by 2 per gun, starting from 5: counter 1 needs 5 and counter 5
		// needs 13. For counter 0 no branch matches, and the previous value is kept, which is 0
		// after Awake.
		if(counter==1)
				gunnewCounterUnlock=5;

		if(counter==2)
			gunnewCounterUnlock=7;

		if(counter==3)
			gunnewCounterUnlock=9;

		if(counter==4)
			gunnewCounterUnlock=11;

		if(counter==5)
			gunnewCounterUnlock=13;
		
		totalGunText.text=""+gunnewCounterUnlock;
		
		// Shows saved progress as count / required, so counter 3 after three videos reads 3 / 9.
		TotalWatchVideoTxt.text=""+PlayerPrefs.GetInt("TotalWatchVideosGun"+gunnewCounterUnlock)+" / "+gunnewCounterUnlock;
		WatchGunsPanelUnlock.SetActive(true);
	}
	
	public void CloseGunLk_VdioPnl()
	{
		WatchGunsPanelUnlock.SetActive(false);
		Guns[counter].SetActive(true);
	}
	
	public void GunUnlock_watchVideo_Click()
	{
		  // Only records the request. The video is counted when GunUnlockWatchVideoStatus reads 1
		  // in Update, which then also closes this panel.
		  PlayerPrefs.SetInt("RewardAdCallDB_GunsUnlockWatchVideo",1);
	}
	
	
	/// <summary>
	/// InappGunUL_btn is hidden once the all-guns key is seen. GunOffStamina is a static one-shot
	/// command read by Update. AdCallerScriptComboObj is filled in Awake.
	/// </summary>
	public GameObject InappGunUL_btn;
	bool GunInappflag;
	public static int GunOffStamina;
	private AdsCallerManager AdCallerScriptComboObj;
}
