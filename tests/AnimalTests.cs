/*
 * Each test plays a level through the Game helper and drives the hunter with host commands (move,
 * shoot, wait), then checks how the animals react: dying on the last hit, fleeing, charging and
 * mauling, pausing, guarding a target, being protected, and playing sounds. Every test begins with
 * Game.Play, which clears saved values and the scripts' statics, and Game.cs turns off parallel
 * runs because the engine state is shared. Results come back through what the scene exposes: an
 * animal's Animation clip name, the health Slider under the SliderPK tag, GameManager's failed
 * panel, score and kill counter, and AudioSource play counts.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimalTests
{
	/// <summary>
	/// After a death the tests assert null from this, to show that the animal was removed.
	/// </summary>
	static GameObject Animal(string name) => GameObject.Find(name);

	/// <summary>
	/// The first child of the object tagged SliderPK carries the hunter's health as a slider value,
	/// which the Slider stub clamps to 0 to 1, with 1 as full.
	/// </summary>
	static float Health => GameObject.FindGameObjectWithTag("SliderPK").transform.GetChild(0).GetComponent<Slider>().value;

	/// <summary>
	/// The failed panel's own active flag is read, whatever the state of its parents.
	/// </summary>
	static bool Failed => Game.Script<GameManager>().failedPanel.activeSelf;

	/// <summary>Puts the hunter the given distance south of the animal.</summary>
	static void Near(string name, float distance)
	{
		Vector3 at = Animal(name).transform.position;
		// InvariantCulture keeps the decimal point a dot whatever the machine's culture; for
		// example, an animal at (10, 0, 30) with distance 15 gives "move 10 0 15".
		Game.Do(string.Format(CultureInfo.InvariantCulture, "move {0} {1} {2}", at.x, at.y, at.z - distance));
	}

	/// <summary>Runs tenths of a second until the condition holds or the time is up.</summary>
	static bool WaitFor(Func<bool> condition, float seconds)
	{
		// The condition is checked before each wait, so one that is already true costs no time;
		// with seconds 5 the loop runs about fifty waits of 0.1 at most, and the final check tells
		// the caller whether the condition was met in time.
		for (float t = 0; t < seconds && !condition(); t += 0.1f)
			Game.Do("wait 0.1");
		return condition();
	}

	/// <summary>Only the named animal stays in its level; the hunter stands far off.</summary>
	static void Alone(string name)
	{
		// Other animals are only deactivated, not destroyed, so they stay in the scene but are no
		// longer active.
		foreach (GameObject other in GameObject.FindGameObjectsWithTag("Animal").Where(a => a.name != name))
			other.SetActive(false);
		Game.Do("move 0 0 -200");
	}

	/// <summary>
	/// The columns are the level, the animal, the hits it takes to kill, and whether the kill
	/// scores; for example, Pig on level 3 must not be in its death clip after one shot and must be
	/// in it after the second.
	/// </summary>
	[Theory]
	[InlineData(1, "Rabbit_L1", 1, true)]
	[InlineData(2, "Rabbit2", 1, true)]
	[InlineData(5, "Zebra1", 1, true)]
	[InlineData(5, "Zebra2", 1, true)]
	[InlineData(5, "Zebra3", 1, true)]
	[InlineData(5, "Cow1", 1, false)]
	[InlineData(5, "Cow2", 1, false)]
	[InlineData(14, "Deer", 1, true)]
	[InlineData(16, "BonusAnimal", 1, false)]
	[InlineData(3, "Pig", 2, true)]
	[InlineData(3, "Pig1", 2, true)]
	[InlineData(3, "Pig2", 2, true)]
	[InlineData(3, "Pig3", 2, true)]
	[InlineData(6, "Lion", 2, true)]
	[InlineData(6, "AttackPig", 2, false)]
	[InlineData(8, "Lion2A", 2, true)]
	[InlineData(9, "Lion3A", 2, false)]
	[InlineData(7, "Crocodile", 2, true)]
	[InlineData(12, "Crocodile1", 2, false)]
	[InlineData(12, "Crocodile2", 2, true)]
	[InlineData(12, "CrocodileN", 2, true)]
	[InlineData(13, "Crocodile1Attack", 2, true)]
	[InlineData(13, "Crocodile2Attack", 2, true)]
	[InlineData(20, "Lion1Special", 2, true)]
	[InlineData(20, "Lion2Special", 2, true)]
	[InlineData(20, "Lion3Special", 2, true)]
	[InlineData(20, "Lion4Special", 2, true)]
	[InlineData(20, "Lion5Special", 2, true)]
	public void HitsReachEachAnimalsScriptWhichDiesOnItsLastHit(int level, string name, int hits, bool scores)
	{
		GameManager game = Game.Play(level);
		// With sound off the animal's AudioSource must never play, which the play count check at
		// the end relies on.
		PlayerPrefs.SetString("SoundOn", "False");
		// The hunter stands 200 units south of the origin, so only the shots act on the animal.
		Game.Do("move 0 0 -200");
		for (int i = 1; i < hits; i++)
			Game.Do("shoot " + name);
		Assert.NotEqual("death", Animal(name).GetComponent<Animation>().clipName);
		Game.Do("shoot " + name);
		Assert.Equal("death", Animal(name).GetComponent<Animation>().clipName);
		// The counter is read after the killing shot, so the extra shot at the dying animal must
		// not add to it.
		int killCounter = game.killCounter;
		AudioSource sound = Animal(name).GetComponent<AudioSource>();
		// A shot at an animal already in its death clip must neither count again nor keep it from
		// being gone three seconds later.
		Game.Do("shoot " + name, "wait 3");
		Assert.Null(Animal(name));
		Assert.Equal(killCounter, game.killCounter);
		Assert.Equal(0, sound.playedCount);
		// A kill that scores shows 100; one that does not leaves the score text at the empty
		// string the Text stub starts with.
		Assert.Equal(scores ? "100" : "", game.score.text);
		Assert.False(Failed);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PreyFleesFromANearHunterAndBleedsWhenShot()
	{
		Game.Play(1);
		// At 15 units the rabbit must be running half a second later.
		Near("Rabbit_L1", 15);
		Game.Do("wait 0.5");
		Assert.Equal("run", Animal("Rabbit_L1").GetComponent<Animation>().clipName);
		Assert.Equal(4.5f, Animal("Rabbit_L1").GetComponent<NavMeshAgent>().speed);
		Game.Do("shoot Rabbit_L1", "wait 1.3");
		// Instantiate names a copy after its source plus "(Clone)", which is how the blood effect
		// is found.
		Assert.NotNull(GameObject.Find("ParticleBloodTalrera(Clone)"));
	}

	[Theory]
	[InlineData(1, "Rabbit_L1", true)]
	[InlineData(2, "Rabbit2", true)]
	[InlineData(14, "Rabbit1", false)]
	[InlineData(3, "Pig1", true)]
	[InlineData(5, "Pig2", false)]
	public void EscapeFailsAtFortyAfterTheHunterCameNearExceptOnSomeLevels(int level, string name, bool fails)
	{
		Game.Play(level);
		// The hunter stands first at 45 (not yet near), then at 15 (near), then at 38 (still
		// inside forty, so no fail), then at 42, past forty, where only the levels marked to fail
		// show both the failed panel and the missed-catch text.
		Near(name, 45);
		Game.Do("wait 0.2");
		Assert.False(Failed);
		Near(name, 15);
		Game.Do("wait 0.2");
		Near(name, 38);
		Game.Do("wait 0.1");
		Assert.False(Failed);
		Near(name, 42);
		Game.Do("wait 0.2");
		Assert.Equal(fails, Failed);
		Assert.Equal(fails, Game.Script<GameManager>().missCatchText.activeSelf);
	}

	[Fact]
	public void WoundedPigChargesAndMaulsTheHunter()
	{
		Game.Play(3);
		// One shot wounds the pig, and with the hunter 10 away it charges until its clip becomes
		// getHit; health must then be below full, the blood overlay enabled, and the level failed
		// within ten seconds.
		Game.Do("shoot Pig");
		Near("Pig", 10);
		Assert.True(WaitFor(() => Animal("Pig").GetComponent<Animation>().clipName == "getHit", 5));
		Assert.True(Health < 1);
		Assert.True(GameObject.Find("BloodPerson").GetComponent<Image>().enabled);
		Assert.True(WaitFor(() => Failed, 10));
	}

	[Theory]
	[InlineData(3, "Pig", 1)]
	[InlineData(6, "Lion", 0)]
	[InlineData(7, "Crocodile", 0)]
	[InlineData(12, "Crocodile1", 0)]
	[InlineData(9, "Lion1Special", 0)]
	public void MaulingTakesHealthDownAndFailsAtOneTenth(int level, string name, int hitsFirst)
	{
		Game.Play(level);
		// The pig gets one shot first and the other animals none, then the hunter stands 8 away.
		for (int i = 0; i < hitsFirst; i++)
			Game.Do("shoot " + name);
		Near(name, 8);
		Assert.True(WaitFor(() => Health < 0.5f, 5));
		Assert.False(Failed);
		Assert.True(WaitFor(() => Failed, 5));
		// The range lets the failure land at one tenth of health or a little under it.
		Assert.InRange(Health, 0.07f, 0.1f);
	}

	[Fact]
	public void APauseStopsTheBite()
	{
		Game.Play(7);
		// At 3 units the crocodile bites within half a second; over five paused seconds health
		// must not move and the level must not fail, and half a second after resuming health falls
		// again.
		Near("Crocodile", 3);
		Game.Do("wait 0.5");
		float health = Health;
		Assert.True(health < 1);
		Game.Do("GameManager.pause", "wait 5");
		Assert.Equal(health, Health);
		Assert.False(Failed);
		Game.Do("GameManager.resume", "wait 0.5");
		Assert.True(Health < health);
	}

	[Fact]
	public void LionChargesTheHunterAndAWoundSendsItsCowAway()
	{
		Game.Play(6);
		Near("Lion", 10);
		Game.Do("wait 0.2");
		// At 10 units the lion must be running within 0.2 seconds and in jumpAttack two seconds
		// later.
		Assert.Equal("run", Animal("Lion").GetComponent<Animation>().clipName);
		Game.Do("wait 2");
		Assert.Equal("jumpAttack", Animal("Lion").GetComponent<Animation>().clipName);
		GameObject cow = Animal("AttackingCowL6");
		Vector3 cowAt = cow.transform.position;
		// The first wound must enable the cow's walk script and move it more than a unit within a
		// second; the second shot kills the lion.
		Game.Do("shoot Lion", "wait 1");
		Assert.True(cow.GetComponent<CowWalkAI>().enabled);
		Assert.True(Vector3.Distance(cowAt, cow.transform.position) > 1);
		Game.Do("shoot Lion", "wait 2");
		Assert.Null(Animal("Lion"));
	}

	/// <summary>
	/// reach is the distance at which each predator's attack on its guarded target fails the level:
	/// 3.1 for the lions and the pig, 4 and 5 for the crocodiles; the check allows half a unit
	/// short of it.
	/// </summary>
	[Theory]
	[InlineData(6, "Lion", "AttackingCowL6", 3.1f)]
	[InlineData(6, "AttackPig", "AttackingCowL6", 3.1f)]
	[InlineData(8, "Lion2A", "Lion2AttackingCowL6", 3.1f)]
	[InlineData(7, "Crocodile", "AttackingGoatL7", 4f)]
	[InlineData(13, "Crocodile1Attack", "CorocodileAttackingCowL8", 5f)]
	[InlineData(13, "Crocodile2Attack", "Lion2AttackingCowL6", 5f)]
	[InlineData(9, "Lion1Special", "Person1", 3.1f)]
	[InlineData(17, "Lion2Special", "Person2", 3.1f)]
	[InlineData(20, "Lion5Special", "Person2", 3.1f)]
	public void APredatorLeftAloneFailsTheLevelOnReachingWhatItGuards(int level, string predator, string guarded, float reach)
	{
		Game.Play(level);
		Alone(predator);
		Assert.True(WaitFor(() => Failed, 60));
		Assert.InRange(Vector3.Distance(Animal(predator).transform.position, Animal(guarded).transform.position), reach - 0.5f, reach);
	}

	[Theory]
	[InlineData(6, "Lion", "AttackingCowL6")]
	[InlineData(8, "Lion2A", "Lion2AttackingCowL6")]
	[InlineData(6, "AttackPig", "AttackingCowL6")]
	[InlineData(13, "Crocodile1Attack", "CorocodileAttackingCowL8")]
	[InlineData(13, "Crocodile2Attack", "Lion2AttackingCowL6")]
	public void APredatorChargingTheHunterPastWhatItGuardsDoesNotFailTheLevel(int level, string predator, string guarded)
	{
		Game.Play(level);
		Alone(predator);
		Near(predator, 8);
		Game.Do("wait 0.2");
		Vector3 guardedAt = Animal(guarded).transform.position;
		// The hunter is put two units beyond the guarded target, on the line from the predator
		// through it, so the charge passes within 3.1 of the target; for example, a target at (0,
		// 0, 0) and a predator at (0, 0, -8) put the hunter at (0, 0, 2).
		Vector3 beyond = guardedAt + (guardedAt - Animal(predator).transform.position).normalized * 2;
		Game.Do(string.Format(CultureInfo.InvariantCulture, "move {0} {1} {2}", beyond.x, beyond.y, beyond.z));
		Assert.True(WaitFor(() => Vector3.Distance(Animal(predator).transform.position, guardedAt) <= 3.1f, 20));
		Game.Do("wait 0.2");
		// Coming that close while chasing the hunter must not count as reaching the guarded
		// target.
		Assert.False(Failed);
	}

	[Theory]
	[InlineData(11, "LionWalkAIO", true)]
	[InlineData(11, "Pig", true)]
	[InlineData(16, "Goat1", true)]
	[InlineData(16, "Goat2", true)]
	[InlineData(16, "Rabbit1", true)]
	[InlineData(16, "Rabbit2", true)]
	[InlineData(11, "Rabbit1", false)]
	public void ShootingAProtectedOrForbiddenAnimalFailsTheLevel(int level, string name, bool fails)
	{
		Game.Play(level);
		// The hunter stands far off, so the shot alone decides; Rabbit1 is allowed on level 11 but
		// forbidden on level 16.
		Game.Do("move 0 0 -200", "shoot " + name, "wait 0.5");
		Assert.Equal(fails, Failed);
	}

	[Fact]
	public void CrocodileMakesTheWeaponFireableUnderwaterAndAWoundSendsTheGoatAway()
	{
		Game.Play(7);
		// The flag is already set just after the level loads, before any shot.
		Assert.True(Game.Script<WeaponBehavior>().fireableUnderwater);
		GameObject goat = Animal("AttackingGoatL7");
		Vector3 goatAt = goat.transform.position;
		Game.Do("move 0 0 -200", "shoot Crocodile", "wait 1");
		Assert.True(goat.GetComponent<GoatWalkAI>().enabled);
		Assert.True(Vector3.Distance(goatAt, goat.transform.position) > 1);
	}

	[Fact]
	public void WoundingOneLionAlertsThePrideAndSendsThePersonsWalking()
	{
		Game.Play(9);
		Vector3 person = Animal("Person1").transform.position;
		Game.Do("move 0 0 -200", "shoot Lion1Special", "wait 1");
		// One shot at Lion1Special raises the other two lions' BulletHit to 2, the same count a
		// wound gives, and every one of the three persons must be walking, with Person1 more than
		// a unit from where it started.
		Assert.Equal(2, Lion2Special._instance.BulletHit);
		Assert.Equal(2, Lion3Special._instance.BulletHit);
		Assert.All(new[] { "Person1", "Person2", "Person3" }, p => Assert.True(Animal(p).GetComponent<Personwalk>().enabled));
		Assert.True(Vector3.Distance(person, Animal("Person1").transform.position) > 1);
		Assert.False(Failed);
	}

	[Theory]
	[InlineData(9, "Lion2Special", "Lion1Special,Lion3Special")]
	[InlineData(20, "Lion4Special", "Lion1Special,Lion2Special,Lion3Special,Lion5Special")]
	[InlineData(20, "Lion1Special", "")]
	public void AWoundedLionAlertsItsPride(int level, string shot, string alerted)
	{
		Game.Play(level);
		Game.Do("move 0 0 -200", "shoot " + shot);
		string[] pride = { "Lion1Special", "Lion2Special", "Lion3Special", "Lion4Special", "Lion5Special" };
		// Only level 20 reads Lion4Special and Lion5Special; on other levels their entries are
		// fixed at 1, so they never show as alerted. A lion counts as alerted when its BulletHit
		// is 2 and it was not the one shot, so on level 20 a shot at Lion1Special alerts none.
		int[] wounds = { Lion1Special._instance.BulletHit, Lion2Special._instance.BulletHit, Lion3Special._instance.BulletHit,
			level == 20 ? Lion4Special._instance.BulletHit : 1, level == 20 ? Lion5Special._instance.BulletHit : 1 };
		Assert.Equal(alerted, string.Join(",", pride.Where((lion, i) => lion != shot && wounds[i] == 2)));
	}

	[Theory]
	[InlineData(3, "Pig", "True", true)]
	[InlineData(3, "Pig", "False", false)]
	[InlineData(6, "Lion", "True", true)]
	public void AttackSoundsFollowTheSoundSettingAndADyingAnimalCriesOnce(int level, string name, string soundOn, bool plays)
	{
		Game.Play(level);
		// The sound setting is written after the level has loaded.
		PlayerPrefs.SetString("SoundOn", soundOn);
		Game.Do("shoot " + name);
		Near(name, 12);
		Game.Do("wait 2.5");
		AudioSource sound = Animal(name).GetComponent<AudioSource>();
		Assert.Equal(plays, sound.playedCount > 0);
		int attacks = sound.playedCount;
		Game.Do("shoot " + name, "wait 2");
		Assert.Null(Animal(name));
		// With sound on, the killing shot adds exactly one play, the dying cry; with sound off it
		// adds none.
		Assert.Equal(attacks + (plays ? 1 : 0), sound.playedCount);
	}
}
