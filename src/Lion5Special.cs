/*
 * Drives one named lion through three states held in BulletHit. At 1 it walks or runs toward a
 * waypoint found by its own object name, and turns on the player once close. At 2 it chases the
 * player faster, and on some levels it enables the Personwalk component on the Person objects. At
 * 3 or more it plays its death and is destroyed. Hits arrive through the static hitStatus flag,
 * which Update turns into an ApplyDamage call; that call also sets BulletHit to 2 on the _instance
 * of Lion1Special through Lion4Special. Attacks drain the shared Slider, and the level fails when
 * the Slider reaches 0.1 or when the lion gets within 3.1 units of Person2 before it has turned on
 * the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion5Special : MonoBehaviour
{
    private NavMeshAgent agent;
    public AudioClip Attacksound;
    public float Speed = 1f;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;
    public float PlayerDistance;
    public float attackingAnimalDistance;
    public float attacktime = 15f;
    public int timethink = 0;
    public bool run = false;
    public int BulletHit = 1;
    private int index;
    private float distance;
    public Transform BloodSpawn;
    public GameObject Blood;
    private float fireCounter;
    public float fireDelay;
    public static float health = 0;
    private bool togle;
    private bool farTrigger;
    /// <summary>
    /// Shared by every Lion5Special instance. The first one whose Update sees it at 1 applies the
    /// hit and resets it to 0, so one signal damages one lion.
    /// </summary>
    public static int hitStatus;
    private bool flag;
    public GameObject Person1Obj;

    /// <summary>
    /// Assigned in Start, so with several instances it refers to whichever one started last.
    /// </summary>
    public static Lion5Special _instance = null;


    public GameObject AttackingCowL7;

    public GameObject Person1;
    public GameObject Person2;
    public GameObject Person3;
    public GameObject Person4;

    public GameObject Lion1SpecialObj;
    public GameObject Lion2SpecialObj;
    public GameObject Lion3SpecialObj;
    public GameObject Lion4SpecialObj;
    public GameObject Lion5SpecialObj;

    /// <summary>
    /// Set to true once this lion goes for the player or is in the wounded state. While it is
    /// false, coming within 3.1 units of Person2 fails the level.
    /// </summary>
    bool animalreach;

    bool flagy = false;
    GameObject SliderParentObj;
    GameObject Slider;
    void Start()
    {
        animalreach = false;
        _instance = this;
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        Person1 = GameObject.Find("Person1");
        Person2 = GameObject.Find("Person2");
        Person3 = GameObject.Find("Person3");
        Person4 = GameObject.Find("Person4");
      

        // The health bar is the first child of the object tagged SliderPK. It is switched on here
        // and kept as Slider for the attack branches to drain.
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");

        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }

        // Each special lion has one waypoint, chosen by its GameObject name with the 1-based
        // suffix x + 1: Lion3Special finds Lion3L9W1, while Lion1Special uses LionL9W1 with no
        // digit. A name matching none of the five branches leaves Targets[0] null.
        Targets = new GameObject[1];


        for (int x = 0; x < Targets.Length; x++)
        {
            if (gameObject.name == "Lion1Special")
            {
                Targets[x] = GameObject.Find("LionL9W" + (x + 1));
                
            }
            else if (gameObject.name == "Lion2Special")
            {
                Targets[x] = GameObject.Find("Lion2L9W" + (x + 1));
                
            }

            else if (gameObject.name == "Lion3Special")
            {
                Targets[x] = GameObject.Find("Lion3L9W"+ (x + 1));
                
            }

            else if (gameObject.name == "Lion4Special")
            {
                Targets[x] = GameObject.Find("Lion4L9W" + (x + 1));
               
            }
            else if(gameObject.name == "Lion5Special")
            {
                Targets[x] = GameObject.Find("Lion5L9W" + (x + 1));
              }
        }

        agent = GetComponent<NavMeshAgent>();

        // targetPosition is not reassigned anywhere in this class, so every waypoint branch heads
        // for this one object.
        targetPosition = Targets[0];

        Lion1SpecialObj = GameObject.Find("Lion1Special");
        Lion2SpecialObj = GameObject.Find("Lion2Special");
        Lion3SpecialObj = GameObject.Find("Lion3Special");
        Lion4SpecialObj = GameObject.Find("Lion4Special");
        Lion5SpecialObj = GameObject.Find("Lion5Special");
    }

    void Update()
    {
        // The hit is applied before any movement logic, so a new BulletHit value drives the
        // branches in the same frame.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }

        // fireCounter counts seconds since the last roar. With fireDelay at 2.11, the chase roar
        // plays at most once every 2.11 seconds.
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

        attackingAnimalDistance = Vector3.Distance(Person2.transform.position, transform.position);

        if (BulletHit == 1)
        {
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            // flag is tested here, so the walk branch only runs until the lion first goes for the
            // player. For example, at 8 units from the waypoint with the player 6 units away, the
            // lion still walks. At 12 units from the waypoint, the player check decides.
            if (distance < 10f && !flag)
            {
                gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                agent.speed = 1f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
            else if (PlayerDistance < 11f)
            {
                animalreach = true;
                print("Andar a gaya ");
                // Latching flag keeps the lion out of the walk branch for good. If the player then
                // moves 11 or more units away, it falls through to the run-to-waypoint branch at
                // speed 2.
                flag = true;


                // Within 4 units the lion attacks and drains health. Between 4 and 11 units it
                // runs at the player at speed 3.5.
                if (PlayerDistance <= 4f)
                {
                    print("sdsds");
                    gameObject.GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    // Drains the shared health bar by 0.48 per second of game time, reaching the
                    // 0.1 failure threshold from full in under two seconds.
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;

                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    } 
                }

                
                else
                {
                    gameObject.GetComponent<Animation>().CrossFade("run", 0.3f);
                }
               
                agent.SetDestination(Player.transform.position);
                agent.speed = 3.5f;
                transform.LookAt(Player.transform.position);

            }
            else
            {
                gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        } 

        // This is the wounded state, reached after one hit here or when another special lion's
        // ApplyDamage sets this value to 2.
        if (BulletHit>=2 && BulletHit<3)
        {
            animalreach = true;
            // On levels 9, 17, 18 and 20 this enables Personwalk on Person1 to Person3, and also
            // on Person4 on level 20. It repeats every frame while the lion stays in this state.
            if (PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18 || PlayerPrefs.GetInt("Level") == 20)
            {
                Person1.gameObject.GetComponent<Personwalk>().enabled = true;
                Person2.gameObject.GetComponent<Personwalk>().enabled = true;
                Person3.gameObject.GetComponent<Personwalk>().enabled = true;


                if (PlayerPrefs.GetInt("Level") == 20)
                {
                    Person4.gameObject.GetComponent<Personwalk>().enabled = true;

                }
            }
            // Once wounded, the chase radius grows from 11 to 20 units and the speed from 3.5 to
            // 4.5.
            if (PlayerDistance < 20f)
            {

                if (PlayerDistance <= 4f)
                {
                    gameObject.GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;

                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }
                }
                else
                {
                    gameObject.GetComponent<Animation>().CrossFade("run", 0.1f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 4.5f;
                transform.LookAt(Player.transform.position);
                // The counter resets whenever a roar is due, even with sound off, so the
                // 2.11-second spacing holds either way.
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    }
                    fireCounter = 0.0f;
                }
                
                
            }
            else
            {
                
                timethink--;
                
                distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                
                gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
                

            }
            
            
        }
        if (BulletHit >= 3)
        {
            
             // Zero speed holds the NavMeshAgent in place while the death animation plays.
             agent.speed = 0f;
            
            gameObject.GetComponent<Animation>().CrossFade("death", 1f);
            // Runs every frame while dead; the death animation and destroy repeat, but scoreManage
            // is guarded by flagy so the kill is reported once.
            Destroy(gameObject, 1.5f);

            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }

            
            // Making the body kinematic stops physics from moving it during the 1.5 seconds before
            // it is destroyed.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle == true)
            {
                togle = false;
            }
        }

        // attackingAnimalDistance is measured to Person2. This check can only fail the level until
        // animalreach is latched.
        if (attackingAnimalDistance<=3.1f && !animalreach)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }


    /// <summary>
    /// Each call while BulletHit is under 3 puts the four other special lions into state 2 and
    /// raises this lion's state by one: 1 to 2 on the first hit, and 2 to 3 (a kill) on the second.
    /// At 3 or more, the hit changes nothing.
    /// </summary>
    public void ApplyDamage()
    {
        print("sdsdsdsds");
        if (BulletHit < 3){


            Lion1Special._instance.BulletHit = 2;
            Lion2Special._instance.BulletHit = 2;
            Lion3Special._instance.BulletHit = 2;
            Lion4Special._instance.BulletHit = 2;
            BulletHit++;
            // Lowered once, on the killing hit.
            if (BulletHit >= 3)
            {
                GameManager._instance.killCounter = GameManager._instance.killCounter -1;
            }
        }
        Debug.Log("Got hit");
    }
    /// <summary>
    /// Sets killCounterStatus on GameManager; the death branch calls this once, behind flagy.
    /// </summary>
    void scoreManage()
    {
        GameManager._instance.killCounterStatus = 1;
    }
}
