/*
 * Drives the gameplay scene through Game helper calls that load scenes, run scripted steps and
 * fetch scene scripts, then checks what GameManager and TimeControl show and save. Steps include
 * waits, shots, moves and button handlers named as "Class.method". Most tests start from Game.Play
 * with a level number and optional pref overrides. The first test sets the Level pref by hand
 * instead, to check setup before Let's Play. Saved prefs and Time.timeScale carry across steps, so
 * each assertion reads the state the earlier steps left.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void OnlyTheSavedLevelIsSetUpAndPlayWaitsForLetsPlay()
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Level", 5);
		Game.Load("gameplay");
		GameManager game = Game.Script<GameManager>();
		// Only slot 4 of the 20 level objects and objectives is active for saved level 5, so level
		// n uses zero-based slot n - 1.
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 20).Where(i => game.LevelObjects[i].activeSelf));
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 20).Where(i => game.Objectives[i].activeSelf));
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("Animal").Length);
		// The player starts exactly on the level's FPS marker.
		Assert.Equal(GameObject.Find("Level5FPSPos").transform.position, GameObject.Find("FPS Main").transform.position);
		// Half a second in, the objective panel is up with time stopped. The zebra staying put for
		// two more seconds confirms nothing advances before Letsplayfunc.
		Game.Do("wait 0.5");
		Assert.True(Game.Shown(game.objectivePanel));
		Assert.Equal(0, Time.timeScale);
		Vector3 zebra = GameObject.Find("Zebra1").transform.position;
		Game.Do("wait 2");
		Assert.Equal(zebra, GameObject.Find("Zebra1").transform.position);
		// Letsplayfunc hides the panel and restores timeScale 1, after which the zebra's position
		// changes.
		Game.Do("GameManager.Letsplayfunc", "wait 2");
		Assert.False(Game.Shown(game.objectivePanel));
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(zebra, GameObject.Find("Zebra1").transform.position);
	}

	/// <summary>
	/// The cases encode the rules: levels 3 and 6 rain while 1 and 4 don't, and levels 1 and 3 are
	/// odd. Rain also dims the directional light from 1 to 0.2.
	/// </summary>
	[Theory]
	[InlineData(1, false, true)]
	[InlineData(3, true, true)]
	[InlineData(4, false, false)]
	[InlineData(6, true, false)]
	public void RainOnEveryThirdLevelAndOddLevelsUseLevelS1(int level, bool rain, bool odd)
	{
		GameManager game = Game.Play(level);
		Assert.Equal(rain, game.RainCamera.activeSelf);
		Assert.Equal(rain, game.rainsound.activeSelf);
		Assert.Equal(rain ? 0.2f : 1f, game.DirectionLght.GetComponent<Light>().intensity);
		Assert.Equal(odd, game.LevelS1.activeSelf);
		Assert.Equal(!odd, game.LevelS2.activeSelf);
	}

	[Fact]
	public void PauseResumeRestartHomeAndNext()
	{
		GameManager game = Game.Play(1);
		Game.Do("GameManager.pause");
		Assert.True(Game.Shown(game.pausepanel));
		Assert.Equal(0, Time.timeScale);
		Game.Do("GameManager.resume");
		Assert.False(Game.Shown(game.pausepanel));
		Assert.Equal(1, Time.timeScale);
		// Restart reloads the scene, so a different GameManager instance is found, and it shows
		// the objective panel again.
		Game.Do("GameManager.pause", "GameManager.restart");
		Assert.NotSame(game, Game.Script<GameManager>());
		Assert.True(Game.Shown(Game.Script<GameManager>().objectivePanel));
		// Home lands on Main with its loading panel. Next, below, opens level selection directly
		// with no loading panel.
		Game.Do("GameManager.home");
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.True(Game.Shown(Game.Script<MenuManager>().LoadingPanel));

		Game.Play(1);
		Game.Do("GameManager.next");
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.True(Game.Shown(Game.Script<MenuManager>().LevelSelectionPanel));
		Assert.False(Game.Shown(Game.Script<MenuManager>().LoadingPanel));
	}

	[Fact]
	public void RestartOutOfStaminaShowsTheStaminaPanel()
	{
		// With Stamina 0, restart stays on the same GameManager and shows the out-of-stamina panel
		// instead of reloading.
		GameManager game = Game.Play(1, ("Stamina", 0));
		Game.Do("GameManager.pause", "GameManager.restart");
		Assert.Same(game, Game.Script<GameManager>());
		Assert.True(Game.Shown(game.pnlStaminaOut));
	}

	[Fact]
	public void KillScoresAndLastKillCompletesTheLevelOnce()
	{
		// Level 1 has one rabbit. Shooting it shows 100, and two seconds later the level
		// completes. The totals then become 1000 + 100 = 1100 score and 10 + 1 = 11 gold.
		GameManager game = Game.Play(1, ("UserScore", 1000), ("UserGold", 10));
		Assert.Equal("hit Rabbit_L1", Game.Do("shoot Rabbit_L1"));
		Assert.Equal("100", game.score.text);
		Game.Do("wait 2");
		Assert.True(Game.Shown(game.completePanel));
		Assert.Equal("100", game.finalscore.text);
		Assert.Equal("1", game.finalgold.text);
		Assert.True(Game.Shown(game.rateusPanel));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Stamina"));
		// timeScale is still 1 at 1.9 s after the panel and 0 from 2.1 s on. Over the extra 30 s,
		// score, gold and stamina don't change again and no failure appears, so completion runs
		// once.
		Game.Do("wait 1.9");
		Assert.Equal(1, Time.timeScale);
		Game.Do("wait 0.2", "wait 30");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1100, PlayerPrefs.GetInt("UserScore"));
		Assert.Equal(11, PlayerPrefs.GetInt("UserGold"));
		Assert.Equal(2, PlayerPrefs.GetInt("Stamina"));
		Assert.False(Game.Shown(game.failedPanel));
	}

	[Fact]
	public void EvenLevelRequestsTheVideoAdInsteadOfTheRatePanel()
	{
		// Level 2 needs both rabbits. Being even, it prints the video ad request instead of
		// showing the rate panel.
		GameManager game = Game.Play(2);
		string printed = Game.Printed(() => Game.Do("shoot Rabbit1", "shoot Rabbit2", "wait 2"));
		Assert.True(Game.Shown(game.completePanel));
		Assert.False(Game.Shown(game.rateusPanel));
		Assert.Contains("LvlCompleteAdCallDB played", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete2"));
	}

	[Fact]
	public void EscapedAnimalFailsTheLevelWithTheMissedText()
	{
		GameManager game = Game.Play(1);
		// Moving 20 forward then 200 back lets the rabbit get away, which fails the level with the
		// missed text and leaves stamina at 2. A later kill removes the rabbit but neither
		// completes the level nor saves score or completion.
		Game.Do("move 0 0 20", "wait 0.5", "move 0 0 -200", "wait 0.5");
		Assert.True(Game.Shown(game.failedPanel));
		Assert.True(Game.Shown(game.missCatchText));
		Assert.Equal(2, PlayerPrefs.GetInt("Stamina"));
		Game.Do("move 0 0 20", "shoot Rabbit_L1", "wait 2");
		Assert.Null(GameObject.Find("Rabbit_L1"));
		Assert.True(Game.Shown(game.failedPanel));
		Assert.False(Game.Shown(game.completePanel));
		Assert.Equal(0, PlayerPrefs.GetInt("UserScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelComplete1"));
	}

	[Fact]
	public void AFailureRaisedEveryFrameRequestsTheVideoAdOnce()
	{
		GameManager game = Game.Play(2);
		// The failure condition holds for 10 s of frames, yet exactly one printed line requests
		// the ad.
		string printed = Game.Printed(() => Game.Do("move 0 0 30", "wait 0.2", "move 0 0 -200", "wait 10"));
		Assert.True(Game.Shown(game.failedPanel));
		Assert.Single(printed.Split('\n'), line => line.Contains("LvlCompleteAdCallDB played"));
	}

	[Theory]
	[InlineData(3, 2)]
	[InlineData(0, 0)]
	public void FailingSpendsOneStaminaOnceAndNeverBelowZeroWithoutTheMissedText(int stamina, int left)
	{
		GameManager game = Game.Play(1, ("Stamina", stamina));
		Game.Do("wait 36");
		Assert.True(Game.Shown(game.failedPanel));
		Assert.False(Game.Shown(game.missCatchText));
		game.LevelFailedStatus = 1;
		Game.Do("wait 1");
		Assert.Equal(left, PlayerPrefs.GetInt("Stamina"));
	}

	[Theory]
	[InlineData("GameManager.rateUs", "OpenURL https://play.google.com/store/apps/details?id=com.example.app")]
	[InlineData("GameManager.NorateUs", null)]
	public void RatePanelButtonsCloseItAndRequestTheVideoAd(string button, string device)
	{
		// Engine.DeviceLine holds the last device call. rateUs opens the store page and NorateUs
		// leaves it null, while both close the panel and print the ad request.
		GameManager game = Game.Play(1);
		Game.Do("shoot Rabbit_L1", "wait 2");
		Assert.True(Game.Shown(game.rateusPanel));
		string printed = Game.Printed(() => Game.Do(button));
		Assert.False(Game.Shown(game.rateusPanel));
		Assert.Equal(device, Engine.DeviceLine);
		Assert.Contains("LvlCompleteAdCallDB played", printed);
	}

	[Fact]
	public void TimerCountsDownAndFailsAtZero()
	{
		Game.Play(1);
		TimeControl timer = Game.Script<TimeControl>();
		Assert.True(Game.Shown(timer.TimeObj));
		// The level 1 timer reads 25 after 10 s, so it starts at 35. It is not failed at 34.5 s
		// and has failed at 35 s.
		Game.Do("wait 10");
		Assert.Equal("25", timer.Timetxt.text);
		Game.Do("wait 24.5");
		Assert.False(Game.Shown(Game.Script<GameManager>().failedPanel));
		Game.Do("wait 0.5");
		Assert.True(Game.Shown(Game.Script<GameManager>().failedPanel));
	}

	[Fact]
	public void SurvivingLevelTenCompletesItOnce()
	{
		// Level 10 is won by outlasting 61 s. Gold goes from 10 to 13 once and is still 13 five
		// seconds later.
		GameManager game = Game.Play(10, ("UserGold", 10));
		Game.Do("wait 61");
		Assert.True(Game.Shown(game.completePanel));
		Assert.False(Game.Shown(game.failedPanel));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelComplete10"));
		Assert.Equal(13, PlayerPrefs.GetInt("UserGold"));
		Game.Do("wait 5");
		Assert.Equal(13, PlayerPrefs.GetInt("UserGold"));
	}

	[Fact]
	public void LevelsWithoutATimerKeepItHidden()
	{
		// Level 6 keeps its timer object hidden.
		Game.Play(6);
		Assert.False(Game.Shown(Game.Script<TimeControl>().TimeObj));
	}
}
