/*
 * Runs one animal's behaviour on a NavMeshAgent, with BulletHit as the state. At 1 it moves
 * between eight named waypoints, slower the farther the player is. At 2 it either runs to a
 * waypoint or, inside 15 units, charges the player and eats into the health slider. At 3 it dies,
 * flags a kill to GameManager and is destroyed. Update first turns a set static hitStatus into an
 * ApplyDamage call, then handles distance, movement and failure checks in that order. Start fills
 * the references first, with Pig_Spawn2 as the blood spawn point.
 */
using System;
using UnityEngine;

/// <summary>
/// Wanders between waypoints and charges the player once wounded
/// </summary>
public class Pig2AI : MonoBehaviour
{
	public float Speed = 1.0f;
	public float attacktime = 15.0f;
	private NavMeshAgent agent; // a Unity thing Thats needed to get target reference
	public AudioClip Attacksound; //The attack sound clip assigned to the AI Unit obviously
	public GameObject[] Targets;
	public GameObject targetPosition,Player;
	public float PlayerDistance;
	public int timethink;
	public bool run;
	private int index;
	private float distance;
	public Transform pigSpawn;
	public GameObject Blood,BloodSpawn;
	private float fireCounter;
	public float fireDelay;
	/// <summary>
	/// 1 means unhurt, 2 wounded, 3 dead; ApplyDamage is what raises it, and it stops at 3.
	/// </summary>
	public int BulletHit = 1;
	private bool togle;
	/// <summary>
	/// Set once the player gets within 20 units while unhurt and never reset; from then on the
	/// escape check below can fail the level.
	/// </summary>
	private bool farTrigger;
	/// <summary>
	/// Shared by all instances of this class, so a single set of the flag damages only the one
	/// whose Update reaches it first.
	/// </summary>
	public static int hitStatus;
	GameObject SliderParentObj, Slider;
	bool bloodT;
	bool flagy;

