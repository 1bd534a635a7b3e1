/*
 * Runs the second special lion with the same BulletHit stages as Lion1Special, differing in three
 * ways. Its failure check measures to Person2, level 20 adds a Person4 whose Personwalk starts
 * along with the others, and every hit it takes sets the Lion1Special and Lion3Special instances
 * to 2, level 20 included. Those cross-lion writes go through each class's _instance, which is set
 * only in Start. Biting drains the SliderPK slider, and LevelFailedStatus is raised when it
 * reaches 0.1 or when an unprovoked lion comes within 3.1 of Person2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion2Special : MonoBehaviour {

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
    /// Holds 1 unhurt, 2 wounded or alerted and 3 or more dead; Lion1Special.ApplyDamage writes 2
    /// here outside level 20.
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
    /// Static: 1 requests a hit, and the first Lion2Special whose Update sees it applies and clears
    /// it.
    /// </summary>
    public static int hitStatus;
    /// <summary>
    /// Set on the first charge and never cleared, which ends the slow walk near the waypoint for
    /// good.
    /// </summary>
    bool flag;
    public GameObject Person1Obj;
    public GameObject AttackingCowL7;
    public GameObject Person1;
    public GameObject Person2;
    public GameObject Person3;
    public GameObject Person4;
    public GameObject Person5;
    public GameObject Lion1SpecialObj;
    public GameObject Lion2SpecialObj;
    public GameObject Lion3SpecialObj;
    GameObject SliderParentObj;
    GameObject Slider;
    /// <summary>
    /// Lets scoreManage run once while the death branch repeats every frame.
    /// </summary>
    bool flagy;
    /// <summary>
    /// True after a charge or any hit; it switches off the Person2 failure check.
    /// </summary>
    bool animalreach;
    /// <summary>
    /// Set in Start to the latest started Lion2Special; Lion1Special.ApplyDamage uses it.
    /// </summary>
    public static Lion2Special _instance = null;
	void Start()
	{
        animalreach = false;
        _instance = this;
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // Levels 9 and 17 to 19 load three persons and level 20 loads four. Elsewhere, except on
        // level 15, Update reads Person2, which then has to come from the Inspector.
        if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18 || PlayerPrefs.GetInt("Level") == 19)
        {
            Person1 = GameObject.Find("Person1");
            Person2 = GameObject.Find("Person2");
            Person3 = GameObject.Find("Person3");
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            Person1 = GameObject.Find("Person1");
            Person2 = GameObject.Find("Person2");
            Person3 = GameObject.Find("Person3");
            Person4 = GameObject.Find("Person4");
        }
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }
        // One waypoint picked by name: this object, named Lion2Special, gets Lion2L9W1, while the
        // Lion1Special and Lion3Special names map to LionL9W1 and Lion3L9W1.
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
        agent = GetComponent<NavMeshAgent>();
        targetPosition = Targets[0];
        Lion1SpecialObj = GameObject.Find("Lion1Special");
        Lion2SpecialObj = GameObject.Find("Lion2Special");
        Lion3SpecialObj = GameObject.Find("Lion3Special");
    }

    void Update()
    {
        // The hit comes first, so the movement below already uses the new BulletHit.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
        if (PlayerPrefs.GetInt("Level") != 15)
        {
            attackingAnimalDistance = Vector3.Distance(Person2.transform.position, transform.position);
        }

        if (BulletHit == 1)
        {
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            // Branch order: never charged and within 10 of the waypoint means a walk at speed 1;
            // otherwise a player within 11 means a charge at 3.5; otherwise a run to the waypoint
            // at 2.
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

        // Wounded or alerted: range 20 and speed 4.5. Levels 9, 17 and 18 start three persons
        // walking and level 20 starts four, on every frame of this state.
        if (BulletHit >= 2 && BulletHit < 3)
        {
            animalreach = true;
            if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18)
            {
                Person1.gameObject.GetComponent<Personwalk>().enabled = true;
                Person2.gameObject.GetComponent<Personwalk>().enabled = true;
                Person3.gameObject.GetComponent<Personwalk>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Level") == 20)
            {
                Person1.gameObject.GetComponent<Personwalk>().enabled = true;
                Person2.gameObject.GetComponent<Personwalk>().enabled = true;
                Person3.gameObject.GetComponent<Personwalk>().enabled = true;
                Person4.gameObject.GetComponent<Personwalk>().enabled = true;
            }
            if (PlayerDistance < 20.0f)
            {
                if (PlayerDistance <= 4.0f)
                {
                    GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    // About 0.5 per second of game time; the check uses the value after the cut, so
                    // the frame that reaches 0.1 fails the level.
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
                // The roar plays at most every 2.11 s while chasing, and the counter resets even
                // with sound off.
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

        // Dying: stopped, kinematic, death animation and a destroy scheduled 1.5 s ahead; togle
        // and flagy keep the sound and the score call to the first frame.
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
        // Level 15 is skipped because the distance is not measured there.
        if (attackingAnimalDistance <= 3.1f && (PlayerPrefs.GetInt("Level") != 15) && !animalreach)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }

    /// <summary>
    /// Trace: 1 to 2 starts the wounded chase, and 2 to 3 lowers killCounter and starts dying; a
    /// lion already set to 2 by Lion1Special needs only one hit.
    /// </summary>
    public void ApplyDamage()
    {
        print("sdsdsdsds");
            if (BulletHit < 3)
            {
                // Every counted hit, on any level, sets the other two special lions to 2; for
                // Lion1Special that means its wounded chase at once.
                Lion1Special._instance.BulletHit = 2;
                Lion3Special._instance.BulletHit = 2;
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
        // Raises GameManager's kill flag; called once per death.
        GameManager._instance.killCounterStatus = 1;
    }
}
