/*
 * Drives one animal across fifteen named waypoints with a NavMesh agent and handles its death.
 * Each frame it measures the distance to the player and picks a speed band: slow wandering beyond
 * 30 units and running at 4.5 closer in. timethink is a frame countdown that triggers a fresh
 * random waypoint when it expires. A hit arrives through the static hitStatus, which the first
 * instance to update consumes by calling ApplyDamage. When BulletHit reaches 2, the agent stops,
 * the death animation plays and the object is destroyed after 2.5 seconds.
 */
using UnityEngine;

public class Goat2AI : MonoBehaviour 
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
	/// Class-wide flag: because it is static, a single hit report reaches only one instance,
	/// whichever updates first.
	/// </summary>
	public static int hitStatus;

	void Start () 
	{
		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		// Fixed at fifteen slots; any name not found in the scene leaves a null entry.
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
			// A BulletHit of 1 means the animal is alive; ApplyDamage raising it to 2 switches
			// Update to the death branch.
			if (BulletHit == 1)
			{
			// Far band: speed 1, with an idle clip once within 1 unit of the waypoint. The two
			// nearer bands run at 4.5 and never idle. A distance of exactly 20 or 30 falls through
			// to the last position test.
			if (PlayerDistance > 30)
				{
					if (timethink <= 0) {
						
						// The int form of Random.Range excludes 200, so the countdown is 100 to
						// 199 frames.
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
				// Resetting at 20 instead of 0 shortens each target here to 80 to 179 frames.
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
				// togle is cleared after the first pass, so the sound plays once even though this
				// branch runs every frame until destruction.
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
			
			// Level 16 treats any hit as failing the level and leaves the animal alive.
			if (PlayerPrefs.GetInt ("Level") == 16) {
				GameManager._instance.LevelFailedStatus = 1;
			} else {
				BulletHit++;
			}

		}
        Debug.Log("Got hit");

    }
}
