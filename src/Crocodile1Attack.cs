/*
 * Controls a crocodile that threatens another animal on specific levels, chosen by the Level
 * preference: a goat on level 7 and a cow on levels 8 and 13. While unhit it runs toward one
 * waypoint, unless the player is within 11 units, in which case it chases and bites the player,
 * draining the SliderPK slider. If it gets within 5 units of the threatened animal before the
 * player has ever come that close, the level fails. The first hit frees the animal by enabling its
 * walk script and enrages the crocodile. The third state kills it, lowers GameManager's kill
 * counter and sets killCounterStatus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Crocodile1Attack : MonoBehaviour
{
    public float Speed = 1;
    public float attacktime = 15;

    private NavMeshAgent agent;
    public AudioClip Attacksound;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;

    public float PlayerDistance;
    public float attackingAnimalDistance;

    public int timethink;
    public bool run;

    private int index;

    private float distance;

    public Transform BloodSpawn;
    public GameObject Blood;
    private float fireCounter;
    public float fireDelay;
    public int BulletHit = 1;

    private bool togle;

    public static int hitStatus;
    public static float health = 0;

    private bool farTrigger;
    private bool flag;

    public GameObject AttackingGoat;
    public GameObject CorocodileAttackingCowL8;
    private GameObject SliderParentObj;
    private GameObject Slider;
    public WeaponBehavior wpBehavior;
    bool flagy;
    void Start()
    {
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // The threatened cow is found by name only on level 13. On level 8 it has to be assigned
        // in the inspector, as AttackingGoat is for level 7.
        if (PlayerPrefs.GetInt("Level") == 13)
        {
            CorocodileAttackingCowL8 = GameObject.Find("CorocodileAttackingCowL8");
        }
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }
        // Targets is replaced with a fresh one-slot array. Only level 13 fills that slot, from
        // CrocodileL8W1, and targetPosition takes it.
        Targets = new GameObject[1];
        for (int i = 0; i < Targets.Length; i++)
        {
            if (PlayerPrefs.GetInt("Level") == 13)
            {
                Targets[i] = GameObject.Find("CrocodileL8W" + (i + 1));
            }
            
        }

        agent = GetComponent<NavMeshAgent>();
        targetPosition = Targets[0];
        wpBehavior = (WeaponBehavior)FindObjectOfType(typeof(WeaponBehavior));
    }

    void Update()
    {
        // Underwater firing is forced on every frame while this crocodile exists.
        if (wpBehavior != null)
            wpBehavior.fireableUnderwater = true;

        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;

        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        // attackingAnimalDistance is refreshed only on levels 7, 8 and 13. On any other level it
        // keeps its starting value of zero.
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            attackingAnimalDistance = Vector3.Distance(AttackingGoat.transform.position, this.transform.position);
        }
        else if (PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 13)
        {
            attackingAnimalDistance = Vector3.Distance(CorocodileAttackingCowL8.transform.position, this.transform.position);
        }
        if (BulletHit == 1)
        {
            distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
            // The player within 11 units draws the unhit crocodile into a chase. flag is set then
            // and never cleared, which permanently turns off the level-fail test at the end of
            // Update.
            if (PlayerDistance < 11)
            {
                
                print("Andar a gaya ");
                flag = true;
                // Bite range while unhit is 4 units. The slider drains by 0.48 per second and
                // fails the level at 0.1 or below.
                if (PlayerDistance <= 4f)
                {
                    print("sdsds");
                    gameObject.GetComponent<Animation>().CrossFade("walkBite", 0.1f);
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
                this.transform.LookAt(Player.transform.position);
            }
            else
            {
                // With the player farther away, the crocodile runs toward its waypoint at speed 2
                // and has no arrival check.
                print("dsds");
                gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        }


        if (BulletHit >= 2 && BulletHit < 3)
        {
            // The threatened animal's walk script is enabled on every frame of this state. For the
            // cow this starts CowWalkAI, which walks it to CowPos1.
            if (PlayerPrefs.GetInt("Level") == 7)
            {
                AttackingGoat.gameObject.GetComponent<GoatWalkAI>().enabled = true;
            }
            else if (PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 13)
            {
                CorocodileAttackingCowL8.gameObject.GetComponent<CowWalkAI>().enabled = true;
            }


            if (PlayerDistance < 20)
            {

                // Once enraged, the bite range widens from 4 to 7 units, with the same drain rate
                // and fail threshold.
                if (PlayerDistance <= 7f)
                {
                    print("sdsds");
                    gameObject.GetComponent<Animation>().CrossFade("walkBite", 0.1f);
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
                this.transform.LookAt(Player.transform.position);


                // The roar is throttled by fireCounter, so it plays at most once per fireDelay,
                // which is 2.11 seconds.
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    }
                    fireCounter = 0;
                }
            }
            else
            {
                // Beyond 20 units the enraged crocodile returns to its waypoint at speed 2.
                // timethink is only counted down here and chooses nothing.
                timethink--;

                distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);

                    gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 2;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
                
            }
        }

        if (BulletHit >= 3)
        {
            agent.speed = 0;

            gameObject.GetComponent<Animation>().CrossFade("death", 1);
            Destroy(gameObject, 1.5f);

            // flagy makes scoreManage run once, even though this block repeats every frame until
            // the object is destroyed about 1.5 seconds later.
            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }

            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle)
            {
                togle = false;

            }
        }


        // The level fails when the crocodile is still unhit, within 5 units of the threatened
        // animal, and has never been drawn to the player. For example, on level 7 with the goat 4
        // units away and the player always beyond 11, all three tests hold and LevelFailedStatus
        // becomes 1.
        if (attackingAnimalDistance <= 5 && BulletHit == 1 && !flag)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }

    }


    public void ApplyDamage()
    {
        print("sdsdsdsds");
        // Capping at 3 limits the kill counter decrement to the single hit that reaches the dead
        // state.
        if (BulletHit < 3)
        {
            BulletHit++;

            if (BulletHit >= 3)
            {
                GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
                print("GameManager._instance.killCounter" + GameManager._instance.killCounter);
            }
        }


        Debug.Log("Got hit");
    }

    private void scoreManage()
    {
        // Sets the GameManager status flag once per crocodile, through the flagy guard in Update.
        GameManager._instance.killCounterStatus = 1;
    }
}
