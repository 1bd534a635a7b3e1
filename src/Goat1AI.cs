/*
 * Moves one animal between waypoints on a NavMesh at a speed chosen by the player's distance, and
 * plays its death when shot. Start finds the player by tag and fifteen waypoint objects by name.
 * Update counts timethink down once per frame and picks a random waypoint whenever it runs out.
 * The static hitStatus lets another script report a hit without a reference: the first instance to
 * update afterwards calls ApplyDamage and clears it. Once BulletHit reaches 2, the animal stops,
 * plays its death clip and is destroyed 2.5 seconds later.
 */
using UnityEngine;

public class Goat1AI : MonoBehaviour 
{
	private NavMeshAgent agent;
    public static float health = 0;
    public AudioClip Attacksound;
    public GameObject[] Targets;
	public float Speed = 1f;
	public float attacktime = 15f;
	public GameObject targetPosition;
	public GameObject Player;
	public float PlayerDistance;
	public int timethink;
	public int BulletHit =1;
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
	/// Static, so it is shared by every instance of this class, and one signal damages only the
	/// instance that reads it first.
	/// </summary>
	public static int hitStatus;

	void Start () 
	{
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		// All fifteen names must exist in the scene, because GameObject.Find returns null for a
		// missing one.
		Targets = new GameObject[15];
		for (int i = 0; i < Targets.Length; i++) {
			Targets [i] = GameObject.Find ("ZebraL5W" + (i+1));
		}

		agent = GetComponent<NavMeshAgent>();


	}
	
	// Update is called once per frame
	void Update () 
	{
		if (hitStatus == 1) {
			ApplyDamage ();
			hitStatus = 0;
		}
			


			fireCounter += Time.deltaTime;


			PlayerDistance = Vector3.Distance (Player.transform.position, this.transform.position);
			// BulletHit starts at 1, meaning alive; 2 or more means dead.
			if (BulletHit == 1)
			{
			// Beyond 30 units the animal wanders at speed 1 and idles within 1 unit of its
			// waypoint. Between 20 and 30, and under 20, it runs at 4.5 without stopping. At
			// exactly 20 or 30 none of these ranges match, and only the final position check runs.
			if (PlayerDistance > 30)
				{
					if (timethink <= 0) {
						
						// Random.Range with ints excludes the upper bound, so a waypoint is kept
						// for 100 to 199 frames.
						timethink = Random.Range (100, 200);
						index = Random.Range (0, Targets.Length);

						targetPosition = Targets [index];

					} else {
						timethink--;

						distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
						if (distance < 1) {
							this.gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
							agent.speed = 0f;
							agent.SetDestination (this.transform.position);
						} else {
							this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
							agent.speed = 1f;	

							agent.SetDestination (targetPosition.transform.position);
							agent.transform.LookAt (targetPosition.transform.position);
						}
					}


				} 
			else if (PlayerDistance < 30 && PlayerDistance > 20)
				{
					if (timethink <= 0) {
						timethink = Random.Range (100, 200);
						index = Random.Range (0, Targets.Length);
						targetPosition = Targets [index];
					} else {
						timethink--;

						distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
							this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
							agent.speed = 4.5f;	
							agent.SetDestination (targetPosition.transform.position);
							agent.transform.LookAt (targetPosition.transform.position);
					}

				}
			else if (PlayerDistance < 20)
			{
				farTrigger = true;
				// The near branch picks a new target at 20 rather than 0, so each target lasts 80
				// to 179 frames.
				if (timethink <= 20) {
					print ("20IF");
					timethink = Random.Range (100, 200);
					index = Random.Range (0, Targets.Length);
					targetPosition = Targets [index];
				} else {
					timethink--;

					distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
						this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
						agent.speed = 4.5f;	
						agent.SetDestination (targetPosition.transform.position);
						agent.transform.LookAt (targetPosition.transform.position);
				}
			}
			else if (this.transform.position == targetPosition.transform.position)
			{
				index = Random.Range (0, Targets.Length);
				targetPosition = Targets [index];
			}


			}
		else if (BulletHit >= 2)
		{
				// togle limits the death sound to the first dead frame; the rest of this branch
				// repeats every frame until the object is gone.
				if (togle && PlayerPrefs.GetString ("SoundOn") == "True") {
					this.gameObject.GetComponent<AudioSource> ().PlayOneShot (Attacksound);
				}
				agent.speed = 0f;
			    this.gameObject.GetComponent<Animation>().CrossFade("death", 1f);
				Destroy (this.gameObject, 2.5f);
				this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				
				if (togle) {
					togle = false;

				}
			
		}
	}
    public void ApplyDamage()
    {
		print ("sdsdsdsds");
		if (BulletHit < 2) {
			
			// On level 16 a hit fails the whole level at once instead of killing the animal.
			if (PlayerPrefs.GetInt ("Level") == 16) {
				GameManager._instance.LevelFailedStatus = 1;
			} else {
				BulletHit++;
			}

		}
        Debug.Log("Got hit");

    }
}
