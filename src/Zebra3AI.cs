/*
 * Sends a zebra along fifteen scene waypoints, ZebraL5W1 to ZebraL5W15, using a NavMeshAgent. It
 * switches between idle, walk and run by distance to the player until it is shot. Each Update
 * first turns the class-wide hitStatus flag into an ApplyDamage call. Then it either steers while
 * BulletHit is 1, or from 2 on runs the death sequence, which reports one kill to GameManager and
 * destroys the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Zebra3AI : MonoBehaviour
{
	NavMeshAgent agent;
	public AudioClip Attacksound;
	public GameObject[] Targets;
	public GameObject targetPosition;
	public float Speed = 1;
	public float attacktime = 15;
	/// <summary>
	/// 1 is the living state. Any hit pushes it to 2 or more, which keeps the death branch
	/// selected.
	/// </summary>
	public int BulletHit = 1;
	public GameObject Player;
	public float PlayerDistance;
	/// <summary>
	/// Decremented once per frame and refilled with 100–199 when a new waypoint is picked, which is
	/// about 1.7 to 3.3 seconds at 60 fps.
	/// </summary>
	public int timethink;
	public bool run;
	int index;
	float distance;
	public static float health = 0;




	public Transform BloodSpawn;
	public GameObject Blood;

	float fireCounter;
	public float fireDelay;
	bool togle;

	bool farTrigger;

	/// <summary>
	/// One flag for all Zebra3AI instances, distinct from the other zebra classes. The first
	/// instance to update after it is set applies the hit and resets it.
	/// </summary>
	public static int hitStatus;


	bool flagy;

	void Start()
	{
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;

		Player = GameObject.FindGameObjectWithTag("Player");

		Targets = new GameObject[15];

		for (int i = 0; i < Targets.Length; i++)
		{
			// Every name must resolve in the scene, since the chosen entry is dereferenced without
			// a check.
			Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
		}
		agent = GetComponent<NavMeshAgent>();
	}
	void Update()
	{
		if (Zebra3AI.hitStatus == 1)
		{
			ApplyDamage();
			Zebra3AI.hitStatus = 0;
		}
		fireCounter += Time.deltaTime;
		PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);

		if (BulletHit == 1)
		{
			if (PlayerDistance > 30)
			{
				if (timethink <= 0)
				{
					timethink = Random.Range(100, 200);
					index = Random.Range(0, Targets.Length);
					targetPosition = Targets[index];
				}
				else
				{
					timethink--;

					distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);


					// At less than 1 unit from the target, the agent is held on its own position
					// and idles until the timer expires.
					if (distance < 1)
					{
						gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
						agent.speed = 0;
						agent.SetDestination(this.transform.position);
					}
					else
					{
						gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
						agent.speed = 1;
						agent.SetDestination(targetPosition.transform.position);
						agent.transform.LookAt(targetPosition.transform.position);
					}
				}
			}
			else if (PlayerDistance < 30 && PlayerDistance > 20)	
			{
				// When the timer runs out, a target is picked that frame, and movement toward it
				// starts on the next frame.
				if (timethink <= 0)
				{
					timethink = Random.Range(100, 200);
					index = Random.Range(0, Targets.Length);
					targetPosition = Targets[index];
				}
				else
				{
					timethink--;

					distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
					gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
					agent.speed = 4.5f;
					agent.SetDestination(targetPosition.transform.position);
					agent.transform.LookAt(targetPosition.transform.position);

				}
			}

			else if (PlayerDistance < 20)
			{
				farTrigger = true;
				// Here a new waypoint is picked at 20 rather than 0, so a reset to 150 holds its
				// target for about 130 frames.
				if (timethink <= 20)
				{
					print("20IF");
					timethink = Random.Range(100, 200);
					index = Random.Range(0, Targets.Length);
					targetPosition = Targets[index];
				}
				else
				{
					timethink--;

					distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
					gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
					agent.speed = 4.5f;
					agent.SetDestination(targetPosition.transform.position);
					agent.transform.LookAt(targetPosition.transform.position);
				}
			}
			else if (this.transform.position == targetPosition.transform.position)
			{
				index = Random.Range(0, Targets.Length);
				targetPosition = Targets[index];
			}
		}

		else if (BulletHit >= 2)
		{

			// Runs every frame until Destroy takes effect 2.1 s later; togle plays the sound on
			// the first of them only, and only with sound on.
			if (togle == true && PlayerPrefs.GetString("SoundOn") == "True")
			{
				GetComponent<AudioSource>().PlayOneShot(Attacksound);
			}

			agent.speed = 0;
			gameObject.GetComponent<Animation>().CrossFade("death", 1.0f);
			Destroy(gameObject, 2.1f);


			// flagy keeps this block, which runs every frame until destruction, to a single kill
			// report.
			if(flagy == false){
				scoreManage();
				flagy = true;

			}
			

			// Kinematic mode stops physics from moving the body while the death animation plays.
			this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			if (togle == true)
			{
				togle = false;
			}
		}
	}

	public void ApplyDamage()
	{

		print("sdsdsdsds");
		BulletHit++;
		Debug.Log("Got hit");
	}

	void scoreManage()
	{
		GameManager._instance.killCounterStatus = 1;

	}
	}