	public  static float health = 0;
	// Use this for initialization
	void Start ()
	{	
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		// If nothing has the SliderPK tag, Slider stays null; its first child is switched on here
		// so the health bar shows.
		SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
		if (SliderParentObj != null) {
			SliderParentObj.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Slider = SliderParentObj.gameObject.transform.GetChild (0).gameObject;
		}
		Blood = (GameObject)Resources.Load ("ParticleBloodTalrera", typeof(GameObject));
		BloodSpawn = GameObject.Find ("BloodPerson");
		pigSpawn = GameObject.Find ("Pig_Spawn2").transform;
		Targets = new GameObject[8];
		for (int i = 0; i < Targets.Length; i++) {
			if (PlayerPrefs.GetInt ("Level") == 3) {
				Targets [i] = GameObject.Find ("PigW" + (i + 1));
			} else if (PlayerPrefs.GetInt ("Level") == 5) {
				Targets [i] = GameObject.Find ("PigL5W" + (i + 1));
			}else if (PlayerPrefs.GetInt ("Level") == 4) {
				Targets [i] = GameObject.Find ("PigL3W" + (i + 1));
			}
		}
		agent = GetComponent<NavMeshAgent>(); // a Unity thing Thats needed to get target reference
	}
	// Update is called once per frame
	void Update () {
		if (hitStatus == 1) {
			ApplyDamage ();
			hitStatus = 0;
		}
		fireCounter += Time.deltaTime;
		PlayerDistance = Vector3.Distance (Player.transform.position, this.transform.position);
		if (BulletHit == 1) {
			// Speed by distance: over 30, walk at 1, or idle once within 1 unit of the waypoint;
			// between 20 and 30, run at 4.5; under 20, run at 5.5.
			if (PlayerDistance > 30f) {
				if (timethink <= 0) {
					timethink = UnityEngine.Random.Range (100, 200);
					index = UnityEngine.Random.Range (0, Targets.Length);
					targetPosition = Targets [index];
				}else{
					timethink--;
					distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
					if (distance < 1) {
						this.gameObject.GetComponent<Animation>().CrossFade("idle",.5f);
						agent.speed = 0f;
						agent.SetDestination(this.transform.position);
					} else {
						this.gameObject.GetComponent<Animation>().CrossFade ("walk",.5f);
						agent.speed = 1f;
						agent.SetDestination (targetPosition.transform.position);
						agent.transform.LookAt (targetPosition.transform.position);

					}
				}
			} else if (PlayerDistance < 30f && PlayerDistance > 20f) {
				if (timethink <= 0) {
					timethink = UnityEngine.Random.Range (100, 200);
					index = UnityEngine.Random.Range (0, Targets.Length);
					targetPosition = Targets [index];
				} else {
					timethink--;
					distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
					this.gameObject.GetComponent<Animation>().CrossFade ("run",.5f);
					agent.speed = 4.5f;
					agent.SetDestination (targetPosition.transform.position);
					agent.transform.LookAt (targetPosition.transform.position);
				}
			} else if (PlayerDistance < 20f) {
				farTrigger = true;
				// The closer band reloads once the countdown hits 20, not 0, so the pig switches
				// waypoint after 80 to 179 frames instead of 100 to 199.
				if (timethink <= 20) {
					print ("20IF");
					timethink = UnityEngine.Random.Range (100, 200);
					index = UnityEngine.Random.Range (0, Targets.Length);
					targetPosition = Targets [index];
				} else {
					timethink--;
					distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
					this.gameObject.GetComponent<Animation>().CrossFade ("run",.5f);
					agent.speed = 5.5f;
					agent.SetDestination (targetPosition.transform.position);
					agent.transform.LookAt (targetPosition.transform.position);
				}
			}else if (this.transform.position == targetPosition.transform.position) {
				index = UnityEngine.Random.Range (0, Targets.Length);
				targetPosition = Targets [index];
			}
		}
		if (farTrigger && PlayerDistance >= 40f && PlayerPrefs.GetInt("Level") != 5) { //if pig getaway by attacking or going too far then failed
			GameManager._instance.LevelFailedStatus = 1;
			GameManager._instance.missCatchAnimal = true;
		}

		//run immedatetly when attack
		if (BulletHit >= 2 && BulletHit < 3) {
			// A reload of 50 to 59 frames gives the wounded pig quicker waypoint changes than the
			// unhurt 100 to 199.
			if (timethink <= 0) {
				timethink = UnityEngine.Random.Range (50, 60);
				index = UnityEngine.Random.Range (0, Targets.Length);
				targetPosition = Targets [index];
			} else {
				if (PlayerDistance < 15f) {
					// Within 4 units the pig is on top of the player: hit animation, health drain,
					// and the BloodPerson overlay, which each frame's Invoke schedules OffBlood to
					// clear one second later.
					if (PlayerDistance <= 4f) {
						print("sdsds");
						this.gameObject.GetComponent<Animation>().CrossFade ("getHit",.1f);
						// The health bar loses 0.48 per second of game time. Starting from 1, it
						// needs under 2 seconds to reach the 0.1 fail threshold.
						Slider.GetComponent<UnityEngine.UI.Slider> ().value -= 0.48f * Time.deltaTime;
						BloodSpawn.gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
						Invoke ("OffBlood", 1f);
						if (Slider.GetComponent<UnityEngine.UI.Slider> ().value <= 0.1) {
							GameManager._instance.LevelFailedStatus = 1;
						}
					} else {
						this.gameObject.GetComponent<Animation>().CrossFade ("run",.1f);
					}
					agent.SetDestination (Player.transform.position);
					agent.speed = 4.5f;
					transform.LookAt (Player.transform.position);
					// fireDelay is 2.11 seconds from Start, so with fireCounter summing deltaTime
					// the sound repeats about every 127 frames at 60 per second while the chase
					// lasts.
					if (fireCounter > fireDelay) {
						if (PlayerPrefs.GetString ("SoundOn") == "True") {
							this.gameObject.GetComponent<AudioSource> ().PlayOneShot (Attacksound);
						}
						fireCounter = 0;
					}
				} else {
					timethink--;
					distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
					this.gameObject.GetComponent<Animation>().CrossFade ("run",.5f);
					agent.speed = 5f;
					agent.SetDestination (targetPosition.transform.position);
					agent.transform.LookAt (targetPosition.transform.position);
				}
			}
		}
		// Dead state. This block runs every frame until the object is destroyed 1.5 seconds later,
		// so togle, flagy and bloodT keep the sound (with sound on), the score update and the
		// blood effect to one time each.
		if (BulletHit >= 3) {
			if (togle && PlayerPrefs.GetString("SoundOn") == "True") {
				this.gameObject.GetComponent<AudioSource> ().PlayOneShot (Attacksound);
			}
			agent.speed = 0f;
			this.gameObject.GetComponent<Animation> ().CrossFade ("death",1f);
			Destroy (this.gameObject, 1.5f);
			if (!flagy) {
				scoreManage ();
				flagy = true;
			}
			Invoke("bloodhity",1.4f);
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			if (togle) {
				togle = false;
			}
		}

	}
	/// <summary>
	/// Called once per hit; only the step from 2 to 3 lowers killCounter, and calls at 3 leave
	/// BulletHit unchanged.
	/// </summary>
	public void ApplyDamage () {

		print ("sdsdsdsds");
		if (BulletHit < 3) {
			BulletHit++;
			if (BulletHit >= 3) {
				GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
				print ("GameManager._instance.killCounter" + GameManager._instance.killCounter);
			}
		}
		Debug.Log ("Got hit");
	}
	/// <summary>
	/// Creates one copy of the blood particle prefab at Pig_Spawn2, however many times the dead
	/// state has invoked it.
	/// </summary>
	public void bloodhity(){
		if (!bloodT) {
		Instantiate (Blood, pigSpawn.position, Quaternion.identity);
			bloodT = true;
		}
	}
	void scoreManage () {
		GameManager._instance.killCounterStatus = 1;
	}
	void OffBlood () {
		BloodSpawn.gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;

	}
}
