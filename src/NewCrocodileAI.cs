/*
 * Runs a crocodile enemy whose behaviour moves through three stages counted by BulletHit. At 1 it
 * roams between four waypoints found by name, moving faster the closer the player is. At 2 it runs
 * between waypoints and, within 15 units, chases the player, draining the health slider and
 * setting GameManager's level-failed status. At 3 or more it plays its death, reports the kill and
 * destroys itself. Hits arrive through ApplyDamage, called directly or through the static
 * hitStatus flag checked in Update, and timethink counts frames until the next random waypoint
 * pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewCrocodileAI : MonoBehaviour {
	UnityEngine.NavMeshAgent 	agent;
	public AudioClip Attacksound;

	public GameObject[] Targets;
	
	public GameObject targetPosition;
	public GameObject Player;
	public float PlayerDistance;
	
	public float Speed=1f;
	
	public int timethink;
	public float attacktime=15f;
	int index;
	float distance; 
	public bool run;
    public Transform BloodSpawn;
    public GameObject Blood;
    public int BulletHit=1;
    float fireCounter;
    public float fireDelay;

    public static float health = 0;
    
    bool togle;

    bool farTrigger;
    /// <summary>
    /// Static, so every crocodile shares it: the first instance whose Update sees 1 takes the
    /// damage and clears it, and the others do not.
    /// </summary>
    public static int hitStatus; 
    void Start () {
        togle = true;
        // Overrides any inspector value, so the attack sound repeats at most every 2.11 s of
        // accumulated deltaTime.
        fireDelay = 2.11f;


        farTrigger = false; 
        
		
		Player = GameObject.FindGameObjectWithTag("Player");
        // The health slider is child 0 of the object tagged SliderPK; it is switched on here and
        // drained later in the bite branch.
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");

        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
    }


		// Exactly four waypoints, CorocidleW1 to CorocidleW4. index is drawn from 0 up to
		// Targets.Length exclusive, so each waypoint can be picked.
		Targets = new GameObject[4];
		for (int i =0; i< Targets.Length; i++)
		{
			Targets[i] = GameObject.Find("CorocidleW"+(i+1));
		}
		agent = GetComponent<UnityEngine.NavMeshAgent>();
	
	}

    void Update() {

        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
   



        fireCounter = fireCounter + Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);


        if (BulletHit == 1)
        {// first time bullet 

        
                // Roaming bands by player distance: beyond 30 it walks at speed 1 and idles once
                // within 1 unit of its waypoint; between 20 and 30 it runs at 4.5; under 20 at
                // 5.5. A distance of exactly 20 or 30 matches no band, so on that frame only
                // fireCounter advances.
                if (PlayerDistance > 30f)
                {
                    if (timethink <= 0)
                    {
                        // Random.Range with ints excludes the maximum, so timethink becomes 100 to
                        // 199 frames; the crocodile is not steered on the frame of the pick.
                        timethink = Random.Range(100, 200);
                        index = Random.Range(0, Targets.Length);
                        targetPosition = Targets[index];


                    }
                    else
                    {
                        timethink--;
                        distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                        if (distance < 1f)
                        {
                            GetComponent<Animation>().CrossFade("idle", .5f);
                            agent.speed = 0;
                            agent.SetDestination(transform.position);
                        }
                        else
                        {
                            GetComponent<Animation>().CrossFade("walk", .5f);
                            agent.speed = 1;
                            agent.SetDestination(targetPosition.transform.position);
                            agent.transform.LookAt(targetPosition.transform.position);
                        }
                    }

                }
                else if (PlayerDistance < 30f && PlayerDistance > 20f)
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
                        distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                        GetComponent<Animation>().CrossFade("run", .5f);
                        agent.speed = 4.5f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }
                else if (PlayerDistance < 20f)
                {
                    farTrigger = true;
                    // Re-picks once timethink falls to 20 rather than 0, so in this band a
                    // waypoint lasts about 80 to 179 frames.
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
                        distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                        GetComponent<Animation>().CrossFade("run", .5f);


                        agent.speed = 5.5f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }
          
           
        }
        if (BulletHit >= 2 && BulletHit < (3))
        {// second time bullet 
            // The second stage picks waypoints more often, every 50 to 59 frames. Past 15 units
            // from the player it runs to them at speed 5 and counts timethink down only then.
            // Within 15 units it ignores the waypoint and heads for the player.
            if (timethink <= 0)
            {
                timethink = Random.Range(50, 60);
                index = Random.Range(0, Targets.Length);
                targetPosition = Targets[index];


            }
            else if (PlayerDistance<15)
            {
                    // Within 4 units each second of game time takes 0.48 off the player's health
                    // slider; at or below 0.1 the level fails.
                    if(PlayerDistance<=4)
                { print("sdsds");
                    GetComponent<Animation>().CrossFade("walkBite", 0.1f);
                    // Example: from a full slider of 1.0, staying within 4 units reaches 0.1 after
                    // about 0.9 / 0.48 ≈ 1.9 s.
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }
                }
                else
                {
                    GetComponent<Animation>().CrossFade("run", .1f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 4.5f;
                transform.LookAt(Player.transform.position);

                // The attack sound follows the SoundOn string that MenuManager writes, and
                // fireCounter resets even when muted, which keeps the 2.11 s spacing.
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        GetComponent<AudioSource>().PlayOneShot(Attacksound); }

                fireCounter = 0;
                }
                    
            }
            else
            {
                timethink--;
                distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                GetComponent<Animation>().CrossFade("run", .5f);


                agent.speed = 5f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }


        }

        // last bullet HIT
        if (BulletHit >= 3 )
        {
            // Update keeps running during the 1.5 s before Destroy takes effect, so flagy makes
            // scoreManage run once instead of every frame.
            agent.speed = 0;
            GetComponent<Animation>().CrossFade("death", 1);
            Destroy(gameObject,1.5f);
            if (!flagy)
            {
                scoreManage(); 
                flagy = true;
            }
            GetComponent<Rigidbody>().isKinematic = true;

            if (togle)
            {
                togle = false;
            }
        }

    }

    /// <summary>
    /// Starting from 1, the first call moves the crocodile to the chase stage and the second to the
    /// death stage; calls after that only log.
    /// </summary>
    public void ApplyDamage()
    {
        // Hits are capped at 3, and the kill counter drops once, on the hit that reaches 3.
        if (BulletHit < (3))
        {
             BulletHit += 1;
             if (BulletHit >= (3))
             { GameManager._instance.killCounter = GameManager._instance.killCounter -1;
                print("GameManager._instance.killCounter"+ GameManager._instance.killCounter);
             }
        }
        
        Debug.Log("Got hit");


    }
    GameObject SliderParentObj;
    GameObject Slider;

    bool flagy;
    /// <summary>
    /// Reports the kill by setting GameManager's killCounterStatus to 1, separately from the
    /// killCounter decrement in ApplyDamage.
    /// </summary>
    void scoreManage()
    {


        GameManager._instance.killCounterStatus = 1;


    }
}
