/*
 * Drives the main menu scene. Start restores coin, score, sound and quality state from
 * PlayerPrefs, then either opens level selection directly when returning from another scene or
 * shows a timed loading screen with a banner ad before the play panel. Button handlers swap panels
 * and write PlayerPrefs flags. Update polls two static fields, StaminaStatusUpdate and
 * LevelsUnlockVideoStatus, and applies a stamina refill or a level-unlock step whenever one of
 * them is 1. Stamina is stored as 0 to 5 in PlayerPrefs and drawn on two fill images by
 * StaminaUpdateTextFunc, and LevelSelect picks a level before the GunSelect scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class MenuManager :MonoBehaviour {
	public GameObject PlayPanel;
	public GameObject playsound;
	public GameObject LevelSelectionPanel;
	public GameObject LoadingPanel;
	public GameObject settingspanel;
	public GameObject soundOffbtn;
	public GameObject soundONbtn;
	public GameObject quitpanel;
	public GameObject highSelect;
	public GameObject mediumSelect;
    public GameObject watchVideoLvl_Btn;
    public GameObject UnlockLevelVideoPanel;
	/// <summary>
	/// Set when Start arrives through GunSelection's back path or GameManager's next path; while it
	/// is false, Start runs the loading-screen path instead.
	/// </summary>
	bool flag;
    public GameObject[] highlitingimage;
    public GameObject[] LockImage;


    public Text goldS;
    public Text CurrencyS;
    public Text goldS1;
    public Text CurrencyS1;
    public Text StaminaRemainingText;
    public Text totalLvlText;

    public static bool Gunback = false;
    public Text TotalWatchVideoTxt;

    AdsCallerManager AdCallerScriptComboObj;

    void Awake()
    {
        // Looked up in Awake so that Start can already request the banner; FindObjectOfType gives
        // null if the scene has no AdsCallerManager.
        AdCallerScriptComboObj = (AdsCallerManager)FindObjectOfType(typeof(AdsCallerManager));
    }
	void Start () {
        CurrencyS.text = "" + PlayerPrefs.GetInt("UserScore");
        goldS.text = "" + PlayerPrefs.GetInt("UserGold");
        CurrencyS1.text = "" + PlayerPrefs.GetInt("UserScore");
        goldS1.text = "" + PlayerPrefs.GetInt("UserGold");
 
        // timeScale is global and persists across scene loads. Resetting it to 1 keeps the menu's
        // WaitForSeconds coroutines, which run on scaled time, from stalling on a scale of 0
        // carried over from another scene.
        Time.timeScale = 1;
        removeAdStatus = false;
        

        StaminaStatusUpdate = 0;
        gunselectPanelOpenS = false;

       

            // A stored SoundS of 1 means muted: the off button shows, the AudioListener is paused
            // and SoundOn is written as "False", the string NewCrocodileAI checks before playing
            // its attack sound. Any other value, including the 0 of a fresh install, means sound
            // on.
            if (PlayerPrefs.GetInt("SoundS") == 1)
            {
                soundOffbtn.SetActive(true);
                soundONbtn.SetActive(false);
                AudioListener.pause = true;
                PlayerPrefs.SetString("SoundOn", "False");
            }
            else
            {
                soundOffbtn.SetActive(false);
                soundONbtn.SetActive(true);
                AudioListener.pause = false;
                PlayerPrefs.SetString("SoundOn", "True");
            }
        

        // Only a stored Quality of exactly 5 shows the high marker; this step restores the marker
        // only and does not call QualitySettings.
        if (PlayerPrefs.GetInt("Quality") == 5)
        {
            highSelect.SetActive(true);
            mediumSelect.SetActive(false);
        }
        else
        {
            highSelect.SetActive(false);
            mediumSelect.SetActive(true);
        }
        // Either return path hides the loading panel and opens level selection. Any exception
        // thrown by these checks is swallowed, and flag keeps whatever value it had reached.
        try
        {
       if(GunSelection.backStatus == 1)
			{
			LoadingPanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);
			GunSelection.backStatus = 0;

             StaminaUpdateTextFunc();
			flag = true;
			}
       if (GameManager._instance.nextStatus)
       {
			
			LoadingPanel.SetActive(false);
			LevelSelectionPanel.SetActive(true);
			GameManager._instance.nextStatus = false;

                StaminaUpdateTextFunc();
			flag = true;
			}
        }
        catch (Exception)
        {
        }
			
		// Fresh entry into the menu: the loading panel covers the play and level panels until
		// LoadingBarTrue finishes about 4 seconds later. The banner is requested only while
		// Gunback is false and the coroutine has not yet set flagy.
		if (!flag )
		{
			LoadingPanel.SetActive(true);
            
                if (!Gunback  && !flagy)
                {
                    AdCallerScriptComboObj.RequestBanner();
                }
			PlayPanel.SetActive (false);
			LevelSelectionPanel.SetActive (false);
			StartCoroutine(LoadingBarTrue());
			}
	}
    bool flagy;
    bool removeAdStatus;
     public GameObject removeAd_Btn;
    // Update is called once per frame
    
	void Update ()
    {
        // Once LoadingBarTrue has set flagy, the banner is hidden on every following frame as
        // well, not only once inside the coroutine.
        if (flagy)
        {
            AdCallerScriptComboObj.HideBanner();
        }
        // removeAdStatus makes the remove-ads button hide once, when the NoAdsPurchase flag is
        // first seen, instead of on every frame.
        if (PlayerPrefs.GetInt("NoAdsPurchase") == 1 && removeAdStatus==false)
        {
            removeAd_Btn.SetActive(false);
            removeAdStatus = true;
        }
        // Each time the static flag is 1, one stamina video is counted, and two are needed for a
        // refill. With TotalStaminaWideos at 1, this watch makes it 2, so Stamina becomes 5 and
        // the counter resets to 0. With it at 0, the count only becomes 1 and the panel closes.
        if (StaminaStatusUpdate == 1)
        {
            int watchVideoCount = PlayerPrefs.GetInt("TotalStaminaWideos");
            watchVideoCount++;
            PlayerPrefs.SetInt("TotalStaminaWideos", watchVideoCount);
            if (watchVideoCount >= 2)
            {
                PlayerPrefs.SetInt("Stamina", 5);
                PlayerPrefs.SetInt("TotalStaminaWideos", 0);

                StaminaMain.gameObject.GetComponent<Image>().fillAmount = 1;
                StaminaUpdateTextFunc();
            }
           

            staminaPanel.SetActive(false);
            StaminaStatusUpdate = 0;
        }

        // Level N needs N unlock videos. For lvlcounter 5, the fifth watch makes
        // TotalWatchVideosLvl5 equal 5. That writes LevelComplete4 = 1, the key LevelSelect checks
        // for level 5, and hides LockImage[3].
        if (LevelsUnlockVideoStatus == 1)
        {
            int watchVideoCount = PlayerPrefs.GetInt("TotalWatchVideosLvl"+ lvlcounter);
            watchVideoCount++;
            PlayerPrefs.SetInt("TotalWatchVideosLvl" + lvlcounter, watchVideoCount);
            TotalWatchVideoTxt.text = "" + PlayerPrefs.GetInt("TotalWatchVideosLvl" + lvlcounter) + " / " + lvlcounter;
            if (PlayerPrefs.GetInt("TotalWatchVideosLvl" + lvlcounter) >= lvlcounter)
            {
                PlayerPrefs.SetInt("LevelComplete" + (lvlcounter-1), 1);
                if (PlayerPrefs.GetInt("LevelComplete" + (lvlcounter-1) ) == 1)
                {
                    print("killlll");
                    LockImage[lvlcounter-2].SetActive(false);
                }
                watchVideoLvl_Btn.SetActive(false);
            }
            UnlockLevelVideoPanel.SetActive(false);
            LevelsUnlockVideoStatus = 0;
        }

	}
	/// <summary>
	/// Sequence: 3 s of loading with the banner, hide the banner, 1 s more, then show the play
	/// panel. On first launch FirstInstalled is not 1, so stamina starts at 3 of 5, drawn as a 0.6
	/// fill.
	/// </summary>
	IEnumerator LoadingBarTrue()
    {
		yield return new WaitForSeconds (3);
        flagy = true;
        AdCallerScriptComboObj.HideBanner();
        yield return new WaitForSeconds(1f);
        LoadingPanel.SetActive(false);
        if(PlayerPrefs.GetInt("FirstInstalled") != 1)
        {
            PlayerPrefs.SetInt("Stamina", 3);
            StaminaMain.gameObject.GetComponent<Image>().fillAmount =0.6f;
            PlayerPrefs.SetInt("FirstInstalled", 1);

        }

         StaminaUpdateTextFunc();
        
        PlayPanel.SetActive (true);
	}


	public void playClick()
    {
		playsound.gameObject.SetActive (true);
		// Invoke finds sounyofy by its name string, so renaming that method stops the 1.1 s
		// shut-off of the click-sound object without any compile error.
		Invoke ("sounyofy",1.1f);

		PlayPanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
        
	}
	void sounyofy()
    {
		playsound.gameObject.SetActive (false);
	}
    /// <summary>
    /// Public and static, so they can be set without a MenuManager reference; Update applies each 1
    /// once and resets it to 0.
    /// </summary>
    public static int StaminaStatusUpdate = 0;
    public static int LevelsUnlockVideoStatus = 0;
    /// <summary>
    /// Last level number passed to LevelSelect; the unlock panel and the unlock-video step in
    /// Update both build their PlayerPrefs keys from it.
    /// </summary>
    public int lvlcounter;
    public GameObject StaminaMain;
    public GameObject Btn_Stamina;

    public GameObject StaminaMainLvl;
    public GameObject Btn_StaminaLvl;

    public GameObject staminaPanel;
    public GameObject coinBuyPanel;

    /// <summary>
    /// number is 1-based and must lie within highlitingimage, because number-1 indexes it. Levels 2
    /// to 20 load GunSelect only when LevelComplete(number-1) is 1; otherwise the watch-video
    /// button appears and the scene stays. Level 1, or anything above 20, loads GunSelect with no
    /// lock check. Example: number 3 needs LevelComplete2 = 1 and clears LockImage[1]. The Level
    /// pref is written either way.
    /// </summary>
    public void LevelSelect(int number)
    {
        for(int i =0; i < highlitingimage.Length; i++)
        {
            highlitingimage[i].SetActive(false);
        }
        lvlcounter = number;
        highlitingimage[number-1].SetActive(true);

        if (number >= 2 && number <= 20)
        {

            if (PlayerPrefs.GetInt("LevelComplete" + (number-1)) == 1)
            {
                LockImage[number-2].SetActive(false);
                StartCoroutine(AdPanelWait());
                watchVideoLvl_Btn.SetActive(false);
            }
            else
            {
                watchVideoLvl_Btn.SetActive(true);
            }

        }
        else
        {
            gunselectPanelOpenS = true;
            watchVideoLvl_Btn.SetActive(false);
            PlayerPrefs.SetInt("Level", number);

            StartCoroutine(AdPanelWait());
           
        }
        Gunback = false;

        PlayerPrefs.SetInt("Level", number);
    }
    public static bool gunselectPanelOpenS;
    /// <summary>
    /// Waits 1 s of scaled time before loading the GunSelect scene.
    /// </summary>
    IEnumerator AdPanelWait()
    {
        yield return new WaitForSeconds(1f); 
            SceneManager.LoadScene("GunSelect");
    }

    public void levelselectionBack()
    {
         // Raises the LoadAdCallDB flag, as settingsON and quitpanelShow also do; no code in this
         // class reads it back.
         PlayerPrefs.SetInt("LoadAdCallDB", 1);
        playsound.gameObject.SetActive(true);
		Invoke ("sounyofy",1.1f);
		PlayPanel.SetActive (true);
		LevelSelectionPanel.SetActive (false);

        StaminaUpdateTextFunc();
       

    }

	 public void settingsON()
    {
         PlayerPrefs.SetInt("LoadAdCallDB", 1);
        settingspanel.SetActive (true);
	}
	public void settingsOFF()
    {
		playsound.gameObject.SetActive (true);
		Invoke ("sounyofy",1.1f);
		settingspanel.SetActive (false);
	}

	/// <summary>
	/// Turns sound on: SoundS 0 unpauses the AudioListener and shows the on button, matching the
	/// non-1 branch that Start restores.
	/// </summary>
	public void soundOff()
    {
        PlayerPrefs.SetInt("SoundS", 0);
        soundOffbtn.SetActive (false);
		soundONbtn.SetActive (true);
		AudioListener.pause = false;
		PlayerPrefs.SetString("SoundOn", "True");
   }
	/// <summary>
	/// Mutes: SoundS 1 pauses the AudioListener, the state Start restores on the next menu load.
	/// </summary>
	public void soundON()
    {
        PlayerPrefs.SetInt("SoundS", 1);
        soundOffbtn.SetActive(true);
		soundONbtn.SetActive (false);
        AudioListener.pause = true;
        PlayerPrefs.SetString("SoundOn", "False");

    }

	public void quitpanelShow()
    {
         PlayerPrefs.SetInt("LoadAdCallDB", 1);
        quitpanel.SetActive (true);
	}
	public void noquit()
    {
		playsound.gameObject.SetActive (true);
		Invoke ("sounyofy",1.1f);
		quitpanel.SetActive (false);
	}
	public void yesquit()
    {
		Application.Quit ();
	}

	public void highquality()
    {
        highSelect.SetActive(true);
        mediumSelect.SetActive(false);
        PlayerPrefs.SetInt("Quality", 5);
        QualitySettings.SetQualityLevel(5,true);
    }
	public void mediumquality()
    {
        highSelect.SetActive(false);
        mediumSelect.SetActive(true);
        PlayerPrefs.SetInt("Quality", 0);
        QualitySettings.SetQualityLevel(0);   
         
    }

    public void coinPanelShow()
    {
        coinBuyPanel.SetActive(true);
    }
    public void closeCoinPanel()
    {
        coinBuyPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the stamina panel only when stamina is 0 or less, showing the stamina-video count out
    /// of the 2 needed for a refill; with stamina left it does nothing.
    /// </summary>
    public void staminaCheck()
    {
        int Stamina = PlayerPrefs.GetInt("Stamina");
        if(Stamina <= 0)
        {
            int totalStVideoWatch = PlayerPrefs.GetInt("TotalStaminaWideos");
            StaminaRemainingText.text = ""+totalStVideoWatch+ " / 2";
            staminaPanel.SetActive(true);  
        }
    }
    public void watchStaminaGainVideo()
    {
        // Only writes the RewardAdCall_watchStaminaGainVideo flag; this method neither shows an ad
        // nor grants stamina.
        PlayerPrefs.SetInt("RewardAdCall_watchStaminaGainVideo", 1);
    }
    public void NoWatchVideoStamina()
    {
        staminaPanel.SetActive(false);
    }
    /// <summary>
    /// Maps the stored stamina to both fill images in steps of 0.2, so 3 gives 0.6. The two button
    /// animators turn on only at 0. A value outside 0 to 5 matches no branch and leaves the images
    /// and animators unchanged.
    /// </summary>
    void StaminaUpdateTextFunc()
    {

        if (PlayerPrefs.GetInt("Stamina") == 5)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 1;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 1;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = false;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = false;

        }
        else if (PlayerPrefs.GetInt("Stamina") == 4)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.8f;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 0.8f;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = false;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Stamina") == 3)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.6f;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 0.6f;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = false;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Stamina") == 2)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.4f;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 0.4f;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = false;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Stamina") == 1)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0.2f;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 0.2f;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = false;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Stamina") == 0)
        {
            StaminaMain.gameObject.GetComponent<Image>().fillAmount = 0 ;
            StaminaMainLvl.gameObject.GetComponent<Image>().fillAmount = 0;
            Btn_Stamina.gameObject.GetComponent<Animator>().enabled = true;
            Btn_StaminaLvl.gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    // Method for unlocking levels through ads
    public void UnlockLevelPanelShow()
    {
        UnlockLevelVideoPanel.SetActive(true);
        // The progress text updates only for levels 2 to 20; for any other lvlcounter the panel
        // opens with whatever text it last held.
        if (lvlcounter >= 2 && lvlcounter <= 20)
        {
            totalLvlText.text = "" + lvlcounter;
            TotalWatchVideoTxt.text = "" + PlayerPrefs.GetInt("TotalWatchVideosLvl" + lvlcounter) + " / " + lvlcounter;


        }
    }
    public void CloseLvlUnlk_VidoPnl()
    {
        UnlockLevelVideoPanel.SetActive(false);
    }

    public void LvlUnlock_watchVideo_Click()
    {
 		// Like the stamina video, this only sets a PlayerPrefs flag; the unlock itself is applied
 		// in Update once LevelsUnlockVideoStatus becomes 1.
 		PlayerPrefs.SetInt("RewardAdCallDB_LvlUnlockWatchVideo", 1);
    }
}
