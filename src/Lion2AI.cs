/*
 * Runs a lion that threatens a cow, using the same BulletHit stages as the special lions. Unhurt,
 * it walks or runs to one waypoint and charges a player within 11. Wounded, it chases within 20
 * and sets the cow moving through CowWalkAI, and at 3 it dies. Biting drains the SliderPK slider,
 * and GameManager's LevelFailedStatus is raised when that slider reaches 0.1 or when an unprovoked
 * lion gets to the cow. A hit here changes no other lion.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion2AI : MonoBehaviour {

	public float Speed = 1.0f;
	private NavMeshAgent agent;
	public AudioClip Attacksound;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;
    public float PlayerDistance;
	public float attacktime = 15;
    public float attackingAnimalDistance;
    public int timethink;
    /// <summary>
    /// Holds 1 unhurt, 2 wounded and 3 or more dead; within this class only ApplyDamage changes it.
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
    /// Static and shared: 1 requests a hit, and the first Lion2AI whose Update sees it applies and
    /// clears it.
    /// </summary>
    public static int hitStatus;
    /// <summary>
    /// Set when the lion first charges the player and never cleared; it also exempts the lion from
    /// the cow check.
    /// </summary>
    bool flag;
    public GameObject AttackingCow;
    public GameObject AttackingCowL7;
    GameObject SliderParentObj;
    GameObject Slider;
    /// <summary>
    /// Keeps scoreManage to one call per death.
    /// </summary>
    bool flagy;
    public static float health=0;
    void Start()
	{
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // On other levels AttackingCow has to come from the Inspector, since Update measures to it
        // every frame.
        if (PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 13)
        {
            AttackingCow = GameObject.Find("Lion2AttackingCowL6");
        }
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }
        // Waypoint by level: 8 and 13 use LionL8W1 and 9 uses Lion2L9W1; any other level leaves
        // Targets[0] null.
        Targets = new GameObject[1];
        for (int i = 0; i < Targets.Length; i++)
        {
            if (PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 13)
            {
                Targets[i] = GameObject.Find("LionL8W" + (i + 1));
            }

            else if (PlayerPrefs.GetInt("Level") == 9)
            {
                Targets[i] = GameObject.Find("Lion2L9W" + (i + 1));
            }
        }
        agent = GetComponent<NavMeshAgent>();
        targetPosition = Targets[0];
	}
    
    void Update()
    {
        // Applied before movement so this frame's branch sees the new BulletHit.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
        attackingAnimalDistance = Vector3.Distance(AttackingCow.transform.position, transform.position);
        if (BulletHit == 1)
        {
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            // The walk near the waypoint wins over the charge only while flag is clear. Once the
            // lion has charged, it either keeps after a player within 11 or runs back at speed 2.
            if (distance < 10.0f && flag == false)
            {
                GetComponent<Animation>().CrossFade("walk", 0.5f);
                agent.speed = 1;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
            else if (PlayerDistance < 11.0f)
            {
                print("Andar a gaya ");
                flag = true;
                if (PlayerDistance <= 4.0f)
                {
                    print("sdsds");
                    GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }
                }
                else
                {
                    GetComponent<Animation>().CrossFade("run", 0.3f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 3.5f;
                transform.LookAt(Player.transform.position);
            }
            else
            {
                GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        }

        // CowWalkAI is enabled on every frame of this state, and level 7 also starts
        // AttackingCowL7.
        if (BulletHit >= 2 && BulletHit < 3)
        {
            AttackingCow.gameObject.GetComponent<CowWalkAI>().enabled = true;
            if(PlayerPrefs.GetInt("Level") == 7)
            {
                AttackingCowL7.gameObject.GetComponent<CowWalkAI>().enabled = true;
            }
            if (PlayerDistance < 20.0f)
            {
                

                if (PlayerDistance <= 4.0f)
                {
                    GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }
                }
                else
                {
                    GetComponent<Animation>().CrossFade("run", 0.1f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 4.5f;
                transform.LookAt(Player.transform.position);
                // The roar repeats every 2.11 s of chasing, and the counter resets even with sound
                // off.
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    }
                    fireCounter = 0;
                }
            }
            else
            {
                timethink--;
                distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        }

        // Dying: speed 0, kinematic body, death animation and a destroy scheduled 1.5 s ahead;
        // togle limits the sound and flagy limits the score call to the first frame.
        if (BulletHit >= 3)
        {
            if (togle == true && PlayerPrefs.GetString("SoundOn") == "True")
            {
                GetComponent<AudioSource>().PlayOneShot(Attacksound);
            }
            agent.speed = 0;
            GetComponent<Animation>().CrossFade("death", 1.0f);
            Destroy(gameObject, 1.5f);
            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }
            GetComponent<Rigidbody>().isKinematic = true;
            if (togle == true)
            {
                togle = false;
            }
        }
        // Only a lion that has neither charged the player nor been hit fails the level by coming
        // within 3.1 of the cow.
        if(attackingAnimalDistance <= 3.1f && BulletHit == 1 && !flag)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }

    /// <summary>
    /// Two hits kill: 1 to 2 starts the wounded chase, and 2 to 3 lowers killCounter and starts
    /// dying; calls at 3 change nothing.
    /// </summary>
    public void ApplyDamage()
    {
        print("sdsdsdsds");
            if (BulletHit < 3)
            {
                BulletHit++;
                if (BulletHit >= 3)
                {
                    // Lowered once, on the killing hit.
                    GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
                }
            }
        
        Debug.Log("Got hit");
    }
    void scoreManage()
    {
        // Raises GameManager's kill flag once per death.
        GameManager._instance.killCounterStatus = 1;
    }
}
