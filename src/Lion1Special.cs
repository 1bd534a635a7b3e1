/*
 * Runs one special lion as a three-stage state machine keyed on BulletHit. Start gathers the
 * player, the persons, the SliderPK slider and one waypoint. Each Update then applies any pending
 * hit and picks walking, charging or returning to the waypoint. While biting, it drains the slider
 * and sets GameManager's LevelFailedStatus when the slider falls to 0.1 or when an unprovoked lion
 * reaches Person1. Hits arrive through the static hitStatus flag or a direct ApplyDamage call, and
 * from 1 two hits kill.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion1Special : MonoBehaviour {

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
    /// Holds 1 while unhurt, 2 once wounded or alerted, and 3 or more when dead;
    /// Lion2Special.ApplyDamage can also write 2 here through _instance.
    /// </summary>
    public int BulletHit = 1;
    public bool run;
    int index;
    float distance;
    public Transform BloodSpawn;
    public GameObject Blood;
    float fireCounter;
    public float fireDelay;
    public static float health;
    bool togle;
    bool farTrigger;
    /// <summary>
    /// Shared by all Lion1Special instances: a value of 1 requests a hit, and the first instance
    /// whose Update sees it applies the hit and clears it, so one request damages one lion.
    /// </summary>
    public static int hitStatus;
    /// <summary>
    /// Set on first entering the charge branch and never cleared, so the slow walk near the
    /// waypoint cannot resume afterwards.
    /// </summary>
    bool flag;
    public GameObject Person1Obj;
    public GameObject AttackingCowL7;
    public GameObject Person1;
    public GameObject Person2;
    public GameObject Person3;
    public GameObject Lion1SpecialObj;
    public GameObject Lion2SpecialObj;
    public GameObject Lion3SpecialObj;
    /// <summary>
    /// Becomes true once the lion charges the player or is hit, and from then on keeps the Person1
    /// check in Update from failing the level.
    /// </summary>
    bool animalreach;
    GameObject SliderParentObj;
    GameObject Slider;
    /// <summary>
    /// Guards scoreManage so the kill is reported once, although the death branch runs every frame.
    /// </summary>
    bool flagy;
    /// <summary>
    /// Holds the most recently started Lion1Special; Lion2Special.ApplyDamage writes BulletHit
    /// through it, which needs this Start to have run first.
    /// </summary>
    public static Lion1Special _instance = null;
	void Start()
	{
        animalreach = false;
        _instance = this;
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // Outside these levels Update still reads Person1 unless the level is 15, so there it has
        // to come from the Inspector.
        if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18 || PlayerPrefs.GetInt("Level") == 19 || PlayerPrefs.GetInt("Level") == 20)
        {
            Person1 = GameObject.Find("Person1");
            Person2 = GameObject.Find("Person2");
            Person3 = GameObject.Find("Person3");
        }
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            // This child is the bar that bites drain; with no SliderPK object, Slider stays null.
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }
        // One waypoint, chosen by this object's name: an object named Lion2Special, for example,
        // gets Lion2L9W1.
        Targets = new GameObject[1];
        for (int i = 0; i < Targets.Length; i++)
        {
            if (this.gameObject.name == "Lion1Special")
            {
                Targets[i] = GameObject.Find("LionL9W" + (i + 1));
            }
            else if (this.gameObject.name == "Lion2Special")
            {
                Targets[i] = GameObject.Find("Lion2L9W" + (i + 1));
            }
            else if (this.gameObject.name == "Lion3Special")
            {
                Targets[i] = GameObject.Find("Lion3L9W" + (i + 1));
            }
        }
        Lion1SpecialObj = GameObject.Find("Lion1Special");
        Lion2SpecialObj = GameObject.Find("Lion2Special");
        Lion3SpecialObj = GameObject.Find("Lion3Special");
        agent = GetComponent<NavMeshAgent>();
        targetPosition = Targets[0];
	}

    void Update()
    {
        // A pending hit is applied before any movement, so the branch chosen below already sees
        // the new BulletHit.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
        if(PlayerPrefs.GetInt("Level") != 15)
        {
            attackingAnimalDistance = Vector3.Distance(Person1.transform.position, transform.position);
        }
        
        if (BulletHit == 1)
        {
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            // Never charged and within 10 of the waypoint, the lion walks to it at speed 1 even
            // with the player close. Otherwise a player within 11 starts the charge at 3.5, and
            // failing both the lion runs to the waypoint at 2.
            if (distance < 10.0f && flag == false)
            {
                GetComponent<Animation>().CrossFade("walk", 0.5f);
                agent.speed = 1;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
            else if (PlayerDistance < 11.0f)
            {
                animalreach = true;
                print("Andar a gaya ");
                flag = true;
                if (PlayerDistance <= 4.0f)
                {
                    print("sdsds");
                    GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    // The drain is 0.48 a second of game time, so a full bar of 1 reaches the 0.1
                    // fail level in about 1.9 s, and nothing drains while the game is paused.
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

        // Wounded or alerted: the chase range grows from 11 to 20 and the speed from 3.5 to 4.5,
        // and on levels 9, 17 and 18 the three persons' Personwalk is switched on.
        if (BulletHit >= 2 && BulletHit < 3)
        {
            animalreach = true;
            if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18)
            {
                Person1.gameObject.GetComponent<Personwalk>().enabled = true;
                Person2.gameObject.GetComponent<Personwalk>().enabled = true;
                Person3.gameObject.GetComponent<Personwalk>().enabled = true;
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
                // The counter resets whether or not sound is on, so the roar keeps a 2.11 s
                // cadence.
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

        if (BulletHit >= 3)
        {
            // This runs every frame until the object is destroyed 1.5 s later; togle lets the
            // sound play on the first of them only, and only with sound on.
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
        // Level 15 is left out because attackingAnimalDistance is never measured there.
        if (attackingAnimalDistance <= 3.1f && (PlayerPrefs.GetInt("Level") != 15) && !animalreach)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }

    /// <summary>
    /// Example: the first hit takes BulletHit from 1 to 2 and into the chase branch; the second
    /// takes it from 2 to 3, lowers killCounter and starts the death branch. A lion already set to
    /// 2 by another lion dies on its next hit.
    /// </summary>
    public void ApplyDamage()
    {
        print("sdsdsdsds");
            // Hits after the third are ignored.
            if (BulletHit < 3)
            {


                if (PlayerPrefs.GetInt("Level") == 20)
                {
                }
                else
                {
                    // Outside level 20, each counted hit also sets the Lion2Special and
                    // Lion3Special instances to 2; for Lion2Special that state is its wounded
                    // chase.
                    Lion2Special._instance.BulletHit = 2;
                    Lion3Special._instance.BulletHit = 2;
                }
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
        // Raises GameManager's kill flag; Update calls this once per death.
        GameManager._instance.killCounterStatus = 1;
    }
}
