/*
 * Runs a per-level countdown. Start reads the saved "Level" number, picks the time limit and shows
 * the timer. Update subtracts frame time, refreshes the text and reports to the GameManager
 * singleton when time reaches zero. Level 10 counts as completed when time runs out, and every
 * other timed level counts as failed.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeControl : MonoBehaviour
{
	public GameObject TimeObj;

	public int TimeStartStatus;

	float LevelTime;

	public Text Timetxt;



	/// <summary>
	/// Set in Awake so other scripts can reach the timer. If there are several instances, the last
	/// one to wake wins.
	/// </summary>
	public static TimeControl _instance;
	private void Awake()
	{
		_instance = this;
		TimeStartStatus = 0;
	}
	// Use this for initialization
	void Start()
	{
		 // Levels not listed below keep this value, but TimeStartStatus stays 0. Nothing counts
		 // down for them, and neither completion nor failure fires.
		 LevelTime = 60;
		if (PlayerPrefs.GetInt("Level") == 1)
		{
			LevelTime = 35;
			// TimeObj and Timetxt must be assigned for every listed level, since they are used
			// without a check.
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 2)
		{
			LevelTime = 40;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 3)
		{
			LevelTime = 35;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 4)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 5)
		{
			LevelTime = 55;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 10)
		{
			LevelTime = 60;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 11)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 12)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 14)
		{
			LevelTime = 70;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 15)
		{
			LevelTime = 45;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 16)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 17)
		{
			LevelTime = 60;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 18)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 19)
		{
			LevelTime = 45;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}
		else if (PlayerPrefs.GetInt("Level") == 20)
		{
			LevelTime = 50;
			TimeObj.SetActive(true);
			Timetxt.text = "" + LevelTime;
			TimeStartStatus = 1;
		}


	}
	void Update()
	{
		if (TimeStartStatus == 1)
		{
			LevelTime -= Time.deltaTime;
			// The "0" format rounds to whole seconds, so 34.6 shows as 35 and 0.4 shows as 0.
			Timetxt.text = "" + LevelTime.ToString("0");
		}

		// Checked before the fail check and clears TimeStartStatus, so level 10 completes once and
		// the fail branch below never runs there.
		if(LevelTime <= 0 && PlayerPrefs.GetInt("Level") == 10 && TimeStartStatus == 1){
			TimeStartStatus = 0;
			GameManager._instance.LevelCompleteStatus = 1;

		}

		// Clearing TimeStartStatus stops both the countdown and this check, so failure is reported
		// once.
		if (LevelTime <= 0 && TimeStartStatus == 1)
		{
			TimeStartStatus = 0;
			GameManager._instance.LevelFailedStatus = 1;
		}
	}
}
