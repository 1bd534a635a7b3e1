/*
 * Drives a navmesh animal that heads for a single waypoint and charges a player who comes close.
 * It fails the level if it reaches the cow before either being hit or charging. Start finds the
 * player, the health slider, the AttackingCowL6 object and the LionL6W1 waypoint. Update passes
 * the static hitStatus to ApplyDamage, then picks the unhurt, wounded or dying block from
 * BulletHit. A first hit also switches on the cow's CowWalkAI component, and a second starts the
 * death sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class PigMoveAI : MonoBehaviour
{


    private UnityEngine.NavMeshAgent agent;
    public float Speed = 1f;
    public float attacktime = 15f;
    public AudioClip Attacksound;
    public int BulletHit = 1;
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
    static public float health = 0;
    bool togle;
    bool farTrigger;
    public static int hitStatus;
    /// <summary>
    /// Set the first time the player comes within 11 units while the pig is unhurt, and never
    /// cleared. Once set, the pig never goes back to walking and can no longer fail the level at
    /// the cow.
    /// </summary>
    bool flag;
    GameObject SliderParentObj;
    GameObject Slider;
    public GameObject AttackingCow;

    // Use this for initialization
    void Start()
    {
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        AttackingCow = GameObject.Find("AttackingCowL6");

        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {

            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }


        // There is a single waypoint, so Targets[0] is assigned once in Start and the destination
        // never switches between waypoints.
        Targets = new GameObject[1];
        for (int i = 0; i < Targets.Length; i++)
        {

            Targets[i] = GameObject.Find("LionL6W" + (i + 1));

        }




        agent = this.GetComponent<UnityEngine.NavMeshAgent>();
        targetPosition = Targets[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        // Measured every frame for the fail check at the end of Update.
        attackingAnimalDistance = Vector3.Distance(AttackingCow.transform.position, this.transform.position);
        if (BulletHit == 1)
        {
            // Unhurt: within 10 units of the waypoint and not yet provoked, it walks at speed 1.
            // Otherwise a player within 11 units draws a charge at 3.5, and failing both it runs
            // to the waypoint at speed 3.
            distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
            if (distance < 10 && !flag)
            {
                this.gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);

                agent.speed = 1;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);

            }
            else if (PlayerDistance < 11)
            {
                print("Andar a gaya ");
                flag = true;
                if (PlayerDistance <= 4)
                {
                    print("sdsds");
                    this.gameObject.GetComponent<Animation>().CrossFade("getHit", 0.1f);
                    // Health drops by 0.48 each second of game time within 4 units; the level
                    // fails at 0.1 or below.
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }

                }
                else
                {
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.3f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 3.5f;
                transform.LookAt(Player.transform.position);

            }
            else
            {
                this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 3;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }

        }

        if (BulletHit >= 2 && BulletHit < 3)
        {

            // Set again every wounded frame; assigning true to an already enabled component
            // changes nothing further.
            AttackingCow.gameObject.GetComponent<CowWalkAI>().enabled = true;
           



            // The wounded range is 20 units, wider than the 11 used before the hit. The attack
            // sound is paced by fireCounter against the 2.11 second fireDelay.
            if (PlayerDistance < 20)
            {
                if (PlayerDistance <= 4)
                {
                    this.gameObject.GetComponent<Animation>().CrossFade("getHit", 0.1f);
                    Slider.GetComponent<Slider>().value -= 0.48f * Time.deltaTime;
                    if (Slider.GetComponent<Slider>().value <= 0.1)
                    {
                        GameManager._instance.LevelFailedStatus = 1;
                    }

                }
                else
                {
                    this.gameObject.GetComponent<Animation>().CrossFade("run", 0.1f);
                }
                agent.SetDestination(Player.transform.position);
                agent.speed = 4.5f;
                transform.LookAt(Player.transform.position);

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
                // Outside 20 units the wounded pig returns to its waypoint at speed 3.
                timethink -= 1;
                distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);
                this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                agent.speed = 3;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
            }
        }
        if (BulletHit >= 3)
        {



            agent.speed = 0;
            this.gameObject.GetComponent<Animation>().CrossFade("death", 1.0f);
            // Called every dying frame, so the earliest scheduled Destroy removes the object about
            // 1.5 seconds after entering this state. No score flag or blood particle is raised in
            // this block.
            Destroy(gameObject, 1.5f);

            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle == true)
            {
                togle = false;




            }
        }

        // Only a pig that has neither charged the player nor been hit fails the level here.
        if (attackingAnimalDistance <= 3.1f && BulletHit == 1 && !flag)
        {
            GameManager._instance.LevelFailedStatus = 1;
        }
    }
    /// <summary>
    /// Each hit adds one to BulletHit up to 3. The first hit moves the pig to its wounded chase and
    /// the second to death. Calls at 3 or more only log.
    /// </summary>
    public void ApplyDamage()
    {
        print("sdsdsdsds");
        if (BulletHit < 3)
        {
            // ApplyDamage here has no level 11 special case; the hit that reaches 3 lowers
            // killCounter.
            BulletHit += 1;
            if (BulletHit >= 3)
            {
                GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
            }
        }

        Debug.Log("Got hit");

    }
}
