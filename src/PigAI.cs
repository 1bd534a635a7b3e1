/*
 * Drives a navmesh animal that wanders between named scene waypoints, flees faster as the player
 * closes in, turns on the player once wounded, and dies after two hits raise BulletHit from 1 to
 * 3. Start finds the player, the health slider, the blood prefab and the waypoint list for the
 * current PlayerPrefs level. Update then reads BulletHit each frame to choose between the unhurt,
 * wounded and dying blocks. Damage arrives through the static hitStatus flag, which Update turns
 * into an ApplyDamage call, and results are reported by setting fields on GameManager._instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PigAI : MonoBehaviour
{



    private UnityEngine.NavMeshAgent agent;
	public float Speed = 1f;
	public float attacktime = 15f;	
	public AudioClip Attacksound;
    /// <summary>
    /// A hit state rather than a hit count: 1 means unhurt, 2 wounded, and 3 or more dying.
    /// ApplyDamage raises it by one per hit.
    /// </summary>
    public int BulletHit = 1;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;
    public float PlayerDistance;
    /// <summary>
    /// Frame countdown until a new waypoint is picked. Update lowers it once per frame, so its
    /// length in seconds depends on the frame rate.
    /// </summary>
    public int timethink;
    public bool run;
    private int index;
    private float distance;


    public Transform pigSpawn;
    public GameObject Blood;
    public GameObject BloodSpawn;
    private float fireCounter;
    public float fireDelay;
    static public float health = 0;
    bool togle;
    /// <summary>
    /// Set once the player has come within 20 units. From then on, the player moving 40 or more
    /// units away fails the level outside the exempt levels.
    /// </summary>
    bool farTrigger;
    /// <summary>
    /// Static, so it is shared by every PigAI. The first instance whose Update sees 1 applies the
    /// damage and clears it, so later instances that frame see 0.
    /// </summary>
    public static int hitStatus;
    GameObject SliderParentObj;
    GameObject Slider;
    bool bloodT;

    bool flagy;


    // Use this for initialization
    void Start()
	{
        togle = true;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        // Slider stays null when no object carries the SliderPK tag. Otherwise its first child is
        // activated so the health bar shows.
        if (SliderParentObj != null)
        {

            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }

        Blood = (GameObject)Resources.Load("ParticleBloodTalrera", typeof(GameObject));
        BloodSpawn = GameObject.Find("BloodPerson");
        pigSpawn = GameObject.Find("Pig_Spawn").transform;

        // The level picks the waypoint names: levels 10 and 11 use fifteen ZebraL5W objects, and
        // levels 3, 4 and 5 use eight with their own prefix. Any other level leaves all eight
        // slots null.
        if (PlayerPrefs.GetInt("Level") == 10|| PlayerPrefs.GetInt("Level") == 11)
        {
            Targets = new GameObject[15];
            for (int i = 0; i < Targets.Length; i++)
            {

                // Names are numbered from 1, so index 0 holds ZebraL5W1 and index 14 holds
                // ZebraL5W15.
                Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));

            }
        }
        else
        {
            Targets = new GameObject[8];
            for (int i = 0; i < Targets.Length; i++)
            {
                if (PlayerPrefs.GetInt("Level") == 3)
                {
                    Targets[i] = GameObject.Find("PigW" + (i + 1));
                }
                else if (PlayerPrefs.GetInt("Level") == 5)
                {
                    Targets[i] = GameObject.Find("PigL5W" + (i + 1));
                }
                else if (PlayerPrefs.GetInt("Level") == 4)
                {
                    Targets[i] = GameObject.Find("PigL3W" + (i + 1));
                }

            }
        }

       


        agent = this.GetComponent<UnityEngine.NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The hit is consumed before the state blocks, so a hit taken this frame already changes
        // which block runs below.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        if (BulletHit == 1)
        {
            // Unhurt behaviour depends on player distance: beyond 30 units it walks at speed 1,
            // between 20 and 30 it runs at 4.5, and under 20 it runs at 5.5. The three are
            // separate ifs, so a distance of exactly 20 or 30 matches none and the agent keeps its
            // last destination.
            if (PlayerDistance > 30)
            {
                // A timethink of zero or below picks a random waypoint. Random.Range with ints
                // excludes the upper bound, so the next pick comes after 100 to 199 frames and
                // index stays inside Targets.
                if (timethink <= 0)
                {
                    timethink = UnityEngine.Random.Range(100, 200);
                    
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    
                    targetPosition = Targets[index];
                    

                }

                else
                {
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    // Within 1 unit of the waypoint it idles; a speed of 0 and its own position as
                    // destination halt the agent.
                    if (distance < 1)
                    {
                        this.gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;
                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {

                        
                        this.gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                        agent.speed = 1f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }
            }
            if (PlayerDistance < 30 && PlayerDistance > 20)
            {
                if (timethink <= 0)
                {
                    timethink = UnityEngine.Random.Range(100, 200);
                    
                    index = UnityEngine.Random.Range(0, Targets.Length);
                   
                    targetPosition = Targets[index];
                }

                else
                {
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 4.5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                }
            }
            if (PlayerDistance < 20)
            {
                farTrigger = true;
                // Near the player the threshold is 20 instead of 0, so a fresh waypoint comes
                // after 80 to 179 frames. For example, a draw of 150 repicks after 130 frames.
                if (timethink <= 20)
                {
                    print("20IF");
                    timethink = UnityEngine.Random.Range(100, 200);
                   
                    index = UnityEngine.Random.Range(0, Targets.Length);
                   
                    targetPosition = Targets[index];

                }

                else
                {
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 5.5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                }
            }

        }



        // Checked in every BulletHit state once farTrigger is set. Levels 5, 10 and 11 are exempt,
        // and the fields are written again each frame while the condition holds.
        if (farTrigger && PlayerDistance >= 40)
        {
            if (PlayerPrefs.GetInt("Level") != 5 && PlayerPrefs.GetInt("Level") != 10 && PlayerPrefs.GetInt("Level") != 11)
            {
                GameManager._instance.LevelFailedStatus = 1;
                GameManager._instance.missCatchAnimal = true;
            }
        }
		// Wounded: waypoint picks come every 50 to 59 frames, but the countdown only drops outside
		// the 15 unit chase range, so a chasing pig keeps its timethink.
		if (BulletHit>= 2 &&BulletHit < 3) {
			
			
			if (timethink <= 0) {
                timethink = UnityEngine.Random.Range(50, 60);
                index = UnityEngine.Random.Range(0, Targets.Length);
				targetPosition = Targets [index]; 
				
			} 

			else {
				// Within 15 units it chases the player at 4.5. Inside 4 units it plays getHit
				// while draining the player's health slider.
				if (PlayerDistance < 15) {
                    if (PlayerDistance <= 4)
                    {
                        print("sdsds");
                        this.gameObject.GetComponent<Animation>().CrossFade("getHit", 0.1f);
                        // Health goes down by 0.48 each second of game time the hunter is within
                        // 4 units, so a full slider reaches the 0.1 limit in about 1.9 seconds.
                        Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                        // Each frame in range re-enables the BloodPerson image and queues another
                        // OffBlood call one second later.
                        BloodSpawn.gameObject.GetComponent<Image>().enabled = true;
                        Invoke("OffBlood", 1.0f);



                        if (Slider.GetComponent<Slider>().value <= 0.1)
                        {
                            GameManager._instance.LevelFailedStatus = 1;
                        }
                    }
                    else
                    {
                        this.gameObject.GetComponent<Animation>().CrossFade("run", 0.1f);
                    }
					agent.SetDestination (Player.transform.position);
					agent.speed = 4.5f;
					transform.LookAt(Player.transform.position);
				
					// fireCounter gathers seconds every frame, so the attack sound plays at most
					// once per 2.11 seconds of chasing. It plays only when the SoundOn preference
					// is the string True.
					if (fireCounter > fireDelay) {
						
						if (PlayerPrefs.GetString ("SoundOn") == "True") {
							GetComponent<AudioSource> ().PlayOneShot (Attacksound);
						}
						fireCounter = 0;
					}
				} 
				else{
                    timethink -= 1;
                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);                   
                    agent.speed = 5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                }
			}
		}	
		// Runs every frame until Destroy takes effect, so the crossfade and Invoke repeat;
		// togle limits the sound to one (with sound on), flagy the score update and bloodT the
		// blood effect.
		if (BulletHit >=3) {
			
			if (togle == true && PlayerPrefs.GetString("SoundOn") == "True") {
				GetComponent<AudioSource> ().PlayOneShot (Attacksound);
			}
			agent.speed = 0;
			this.gameObject.GetComponent<Animation>().CrossFade ("death",1.0f);
            // Destroy is scheduled 1.6 seconds out, after the 1.4 second bloodhity call, so the
            // blood particle spawns while the corpse still exists.
            Destroy(gameObject, 1.6f);
            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }
            Invoke("bloodhity", 1.4f);        

            // A kinematic body is no longer moved by physics forces during the death animation.
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
           	if (togle == true) {
				togle = false;
			}
		}
	}
	/// <summary>
	/// Called from Update when hitStatus is 1, and public for direct calls. On level 11 any hit
	/// fails the level without changing BulletHit. Elsewhere each hit adds one, and the hit that
	/// reaches 3 lowers killCounter once, because later calls skip the BulletHit &lt; 3 block.
	/// </summary>
	public void ApplyDamage(){
        print("sdsdsdsds");
        if (BulletHit < 3) {
            if (PlayerPrefs.GetInt("Level") == 11)
            {
                GameManager._instance.LevelFailedStatus = 1;
            }
            else
            {
                BulletHit += 1;
            }
			if (BulletHit >= 3) {
				GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
				print("GameManager._instance.killCounter"+ GameManager._instance.killCounter);
			}
		}

		Debug.Log ("Got hit");

	}
    /// <summary>
    /// Instantiates the loaded blood prefab at pigSpawn's position with no rotation.
    /// </summary>
    public void bloodhity()
    {
        if (!bloodT)
        {
            Instantiate(Blood, pigSpawn.position, Quaternion.identity);
            bloodT = true;
        }
    }
    /// <summary>
    /// Sets GameManager's killCounterStatus flag to 1.
    /// </summary>
    void scoreManage()
    {
        GameManager._instance.killCounterStatus = 1;
    }
    /// <summary>
    /// Target of the delayed Invoke from the wounded attack; it hides the BloodPerson overlay
    /// image.
    /// </summary>
    void OffBlood()
    {
        BloodSpawn.gameObject.GetComponent<Image>().enabled = false;
    }
}
