/*
 * Adds gold to the UserGold total saved in PlayerPrefs. It pays when another script sets the
 * static scoreUpdate to one of five exact reward values, or sets watchAdy to 1 for a 200 gold
 * bonus. Each Update adds the matching amount, saves it, shows the new total in both text fields
 * and clears the flag so the reward is paid once. Start clears both flags when the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public Text mainText;
    public Text lvlText;
    /// <summary>
    /// Pending reward: only 500, 1500, 4000, 7800 and 13000 are paid, and any other value stays set
    /// and is ignored.
    /// </summary>
    public static int scoreUpdate=0;
    public static int watchAdy;
    private int cash;

	void Start () 
	{
        scoreUpdate = 0;
        watchAdy = 0;
    }

	void Update ()
    {
        

        if (scoreUpdate == 500) {
            // Reads the saved total each time, so earlier gold is kept and a missing key reads as
            // 0; with 300 saved, a 500 reward saves and shows 800.
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 500;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);
           
            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            scoreUpdate = 0;
        }

        if (scoreUpdate == 1500)
        {
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 1500;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);
            
            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            scoreUpdate = 0;
        }


        if (scoreUpdate == 4000)
        {
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 4000;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);
           
            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            scoreUpdate = 0;
        }

        if (scoreUpdate == 7800)
        {
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 7800;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);
          
            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            scoreUpdate = 0;
        }


        if (scoreUpdate == 13000)
        {
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 13000;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);
          
            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            scoreUpdate = 0;
        }

        // Checked after the score rewards, so a frame with both a score reward and watchAdy at 1
        // pays both.
        if (watchAdy == 1)
        {
            cash = PlayerPrefs.GetInt("UserGold");
            cash = cash + 200;
            //Save
            PlayerPrefs.SetInt("UserGold", cash);

            mainText.text = "" + PlayerPrefs.GetInt("UserGold");
            lvlText.text = "" + PlayerPrefs.GetInt("UserGold");

            //Turn off  Score updater
            watchAdy = 0;
        }



    }
}
