/*
 * Moves a lion between randomly chosen waypoints until it is hit, then chases and attacks the
 * player, and on the next hit stops it and destroys it. On level 11 the waypoints are the fifteen
 * ZebraL5W objects; on other levels Targets keeps its Inspector-assigned value. Hits come through
 * the static hitStatus flag and are applied at the start of Update. Unlike LionAI, it measures no
 * distance to another animal, and its death branch sets no kill status.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LionWalkAIO : MonoBehaviour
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

    GameObject SliderParentObj;
    public GameObject AttackingCow;
    public GameObject AttackingCowL7;
    GameObject Slider;

    void Start()
    {
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");


        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");

        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }


        // Only level 11 replaces Targets; elsewhere the public array as serialized in the scene is
        // used.
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            Targets = new GameObject[15];
            for (int x = 0; x < Targets.Length; x++)
                Targets[x] = GameObject.Find("ZebraL5W" + (x + 1));


        }
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }

        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
        if (BulletHit == 1)
        {
            // timethink is a frame countdown. When it reaches 0, a new waypoint is drawn and the
            // count restarts at 100 to 199, since integer Random.Range excludes the upper bound.
            // At 60 frames per second that is about 1.7 to 3.3 seconds per waypoint.
            if (timethink <= 0)
            {
                timethink = UnityEngine.Random.Range(100, 200);
                // Range(0, Targets.Length) gives an index from 0 to Length - 1; with fifteen
                // waypoints, that is 0 to 14.
                index = UnityEngine.Random.Range(0, Targets.Length);
                targetPosition = Targets[index];
            }
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            // flag is never set true in this class, so distance alone decides: under 10 units the
            // lion walks at speed 1, otherwise it runs at speed 2.
            if (distance < 10f && !flag)
            {
                timethink--;
                gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                agent.speed = 1f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
            else
            {
                timethink--;
                gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 2f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        }
        // The wounded state chases the player within 20 units at speed 4.5, with a jump attack
        // that drains the Slider within 4 units.
        if (BulletHit>=2 && BulletHit<3)
        {

            if(PlayerDistance<20f)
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
                // timethink keeps counting down here, but a new waypoint is only drawn in state 1,
                // so the lion returns to its last target.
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
            // Stops the agent and freezes physics so the body stays in place for the death
            // animation before Destroy removes it after 1.5 seconds.
            agent.speed = 0f;
            gameObject.GetComponent<Animation>().CrossFade("death", 1f);
            Destroy(gameObject, 1.5f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle == true)
            {
                togle = false;
            }
        }
    }


    public void ApplyDamage()
    {
        print("sdsdsdsds");
        if (BulletHit < 3)
        {
            // On level 11, a hit fails the level, clears LevelCompleteStatus and leaves BulletHit
            // at its current value.
            if (PlayerPrefs.GetInt("Level") == 11)
            {
                GameManager._instance.LevelFailedStatus = 1;
                GameManager._instance.LevelCompleteStatus = 0;
            }

            else
            {
                BulletHit++;
            }

            
        }
        // Runs after the increment, so the second hit, which moves BulletHit from 2 to 3, lowers
        // killCounter.
        if (BulletHit >= 3)
        {
            GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
        }
        Debug.Log("Got hit");
    }
}
