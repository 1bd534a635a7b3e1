// The host example's "gameplay" scene, as ../shared/LEVELS.md reads it off the scripts: every
// level's start is the origin; animals start 35 out, waypoints 25 out, and each guarded animal or
// person stands by the waypoint its predator walks to, 30 out and 40 degrees round from it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Per-level root objects, indexed by level minus one in Animal, so level 1 goes under
	/// LevelObjects1. Gameplay fills it before its first Animal or Pride call. Any level outside 1
	/// to 20 throws an index exception.
	/// </summary>
	static GameObject[] levels;

	/// <summary>A point on the ground, at a bearing in degrees and a distance from the level start.</summary>
	static Vector3 At(float degrees, float distance)
	{
		// The bearing runs from +x toward +z, with y always 0. For example, At(90, 30) gives about
		// (0, 0, 30) and At(180, 30) gives about (-30, 0, 0).
		double r = degrees * Math.PI / 180;
		return new Vector3((float)(Math.Cos(r) * distance), 0, (float)(Math.Sin(r) * distance));
	}

	/// <summary>
	/// With no parent the object is made at the root. The position is set after parenting, as a
	/// world position. The components are added in the order given.
	/// </summary>
	static GameObject Place(string name, Vector3 position, GameObject parent = null, params Type[] components)
	{
		GameObject placed = Make(name, parent);
		placed.transform.position = position;
		foreach (Type component in components)
			placed.AddComponent(component);
		return placed;
	}

	/// <summary>
	/// Names run from prefix1 to prefixN, all 25 out, evenly spaced. The last point comes back
	/// round to the phase. For example, CrodileW with 4 and 50 gives 140, 230, 320 and 410 (that
	/// is, 50) degrees.
	/// </summary>
	static void Points(string prefix, int count, float phase)
	{
		for (int i = 1; i <= count; i++)
			Place(prefix + i, At(phase + 360f * i / count, 25));
	}

	/// <summary>An animal of a level, with its script and what every animal carries.</summary>
	static GameObject Animal<T>(int level, string name, float degrees, string tag = "Animal") where T : Component
	{
		// Every animal is 35 out under its level root, with its own script first, then the five
		// shared components. The roots start inactive, so each animal stays inactive until its
		// root is activated.
		GameObject animal = Place(name, At(degrees, 35), levels[level - 1], typeof(T), typeof(BreakableObject),
			typeof(NavMeshAgent), typeof(Animation), typeof(Rigidbody), typeof(AudioSource));
		// The tag is Animal unless the caller passes one. Program.Show lists only the Animal and
		// NotHit tags.
		animal.tag = tag;
		return animal;
	}

	/// <summary>An animal or person that its walk script, disabled until a predator is wounded, takes to safety.</summary>
	static void Guarded<T>(string name, Vector3 position, params Type[] components) where T : Behaviour
	{
		// The object is placed at the root, not under a level root. The caller's components come
		// before the walk script, the agent and the audio source.
		GameObject guarded = Place(name, position, null, components.Concat(new[] { typeof(T), typeof(NavMeshAgent), typeof(AudioSource) }).ToArray());
		// This is disabled during the build, before any frame runs. The engine stub starts and
		// updates only enabled behaviours, so the walk script gets neither Start nor Update until
		// something enables it.
		guarded.GetComponent<T>().enabled = false;
	}

	/// <summary>
	/// canvas is the static field shared with the other scene builders. It must be set before Label
	/// and Make place the UI under it below.
	/// </summary>
	static void Gameplay()
	{
		canvas = Make("Canvas", null);
		Script<AdsCallerManager>();
		Place("FPS Main", new Vector3(0, 0, -50), null, typeof(WeaponBehavior)).tag = "Player";
		// All twenty start markers sit at the origin.
		for (int i = 1; i <= 20; i++)
			Place("Level" + i + "FPSPos", new Vector3(0, 0, 0));
		foreach (string blood in new[] { "Blood_Rabbit", "Blood_Rabbit1", "Blood_Rabbit2", "Blood_Main", "Pig_Spawn", "Pig_Spawn1", "Pig_Spawn2", "Pig_Spawn3" })
			Place(blood, new Vector3(0, 0, 2));
		// The phases differ by 10 degrees so the point sets don't coincide. Waypoint gets 45, 90
		// and so on up to 360, and ZebraL5W gets 15 points every 24 degrees from 34.
		Points("Waypoint", 8, 0);
		Points("ZebraL5W", 15, 10);
		Points("PigW", 8, 20);
		Points("PigL3W", 8, 30);
		Points("PigL5W", 8, 40);
		Points("CrodileW", 4, 50);
		Points("CorocidleW", 4, 60);

		// Guarding sites: the predators' waypoints, 30 out, and what stands by each.
		Vector3 cowSite = At(0, 30), goatSite = At(180, 30), crocodileSite = At(270, 30), lionSite = At(90, 30);
		// The two pride sites sit at 225 and 315 degrees. Each sits 90 degrees from the cow, goat,
		// crocodile and lion sites on either side of it.
		Vector3 pride1Site = At(225, 30), pride2Site = At(315, 30);
		Place("LionL6W1", cowSite);
		Place("GoatL7W1", goatSite);
		Place("CrocodileL8W1", crocodileSite);
		// Two crocodile waypoints share one site.
		Place("Crocodile1L8W1", crocodileSite);
		Place("LionL8W1", lionSite);
		Place("Crocodile2L8W1", lionSite);
		Place("LionL9W1", pride1Site);
		for (int i = 2; i <= 5; i++)
			Place("Lion" + i + "L9W1", pride2Site + At(90 * i, 1));
		// Each guarded object stands 1 or 2 units further out along its site's own bearing. Here
		// that is 31 and 32 out at bearing 0.
		Guarded<CowWalkAI>("AttackingCowL6", cowSite + At(0, 1), typeof(Animation));
		Guarded<CowWalkAI>("AttackingCowL7", cowSite + At(0, 2), typeof(Animation));
		Guarded<CowWalkAI>("Lion2AttackingCowL6", lionSite + At(90, 1), typeof(Animation));
		Guarded<CowWalkAI>("CorocodileAttackingCowL8", crocodileSite + At(270, 1), typeof(Animation));
		Guarded<GoatWalkAI>("AttackingGoatL7", goatSite + At(180, 1), typeof(Animation));
		// Persons get an Animator where the other guarded objects get an Animation.
		Guarded<Personwalk>("Person1", pride1Site + At(225, 1), typeof(Animator));
		for (int i = 2; i <= 4; i++)
			Guarded<Personwalk>("Person" + i, pride2Site + At(90 * i + 45, 1), typeof(Animator));
		// Safety, 12 out: where the guarded animals and the persons walk.
		Place("CowPos1", At(45, 12));
		Place("GoatPos1", At(135, 12));
		Place("GoatPos2", At(160, 12));
		Place("Person1Pos1", At(225, 12));
		for (int i = 2; i <= 4; i++)
			Place("Person" + i + "Pos1", At(300 + 10 * i, 12));

		// All twenty roots are created inactive. They must exist before the Animal calls that
		// follow.
		levels = Enumerable.Range(1, 20).Select(i => Make("LevelObjects" + i, null, false)).ToArray();
		// Names repeat across levels, such as Pig in levels 3, 4, 10 and 11. Each copy is a
		// separate object under its own root.
		Animal<Rabbit1>(1, "Rabbit_L1", 90);
		Animal<Rabbit1>(2, "Rabbit1", 60);
		Animal<Rabbit2AI>(2, "Rabbit2", 120);
		Animal<PigAI>(3, "Pig", 45);
		Animal<Pig1AI>(3, "Pig1", 100);
		Animal<Pig2AI>(3, "Pig2", 160);
		Animal<Pig3AI>(3, "Pig3", 220);
		Animal<PigAI>(4, "Pig", 45);
		Animal<Pig1AI>(4, "Pig1", 100);
		Animal<Pig2AI>(5, "Pig2", 20);
		Animal<Pig3AI>(5, "Pig3", 60);
		Animal<Rabbit1>(5, "Rabbit1", 100);
		Animal<Zebra1AI>(5, "Zebra1", 140);
		Animal<Zebra2AI>(5, "Zebra2", 180);
		Animal<Zebra3AI>(5, "Zebra3", 220);
		Animal<Cow1AI>(5, "Cow1", 260);
		Animal<Cow2AI>(5, "Cow2", 300);
		Animal<LionAI>(6, "Lion", 40);
		Animal<PigMoveAI>(6, "AttackPig", 320);
		Animal<CrocodileAI>(7, "Crocodile", 220);
		Animal<LionAI>(7, "Lion", 40);
		Animal<CrocodileAI>(8, "Crocodile", 310);
		Animal<Lion2AI>(8, "Lion2A", 130);
		Pride(9, 3);
		// The distance is set at build time on the component Animal added.
		Animal<Lion3AI>(9, "Lion3A", 130).GetComponent<Lion3AI>().attackingAnimalDistance = 100;
		Animal<PigAI>(10, "Pig", 45);
		Animal<Rabbit1>(10, "Rabbit1", 100);
		Animal<Rabbit2AI>(10, "Rabbit2", 160);
		Animal<Rabbit1>(11, "Rabbit1", 100);
		Animal<Rabbit2AI>(11, "Rabbit2", 160);
		// NotHit replaces the Animal tag for these, but Show still lists them.
		Animal<PigAI>(11, "Pig", 45, "NotHit");
		Animal<LionWalkAIO>(11, "LionWalkAIO", 270, "NotHit");
		Animal<Crocodile1AI>(12, "Crocodile1", 90);
		Animal<Crocodile2AI>(12, "Crocodile2", 180);
		Animal<NewCrocodileAI>(12, "CrocodileN", 270);
		Animal<CrocodileAI>(13, "Crocodile", 310);
		Animal<Crocodile1Attack>(13, "Crocodile1Attack", 230);
		Animal<Crocodile2Attack>(13, "Crocodile2Attack", 50);
		Animal<Lion2AI>(13, "Lion2A", 130);
		Animal<Rabbit1>(14, "Rabbit1", 100);
		Animal<Rabbit2AI>(14, "Rabbit2", 160);
		Animal<DeerAi>(14, "Deer", 220).GetComponent<DeerAi>().newtarget = 2;
		Pride(15, 3);
		Animal<BonusAnimal>(16, "BonusAnimal", 40);
		Animal<Goat1AI>(16, "Goat1", 100, "NotHit");
		Animal<Goat2AI>(16, "Goat2", 160, "NotHit");
		Animal<Rabbit1>(16, "Rabbit1", 220, "NotHit");
		Animal<Rabbit2AI>(16, "Rabbit2", 280, "NotHit");
		for (int level = 17; level <= 19; level++)
			Pride(level, 3);
		Pride(20, 5);

		// The GameManager is made after levels is filled, so LevelObjects receives the twenty
		// roots.
		GameManager game = Script<GameManager>();
		game.LevelObjects = levels;
		game.objectivePanel = Make("ObjectivePanel", canvas);
		// There is one objective per level, all active, under the objective panel.
		game.Objectives = Enumerable.Range(1, 20).Select(i => Make("Objective" + i, game.objectivePanel)).ToArray();
		game.score = Label("Score", canvas);
		game.pausepanel = Make("PausePanel", canvas, false);
		game.failedPanel = Make("FailedPanel", canvas, false);
		game.missCatchText = Make("AnimalEscaped", game.failedPanel, false);
		game.completePanel = Make("CompletePanel", canvas, false);
		game.finalscore = Label("Score", game.completePanel);
		game.finalgold = Label("Gold", game.completePanel);
		game.rateusPanel = Make("RatePanel", canvas, false);
		game.pnlStaminaOut = Make("StaminaPanel", canvas, false);
		game.LevelS1 = Make("LevelS1", null, false);
		game.LevelS2 = Make("LevelS2", null, false);
		game.RainCamera = Make("RainCamera", null, false);
		game.rainsound = Make("RainSound", null, false);
		game.DirectionLght = Make<Light>("DirectionalLight", null);

		TimeControl timer = Script<TimeControl>();
		timer.TimeObj = Make("Timer", canvas, false);
		timer.Timetxt = Label("Seconds", timer.TimeObj);
		GameObject health = Make("Health", canvas);
		// Program.Show finds this tag and reads child 0's Slider. HealthSlider must therefore stay
		// this object's first child.
		health.tag = "SliderPK";
		Make<Slider>("HealthSlider", health, false).GetComponent<Slider>().value = 1;
		Make<Image>("BloodPerson", canvas).GetComponent<Image>().enabled = false;
		Place("Water", new Vector3(0, 0, 0), null, typeof(Renderer), typeof(ScrollUV));
	}

	/// <summary>Lion1Special .. LionNSpecial, each 40 degrees or more round from the waypoint it walks to.</summary>
	static void Pride(int level, int lions)
	{
		Animal<Lion1Special>(level, "Lion1Special", 185);
		Animal<Lion2Special>(level, "Lion2Special", 355);
		Animal<Lion3Special>(level, "Lion3Special", 275);
		// lions is compared only with 5. Any other count gives the first three lions.
		if (lions == 5)
		{
			Animal<Lion4Special>(level, "Lion4Special", 15);
			Animal<Lion5Special>(level, "Lion5Special", 255);
		}
	}
}
