/*
 * Drives a navmesh animal that roams waypoints, flees harder as the player approaches, and dies
 * from a single hit. Start loads the blood prefab, finds the Blood_Rabbit1 spawn point and fills
 * Targets with waypoint objects chosen by the PlayerPrefs level. Update turns the static hitStatus
 * into an ApplyDamage call, moves the animal through distance bands while unhurt, enforces the
 * escape rule, and runs the death sequence once BulletHit reaches 2. Death reports to
 * GameManager._instance through killCounterStatus and schedules bloodhity for the particle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rabbit1 : MonoBehaviour
{


    private UnityEngine.NavMeshAgent agent;
	public float Speed = 1f;
	public float attacktime = 15f;	
	public AudioClip Attacksound;
    public int BulletHit = 1;
    public GameObject[] Targets;
    public Transform targetPosition;
    public GameObject Player;
    public float PlayerDistance;
    public int timethink;
    public bool run;
    private int index;
    private float distance;


    public Transform BloodSpawn;
    public GameObject Blood;
    private float fireCounter;
    public float fireDelay;
    static public float health = 0;
    bool togle;
    bool farTrigger;
    /// <summary>
    /// Static, so it is shared by every Rabbit1. The first instance whose Update sees 1 takes the
    /// hit and clears it for the rest.
    /// </summary>
    public static int hitStatus;
    bool bloodT;

    bool flagy;
    

    // Use this for initialization
    void Start()
	{
        togle = true;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        Blood = (GameObject)Resources.Load("ParticleBloodTalrera", typeof(GameObject));
        BloodSpawn = GameObject.Find("Blood_Rabbit1").transform;

        // Level 11 uses fifteen ZebraL5W waypoints, and levels 5 and 10 use the first eight of
        // that series. Every other level uses Waypoint1 to Waypoint8.
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            Targets = new GameObject[15];
            for (int i = 0; i < Targets.Length; i++)
            {

                Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));

            }
        }
        else
        {
            Targets = new GameObject[8];
            for (int i = 0; i < Targets.Length; i++)
            {
                if (PlayerPrefs.GetInt("Level") == 5)
                {
                    Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
                }
                else if (PlayerPrefs.GetInt("Level") == 10)
                {
                    Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
                }
                else
                {
                    Targets[i] = GameObject.Find("Waypoint" + (i + 1));
                }

            }
        }
       


        agent = this.GetComponent<UnityEngine.NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        if (BulletHit == 1)
        {
            // The bands form an else-if chain: beyond 30 units it walks at speed 1, and between 20
            // and 30 it runs at 4.5. Under 20 it also runs at 4.5 but repicks its waypoint when
            // timethink falls to 20.
            if (PlayerDistance > 30)
            {
                if (timethink <= 0)
                {
                    timethink = UnityEngine.Random.Range(100, 200);
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    targetPosition = Targets[index].transform;
                    // Quaternion.Lerp with t of deltaTime times 10 turns the rabbit part way
                    // toward the new waypoint. At 60 frames per second that is about a sixth of
                    // the remaining angle per frame.
                    Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                    transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);
                }

                else
                {
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    // Within 1 unit of the waypoint it idles, setting its own position as
                    // destination to halt the agent.
                    if (distance < 1)
                    {
                        this.gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;
                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {

                        Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                        transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 1.0f);
                        this.gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                        agent.speed = 1f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }
            }
            else if (PlayerDistance < 30 && PlayerDistance > 20)
            {
                if (timethink <= 0)
                {
                    timethink = UnityEngine.Random.Range(100, 200);
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    targetPosition = Targets[index].transform;
                    Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                    transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);
                }

                else
                {
                    Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                    transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.position, this.transform.position);
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 4.5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                }
            }
            else if (PlayerDistance < 20)
            {
                farTrigger = true;
                // With the threshold at 20, a draw of 100 to 199 gives 80 to 179 frames of running
                // before the next pick.
                if (timethink <= 20)
                {
                    print("20IF");
                    timethink = UnityEngine.Random.Range(100, 200);
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    targetPosition = Targets[index].transform;
                    Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                    transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);

                }

                else
                {
                    Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                    transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 4.5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                }
            }

            else if(this.transform.position == targetPosition.transform.position)
            {

                index = UnityEngine.Random.Range(0, Targets.Length);
                targetPosition = Targets[index].transform;
                Quaternion lookWp = Quaternion.LookRotation((targetPosition.position - transform.position).normalized);
                transform.rotation = Quaternion.Lerp(transform.rotation, lookWp, Time.deltaTime * 10.0f);

            }

        }



        // Once the player has been within 20 units, moving 40 or more away fails the level except
        // on levels 10, 11 and 14. The return skips the death block for that frame.
        if (farTrigger && PlayerDistance >= 40)
        {
            if(PlayerPrefs.GetInt("Level") != 10 && PlayerPrefs.GetInt("Level") != 11 && PlayerPrefs.GetInt("Level") != 14)
            {
                GameManager._instance.LevelFailedStatus = 1;
                GameManager._instance.missCatchAnimal = true;
                return;
            }
        }
		// A single hit is enough; this runs every frame until Destroy, and togle, flagy and bloodT
		// keep the sound (with sound on), the score and blood effects to one each.
		if (BulletHit>= 2) {
			
			if (togle == true && PlayerPrefs.GetString("SoundOn") == "True") {
				GetComponent<AudioSource> ().PlayOneShot (Attacksound);
			}
			agent.speed = 0;
			this.gameObject.GetComponent<Animation>().CrossFade ("death",1.0f);
            Destroy(gameObject, 1.5f);
            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }
            // Queued every dying frame. The 1.2 second delay fires before the 1.5 second Destroy,
            // so the particle appears at Blood_Rabbit1 while the rabbit still exists.
            Invoke("bloodhity", 1.2f);
           
            this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
           	if (togle == true) {
				togle = false;
			}

		}
	}
	/// <summary>
	/// Only the first hit counts. On level 16 it fails the level and BulletHit stays 1, so every
	/// later hit fails it again; elsewhere BulletHit becomes 2 and the next Update starts the
	/// death. Unlike PigAI, nothing here lowers killCounter.
	/// </summary>
	public void ApplyDamage(){
        print("sdsdsdsds");
        if (BulletHit < 2) {
			
			if (PlayerPrefs.GetInt("Level") == 16)
            {
				GameManager._instance.LevelFailedStatus = 1;
			} 
			else {
				BulletHit += 1;
			}
				
		} 

		Debug.Log ("Got hit");

	}

    /// <summary>
    /// Instantiates the loaded blood prefab at BloodSpawn's position with no rotation.
    /// </summary>
    public void bloodhity()
    {
        if (!bloodT)
        {
            Instantiate(Blood, BloodSpawn.position, Quaternion.identity);
            bloodT = true;
        }
    }
    /// <summary>
    /// Sets GameManager's killCounterStatus to 1, the only score signal this class sends.
    /// </summary>
    void scoreManage()
    {
        GameManager._instance.killCounterStatus = 1;
    }
}
