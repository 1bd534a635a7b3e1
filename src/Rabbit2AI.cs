/*
 * Moves a rabbit between scene waypoints with a NavMeshAgent, choosing to walk, run or idle from
 * its distance to the player. Start collects the waypoints, the player and the blood effect. Each
 * Update first consumes the class-wide hitStatus flag through ApplyDamage and then steers while
 * BulletHit is 1. If the player came within 20 units and is now 40 or more away, most levels are
 * marked failed. From BulletHit 2 on, Update plays the death animation, reports one kill, spawns
 * blood once and destroys the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Rabbit2AI : MonoBehaviour
{
	NavMeshAgent agent;
	public AudioClip Attacksound;
	public GameObject[] Targets;
	public Transform targetPosition;
	float distance;
	public float Speed = 1;
	public float attacktime = 15;
	/// <summary>
	/// 1 means alive and steering. ApplyDamage raises it to 2, which switches Update to the death
	/// block.
	/// </summary>
	public int BulletHit = 1;
	public GameObject Player;
	public float PlayerDistance;
	/// <summary>
	/// Frame countdown to the next waypoint pick. It is reset to 100–199, so at 60 fps a target is
	/// kept for about 1.7 to 3.3 seconds.
	/// </summary>
	public int timethink;
	public bool run;
	int index;
	public static float health = 0;

	public Transform BloodSpawn;
	public GameObject Blood;

	float fireCounter;
	public float fireDelay;
	bool togle;

	/// <summary>
	/// Set the first time the player comes closer than 20 units and never cleared. The fail check
	/// in Update applies only after that.
	/// </summary>
	bool farTrigger;

	/// <summary>
	/// Static, so every Rabbit2AI instance shares it. The first instance to update after it becomes
	/// 1 applies the hit and clears it.
	/// </summary>
	public static int hitStatus;


	bool bloodT;


	bool flagy;
	void Start()
	{
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag("Player");

		// Both are reassigned here, so Inspector values for Blood and BloodSpawn are replaced. All
		// instances share the single spawn object found by name.
		Blood = Resources.Load("ParticleBloodTalrera", typeof(GameObject)) as GameObject;
		BloodSpawn = GameObject.Find("Blood_Rabbit2").transform;


		// Level 11 uses fifteen ZebraL5W waypoints, levels 5 and 10 use the first eight of them,
		// and other levels use Waypoint1 to Waypoint8. Each name must exist in the scene, because
		// picked entries are dereferenced without a check.
		if(PlayerPrefs.GetInt("Level") == 11){
				Targets = new GameObject[15];
		for (int i = 0; i < Targets.Length; i++)
		{
			Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
		}
		}
		else{
				Targets = new GameObject[8];

				for (int i = 0; i < Targets.Length; i++)
		{
			if(PlayerPrefs.GetInt("Level") == 5){
					Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
			}
			else if(PlayerPrefs.GetInt("Level") == 10){
					Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
			}
			else{
					Targets[i] = GameObject.Find("Waypoint" + (i + 1));
			}
		
		}
		}
		
		
		agent = GetComponent<NavMeshAgent>();
	}
	void Update()
	{
		if (Rabbit2AI.hitStatus == 1)
		{
			ApplyDamage();
			Rabbit2AI.hitStatus = 0;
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
					targetPosition = Targets[index].transform;
					Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
					// The lerp factor is deltaTime × 10, so at 60 fps about a sixth of the
					// remaining turn is made each frame.
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);
				}
				else
				{
					timethink--;

			
					distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);


					// Within 1 unit of the target, the agent is parked on its own position and
					// idles until the timer expires.
					if (distance < 1)
					{
						
						gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
						agent.speed = 0;
						agent.SetDestination(this.transform.position);
					}
					else
					{
						Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
						this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 1);

						gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
						agent.speed = 1;
						agent.SetDestination(targetPosition.transform.position);
						// agent.transform is this object's transform, so LookAt replaces the
						// lerped rotation set just above in the same frame.
						agent.transform.LookAt(targetPosition.transform.position);
					}
				}
			}
			else if (PlayerDistance < 30 && PlayerDistance > 20)	
			{
				if (timethink <= 0)
				{
					timethink = Random.Range(100, 200);
					index = Random.Range(0, Targets.Length);
					targetPosition = Targets[index].transform;
					Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);
				}
				else
				{
					Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);

					timethink--;

					distance = Vector3.Distance(targetPosition.position, this.transform.position);
					gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
					agent.speed = 4.5f;
					agent.SetDestination(targetPosition.transform.position);
					agent.transform.LookAt(targetPosition.transform.position);

				}
			}

			else if (PlayerDistance < 20)
			{
				farTrigger = true;
				// Near the player, a new target is picked at 20 instead of 0. A timer reset to 150
				// therefore keeps its target for about 130 frames.
				if (timethink <= 20)
				{
					print("20IF");
					timethink = Random.Range(100, 200);
					index = Random.Range(0, Targets.Length);
					targetPosition = Targets[index].transform;
					Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);
				}
				else
				{
					Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
					this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);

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
				targetPosition = Targets[index].transform;
				Quaternion targetrotation = Quaternion.LookRotation((targetPosition.position - this.transform.position).normalized);
				this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetrotation, Time.deltaTime * 10);
			}
		}


		// Levels 10, 11 and 14 are exempt. The return also skips the death block for this frame.
		if(farTrigger && PlayerDistance >= 40){
			if(PlayerPrefs.GetInt("Level") != 10 && PlayerPrefs.GetInt("Level") != 11 &&  PlayerPrefs.GetInt("Level") != 14){
				GameManager._instance.LevelFailedStatus = 1;
				GameManager._instance.missCatchAnimal = true;
				return;
			}
		}




		// Runs every frame while dead until the object is destroyed 1.5 s later; togle plays the
		// sound on the first of them only, and only with sound on.
		if (BulletHit >= 2)
		{

			if (togle == true && PlayerPrefs.GetString("SoundOn") == "True")
			{
				GetComponent<AudioSource>().PlayOneShot(Attacksound);
			}

			agent.speed = 0;
			gameObject.GetComponent<Animation>().CrossFade("death", 1.0f);
			Destroy(gameObject, 1.5f);


			if(flagy == false){
				scoreManage();
				flagy = true;

			}
			

			// This Invoke is queued again on every dead frame, and bloodT lets only the first call
			// spawn blood.
			Invoke("bloodhity", 1.2f);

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
		// BulletHit is capped at 2. On level 16, a hit fails the level instead, and the rabbit
		// stays alive.
		if (BulletHit < 2)
		{

			if(PlayerPrefs.GetInt("Level") == 16){
				GameManager._instance.LevelFailedStatus = 1;
			}
			else{
					BulletHit++;

			}
		}
		Debug.Log("Got hit");
	}


	public void bloodhity(){
		
		if(bloodT == false)
		{
			Instantiate(Blood, BloodSpawn.position, Quaternion.identity);
			bloodT = true;
		}


		
	}

	void scoreManage()
	{
		GameManager._instance.killCounterStatus = 1;

	}
}
