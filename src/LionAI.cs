/*
 * Runs a lion through the same three BulletHit states: waypoint patrol, wounded chase, and death.
 * Its waypoint and the animal it threatens depend on the level: on level 11 it uses the first of
 * fifteen ZebraL5W waypoints, otherwise LionL6W1, and it always measures against AttackingCowL6.
 * Hits arrive through the static hitStatus flag and are applied at the start of Update. Once
 * wounded, it enables CowWalkAI on the cow (and on AttackingCowL7 on level 7) and chases the
 * player within 20 units. On level 11, a hit fails the level instead of advancing the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LionAI : MonoBehaviour
{
    private NavMeshAgent agent;
    public AudioClip Attacksound;
    public float Speed = 1f;
    public float attacktime = 15f;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;
    public float PlayerDistance;
    public float attackingAnimalDistance;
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
    public static int hitStatus;
    private bool flag;


    public GameObject AttackingCow;
    public GameObject AttackingCowL7;
    GameObject SliderParentObj;
    GameObject Slider;

    bool flagy = false;
    void Start()
    {
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // This is looked up on every level because Update measures the distance to it each frame.
        AttackingCow = GameObject.Find("AttackingCowL6");


        // AttackingCowL7 is only looked up on level 7, which is also the only level where the
        // wounded branch uses it.
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            AttackingCowL7 = GameObject.Find("AttackingCowL7");

        }


        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");

        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }

        // Level 11 loads fifteen ZebraL5W waypoints, but this class only ever uses Targets[0] as
        // targetPosition.
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            Targets = new GameObject[15];
            for (int x = 0; x < Targets.Length; x++)
                Targets[x] = GameObject.Find("ZebraL5W" + (x + 1));


        }
        else
        {
            Targets = new GameObject[1];
            for (int x = 0; x < Targets.Length; x++)
                Targets[x] = GameObject.Find("LionL6W" + (x + 1));
        }



        agent = GetComponent<NavMeshAgent>();

        targetPosition = Targets[0];
    }

    void Update()
    {
        // hitStatus is static and shared by every LionAI. The first instance to run Update after
        // it is set takes the hit and clears it.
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
            // Once the lion turns on the player, flag stays true. After that, only the player
            // chase or the run-to-waypoint branch can run.
            if (distance < 10f && !flag)
            {
                gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                agent.speed = 1f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
            else if (PlayerDistance < 11f)
            {
                print("Andar a gaya ");
                flag = true;


                if (PlayerDistance <= 4f)
                {
                    print("sdsds");
                    gameObject.GetComponent<Animation>().CrossFade("jumpAttack", 0.1f);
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

        if (BulletHit >= 2 && BulletHit<3)
        {
            // Turns on CowWalkAI each frame of the wounded state; on level 7 the second cow's
            // CowWalkAI is enabled too.
            AttackingCow.gameObject.GetComponent<CowWalkAI>().enabled = true;

            if (PlayerPrefs.GetInt("Level") == 7)
            {
                AttackingCowL7.gameObject.GetComponent<CowWalkAI>().enabled = true;

            }


            // The wounded lion chases the player within 20 units at speed 4.5, and attacks within
            // 4 units.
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
                // The roar is limited to once every fireDelay (2.11) seconds; the counter resets
                // even when sound is off.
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

            // Played once (togle), and only with sound on.
            if (togle == true && PlayerPrefs.GetString("SoundOn") == "True")
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
            }
            // Zero speed stops the agent, and the Rigidbody is made kinematic below, so the body
            // stays put until it is destroyed 1.5 seconds later.
            agent.speed = 0f;
            gameObject.GetComponent<Animation>().CrossFade("death", 1f);
            Destroy(gameObject, 1.5f);

            // flagy limits the killCounterStatus report to one, even though this branch repeats
            // every frame until the object is gone.
            if (!flagy)
            {
                scoreManage();
                flagy = true;
            }

            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // togle is cleared after the sound check above; swapping the two would skip the death
            // sound.
            if (togle == true)
            {
                togle = false;
            }
        }

        // Only a lion that has neither charged the player nor been hit fails the level by coming
        // within 3.1 units of the cow.
        if (attackingAnimalDistance <= 3.1f && BulletHit == 1 && !flag)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }


    public void ApplyDamage()
    {
        print("sdsdsdsds");
        if (BulletHit < 3)
        {
            // On level 11, a hit fails the level and BulletHit stays where it is, so the kill
            // check below cannot fire from it.
            if (PlayerPrefs.GetInt("Level") == 11)
            {
                GameManager._instance.LevelFailedStatus = 1;
            }
            else
            {
                BulletHit++;
            }
            // This sits inside the BulletHit < 3 guard, so killCounter drops only on the call that
            // moves BulletHit from 2 to 3.
            if (BulletHit >= 3)
            {
                GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
            }
        }
        Debug.Log("Got hit");
    }
    void scoreManage()
    {
        GameManager._instance.killCounterStatus = 1;
    }
}
