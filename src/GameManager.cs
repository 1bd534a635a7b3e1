/*
 * Runs one hunting level. Awake reads the level number from PlayerPrefs, turns on that level's
 * objects and objective, moves the player to its start marker and counts the objects tagged
 * Animal. Start freezes time after 0.3 s, so the objective panel waits for Letsplayfunc. Update
 * begins checking for an empty animal list only after two seconds of running game time. Other
 * scripts report events by setting the public status fields to 1, and Update handles each one once
 * and resets it. The end coroutines save score, gold, stamina and completion to PlayerPrefs, show
 * a panel and freeze time four seconds later, while the button methods unfreeze time and load
 * scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; the animal AI classes write LevelFailedStatus through it.
	/// </summary>
	public static GameManager _instance;

	public GameObject rateusPanel;
	public GameObject pausepanel;

	public GameObject failedPanel;
	public GameObject completePanel;
	public GameObject missCatchText;
	public GameObject objectivePanel;
	public GameObject RainCamera, DirectionLght, rainsound;
	public GameObject LevelS1, LevelS2;
	public GameObject[] LevelObjects;
	public GameObject[] Objectives;

	/// <summary>
	/// The three status ints are one-frame signals: a value of 1 is handled by the next Update,
	/// which then sets it back to 0.
	/// </summary>
	public int LevelCompleteStatus;
	public int LevelFailedStatus;
	public int killCounterStatus;
	public bool missCatchAnimal;

	private GameObject player, fppos;
	private GameObject Slider;

	public GameObject[] AnimalsHunt;
	public int killCounter;
	private int remainingHunt;

	private int getlevel;

	private bool levelPlayed;
	private bool rateflag;
	public bool nextStatus;
	private bool staminaFlag;
	public GameObject pnlStaminaOut;

	public Text score;
	public Text finalscore;
	public Text finalgold;
	private int scorey;
	private int gold;

	private bool adonce;

	AdsCallerManager AdCallerScriptComboObj;


	// Use this for initialization
	void Awake () {

		AdCallerScriptComboObj =  (AdsCallerManager) FindObjectOfType (typeof(AdsCallerManager));
		AdCallerScriptComboObj.HideBanner();

		// Level numbers start at 1. Level n uses index n-1 of Objectives and LevelObjects and the
		// marker named "Level" + n + "FPSPos", so the stored value must lie between 1 and the
		// array lengths.
		getlevel = PlayerPrefs.GetInt ("Level");
	
		for (int i = 0; i < LevelObjects.Length; i++) {
			LevelObjects [i].SetActive (false);
		}

		staminaFlag = false;

		for (int i = 0; i < Objectives.Length; i++) {
			Objectives [i].SetActive (false);

		}
		objectivePanel.SetActive (true);
		Objectives [getlevel - 1].SetActive (true);
		LevelObjects [getlevel - 1].SetActive (true);
		player = GameObject.Find ("FPS Main");
		fppos = GameObject.Find ("Level" + getlevel + "FPSPos");
		player.transform.position = fppos.transform.position;
		player.transform.rotation = fppos.transform.rotation;
		AnimalsHunt = GameObject.FindGameObjectsWithTag ("Animal");

		// Every object tagged Animal at load counts toward the level, and gold pays one per animal
		// found here, so three animals give 3 gold whatever the score.
		killCounter = AnimalsHunt.Length;
		gold = AnimalsHunt.Length;
		print ("killCounter" + killCounter);
		// Every third level (3, 6, 9, ...) is rainy: the rain sound and camera are turned on and
		// the directional light is dimmed to 0.2.
		if(getlevel %3==0) {
			rainsound.SetActive(true);
			DirectionLght.gameObject.GetComponent<Light>().intensity =0.2f;
			RainCamera.SetActive(true);
		}
		// Odd levels enable LevelS1 and even levels enable LevelS2.
		if(PlayerPrefs.GetInt("Level")%2 !=0) {
			LevelS1.SetActive(true);
		}
		else {
			LevelS2.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {

		rateflag = false;
		adonce = false;
		AdCallerScriptComboObj.HideBanner();
		_instance = this;
		levelPlayed = false;
		// WaitForSeconds follows Time.timeScale, and TImeZero sets it to 0 at 0.3 s, so the two
		// seconds run out only two seconds after Letsplayfunc restarts time; until then
		// levelPlayed stays false and no completion is checked.
		StartCoroutine (LevelPlayedStatusChange2sec ());
		LevelCompleteStatus = 0;
		LevelFailedStatus = 0;
		killCounterStatus = 0;
		missCatchAnimal = false;
		Invoke ("TImeZero",0.3f);
	}

	void TImeZero() {
		Time.timeScale = 0; 
	}

	// Update is called once per frame
	void Update () {

		// Scanned every frame, so an animal whose Destroy is delayed still counts until it is
		// actually removed.
		AnimalsHunt = GameObject.FindGameObjectsWithTag ("Animal");
		remainingHunt = AnimalsHunt.Length;
		// Each kill signal adds 100 points, so three kills show 300.
		if (killCounterStatus == 1) {
			scorey = scorey + 100;
			score.text = "" + scorey;
			killCounterStatus = 0;
		}

		if (LevelFailedStatus == 1) {

			LevelCompleteStatus = 0;
			StartCoroutine (LevelFailedShow ());
			if (missCatchAnimal) {
				missCatchText.SetActive (true);
			}
			LevelFailedStatus = 0;
		}

		// A level that has failed is not completed in the 4 seconds before play freezes.
		if (LevelCompleteStatus == 1 && !failedPanel.activeSelf) {
			LevelFailedStatus = 0;
			StartCoroutine (LevelCompleteShow ());
			LevelCompleteStatus = 0;
		}

		// Clearing levelPlayed makes the completion signal fire only once per scene.
		if (levelPlayed && remainingHunt == 0) {
			LevelCompleteStatus = 1;
			levelPlayed = false;
		}
	}



	public void pause() {
		pausepanel.SetActive (true);
		PlayerPrefs.SetInt ("LoadAdCallDB", 1);
		Time.timeScale = 0;
	}

	public void resume() {
		pausepanel.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Time is restored first. With stamina at 0 or less the scene is not reloaded and
	/// pnlStaminaOut is shown instead.
	/// </summary>
	public void restart() {
		AdCallerScriptComboObj.HideBanner();
		Time.timeScale = 1;
		int getStamina = PlayerPrefs.GetInt ("Stamina");
		if (getStamina <= 0) {
			pnlStaminaOut.SetActive (true);
		} else {
			pausepanel.SetActive (false);
			SceneManager.LoadScene ("gameplay");
		}
	}

	public void home() {
		AdCallerScriptComboObj.HideBanner();
		PlayerPrefs.SetInt ("LoadAdCallDB", 1);
		Time.timeScale = 1;
		SceneManager.LoadScene ("Main");
	}

	public void next() {
		PlayerPrefs.SetInt ("LoadAdCallDB", 1);
		AdCallerScriptComboObj.HideBanner();
		Time.timeScale = 1;
		nextStatus = true;
		SceneManager.LoadScene ("Main");
	}

	IEnumerator LevelPlayedStatusChange2sec()
	{
		yield return new WaitForSeconds (2);
		levelPlayed = true;
	}

	IEnumerator LevelFailedShow()
	{ 
		// On odd levels the rate panel shows once per scene; otherwise the video ad flag is set, also once.
		if (PlayerPrefs.GetInt ("Level") % 2 !=0 && !rateflag) {
			AdCallerScriptComboObj.RequestBanner ();
			rateflag = true;
			rateusPanel.SetActive (true);
		}
		else if(!rateflag) {
			print("asasasa");
			videoAdShow ();
			rateflag = true;
		}
		LevelCompleteStatus = 0;
		// staminaFlag limits each scene to one stamina point, whether it ends in failure,
		// completion or both, and the stored value never goes below 0.
		if (!staminaFlag) {
			int getStamina = PlayerPrefs.GetInt ("Stamina");
			if (getStamina > 0) {
				getStamina--;
				PlayerPrefs.SetInt ("Stamina", getStamina);
			}
			staminaFlag = true;
		}
		failedPanel.SetActive (true);
		completePanel.SetActive (false);
		// Four seconds of game time pass before play freezes behind the panel, so the scene keeps
		// running meanwhile.
		yield return new WaitForSeconds (4);
		Time.timeScale = 0;
	}

	IEnumerator LevelCompleteShow()
	{
		finalscore.text = "" + scorey;
		finalgold.text = "" + gold;
		// Score and gold are added to running totals kept in PlayerPrefs, so 300 points on a
		// stored 1000 makes 1300.
		int localscore = PlayerPrefs.GetInt ("UserScore");
		localscore = localscore + scorey;
		PlayerPrefs.SetInt ("UserScore", localscore);

		int localgold = PlayerPrefs.GetInt ("UserGold");
		localgold = localgold + gold;
		PlayerPrefs.SetInt ("UserGold", localgold);

		if (PlayerPrefs.GetInt ("Level") % 2 !=0 && !rateflag) {
			AdCallerScriptComboObj.RequestBanner ();
			rateflag = true;
			rateusPanel.SetActive (true);
		}
		else if(!rateflag) {
				print("asasyyy");
			videoAdShow ();
		}
		failedPanel.SetActive (false);
		if (!staminaFlag) {
			int getStamina = PlayerPrefs.GetInt ("Stamina");
			if (getStamina > 0) {
				getStamina--;
				PlayerPrefs.SetInt ("Stamina", getStamina);
			}
			staminaFlag = true;
		}
		// Marks level n as done under the key "LevelComplete" + n.
		PlayerPrefs.SetInt ("LevelComplete" + getlevel, 1);

		completePanel.SetActive (true);
		yield return new WaitForSeconds (4);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Only sets a PlayerPrefs flag; nothing in this class plays a video.
	/// </summary>
	void videoAdShow() {
		PlayerPrefs.SetInt ("LvlCompleteAdCallDB", 1);

	}

	/// <summary>
	/// Bound to the objective panel. Restoring the time that TImeZero froze also lets the
	/// two-second wait in LevelPlayedStatusChange2sec run.
	/// </summary>
	public void Letsplayfunc() {
		objectivePanel.SetActive (false);
		Time.timeScale = 1;
	}

	public void NorateUs() {
		AdCallerScriptComboObj.HideBanner();
		rateusPanel.SetActive (false);
		videoAdShow ();
	}

	public void rateUs() {
		AdCallerScriptComboObj.HideBanner();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		rateusPanel.SetActive (false);
		videoAdShow ();
	}
}
