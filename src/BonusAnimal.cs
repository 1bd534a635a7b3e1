/*
 * Drives a wandering animal that picks random waypoints and moves to them with a NavMeshAgent,
 * changing animation and speed by its distance from the object tagged Player, until a hit kills
 * it. Start collects the waypoints and the agent. Each Update first applies any pending hit from
 * the shared static flag. It then either steers toward the current waypoint or, once BulletHit
 * reaches 2, plays the death animation and schedules destruction.
 */
using UnityEngine;

public class BonusAnimal : MonoBehaviour {
	NavMeshAgent agent;
	public float Speed = 1.0f;
	public AudioClip Attacksound;
	public float attacktime = 15.0f;
	public GameObject[] Targets;
	public GameObject targetPosition;
	public GameObject Player;
	public float PlayerDistance;
	/// <summary>
	/// Frames left before a new waypoint is drawn; unless set in the inspector it starts at 0, so
	/// the first Update in a movement band picks a target.
	/// </summary>
	public int timethink;
	/// <summary>
	/// Hit count starting at 1: a value of 1 means alive, and 2 or more means dying.
	/// </summary>
	public int BulletHit = 1;
	public bool run;
	int index;
	float distance;
	public Transform BloodSpawn;
	public GameObject Blood;
	float fireCounter;
	public float fireDelay;
	bool togle;
	bool farTrigger;
	/// <summary>
	/// Static, so shared by every BonusAnimal: the first instance whose Update sees it at 1 takes
	/// the hit and clears it.
	/// </summary>
	public static int hitStatus;


	public static float health=0;
	// Use this for initialization
	void Start () 
	{
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		// Fixed 15 slots filled by name lookup with suffixes 1 to 15; any name not found in the
		// scene leaves null in its slot.
		Targets = new GameObject[15];
		for (int ZombieL=0;ZombieL<Targets.Length;ZombieL++)
		{
			Targets[ZombieL] = GameObject.Find("ZebraL5W" + (ZombieL+1));
		}
	agent = GetComponent<NavMeshAgent>();
}

void Update() 
{

	if (hitStatus == 1) {
		ApplyDamage ();
		hitStatus = 0;
	}
	fireCounter += Time.deltaTime;

	PlayerDistance = Vector3.Distance (Player.transform.position, transform.position);
	if (BulletHit == 1)
	{

		// Beyond 30 units from the player the animal walks at speed 1, and within 1 unit of its
		// waypoint it stops and plays idle.
		if (PlayerDistance > 30) 
		{
			if(timethink <=0)
			{
				// The integer Random.Range excludes its max, so this waits 100 to 199 frames, and
				// an index up to Targets.Length minus 1 stays in range.
				timethink = Random.Range (100, 200);
				index=Random.Range(0,Targets.Length);
				targetPosition = Targets[index];

			}
			else
			{
				timethink--;
				distance = Vector3.Distance (targetPosition.transform.position, transform.position);
				if(distance < 1)
				{
					
					gameObject.GetComponent<Animation>().CrossFade ("idle", .5f);
					agent.speed = 0.0f;
					agent.SetDestination (transform.position);
				}
				else
				{
					gameObject.GetComponent<Animation>().CrossFade ("walk", .5f);
					agent.speed = 1.0f;
					agent.SetDestination (targetPosition.transform.position);
					agent.transform.LookAt (targetPosition.transform.position);
				}

			}

			

		} 
		else if (PlayerDistance < 30 && PlayerDistance > 20) 
		{
			if(timethink <=0)
			{
				timethink = Random.Range (100, 200);
				index=Random.Range(0,Targets.Length);
				targetPosition = Targets[index];

			}
			else
			{
				timethink--;
				distance = Vector3.Distance (targetPosition.transform.position, transform.position);

				gameObject.GetComponent<Animation>().CrossFade ("run", .5f);
				agent.speed = 4.5f;
				agent.SetDestination (targetPosition.transform.position);
				agent.transform.LookAt (targetPosition.transform.position);
				
			}
			
		} 

		else if (PlayerDistance < 20) 
		{
			farTrigger = true;

			// In this band the waypoint is redrawn once timethink falls to 20 rather than 0, so a
			// draw of 150 lasts 130 frames of running at 4.5.
			if(timethink <=20)
			{
				print("20IF");
				timethink = Random.Range (100, 200);
				index=Random.Range(0,Targets.Length);
				targetPosition = Targets[index];

			}
			else
			{
				timethink--;
				distance = Vector3.Distance (targetPosition.transform.position, transform.position);

				gameObject.GetComponent<Animation>().CrossFade ("run", .5f);
				agent.speed = 4.5f;
				agent.SetDestination (targetPosition.transform.position);
				agent.transform.LookAt (targetPosition.transform.position);
				
			}
			
		}



		else if(transform.position == targetPosition.transform.position) 
		{

			index=Random.Range(0,Targets.Length);
			targetPosition = Targets[index];
		}
	}
	else if (BulletHit >= 2)
	{
		// This branch runs every frame until the delayed Destroy removes the object, and the
		// kinematic Rigidbody stops physics from moving the body.
		agent.speed = 0.0f;
		gameObject.GetComponent<Animation>().CrossFade ("death", 1.0f);
		Destroy (gameObject, 1.5f);
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		if(togle)
		{
			togle = false;
		}
    }

}
/// <summary>
/// Update calls this when hitStatus is 1, before it checks BulletHit, so one call takes BulletHit
/// from 1 to 2 and the death branch runs in that same Update.
/// </summary>
public void ApplyDamage()
	{
		print ("sdsdsdsds");
		BulletHit++;

		Debug.Log ("Got hit");
	}
}
