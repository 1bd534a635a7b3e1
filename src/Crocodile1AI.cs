/*
 * Controls a crocodile that wanders among four CrodileW waypoints until the player comes close,
 * then chases and bites, draining a UI slider that fails the level when it runs low. BulletHit
 * holds the state: 1 is calm, 2 is enraged after one hit, and 3 is dead. ApplyDamage advances it
 * whenever Update finds the static hitStatus flag set. Update also switches on underwater firing
 * on the WeaponBehavior found in the scene every frame. GameManager's kill counter drops once,
 * when the third state is reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Crocodile1AI  : MonoBehaviour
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

    public GameObject AttackingCow;
    private GameObject SliderParentObj;
    private GameObject Slider;
    public WeaponBehavior wpBehavior;

    void Start()
    {
        togle = true;
        flag = false;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        // The first child of the SliderPK object is activated and kept as the slider. The bite
        // code reads Slider without a null check, so the tagged object must exist before the
        // player can be bitten.
        SliderParentObj = GameObject.FindGameObjectWithTag("SliderPK");
        if (SliderParentObj != null)
        {
            SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Slider = SliderParentObj.gameObject.transform.GetChild(0).gameObject;
        }
        Targets = new GameObject[4];
        for (int i = 0; i < Targets.Length; i++)
        {
            // GameObject.Find returns null for a missing or inactive name, and a null waypoint
            // throws when its transform is read in Update.
            Targets[i] = GameObject.Find("CrodileW" + (i + 1));
        }

        agent = GetComponent<NavMeshAgent>();

        wpBehavior = (WeaponBehavior)FindObjectOfType(typeof(WeaponBehavior));

    }

    void Update()
    {
        // This is re-applied every frame, so the flag stays on for as long as a crocodile is
        // alive.
        if (wpBehavior != null)
            wpBehavior.fireableUnderwater = true;

        // hitStatus is static and is consumed by the first crocodile to update after it is set.
        if (hitStatus == 1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;

        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        if (BulletHit == 1)
        {
            // Beyond 30 units the crocodile walks between waypoints. Between 20 and 30 units no
            // calm branch runs, so the agent keeps the speed and destination from its last frame.
            if (PlayerDistance > 30)
            {

                if (timethink <= 0)
                {
                    timethink = Random.Range(100, 200);
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];

                }
                else
                {

                    timethink--;

                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);

                    // Within one unit of the waypoint it idles in place. Otherwise it walks there
                    // at speed 1.
                    if (distance < 1)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;

                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                        agent.speed = 1;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }


            }
            else if (PlayerDistance < 20)
            {
                print("Andar a gaya ");
                flag = true;
                // Within 4 units the bite drains 0.48 per second, scaled by Time.deltaTime. From a
                // value of 1, reaching 0.1 takes 0.9 / 0.48, about 1.9 seconds of continuous
                // biting, and LevelFailedStatus is set on every frame at or below 0.1.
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
                // The crocodile chases the player's current position at 3.5 and faces them,
                // whether it is biting or running.
                agent.SetDestination(Player.transform.position);

                agent.speed = 3.5f;
                this.transform.LookAt(Player.transform.position);
            }
        }
      

        // After one hit the chase range stays 20 units, but speed rises to 4.5 and the bite uses
        // the same drain and fail threshold.
        if(BulletHit>=2 && BulletHit<3)
        {
            if (PlayerDistance < 20)
            {
               
                if (PlayerDistance <= 4f)
                {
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


                // fireCounter counts seconds since the last roar. With fireDelay at 2.11, the
                // sound repeats at most about every 2.11 seconds. The counter resets even when
                // SoundOn is off.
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
                // Outside 20 units the enraged crocodile runs to the last waypoint picked in the
                // calm state, at speed 3. No new waypoint is drawn here, so targetPosition must
                // already be set.
                timethink--;

                distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);

                    gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 3;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);
            }
        }

        // On the third state the crocodile stops and plays death, and the object is removed about
        // 1.5 seconds after the first death frame.
        if (BulletHit>=3)
        {
            agent.speed = 0;

            gameObject.GetComponent<Animation>().CrossFade("death", 1);
            Destroy(gameObject, 1.5f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle)
            {
                togle = false;

            }
        }

    }


    public void ApplyDamage()
    {
        print("sdsdsdsds");
        // Capping at 3 means the kill counter is decremented only by the hit that moves BulletHit
        // from 2 to 3.
        if (BulletHit < 3)
        {
            BulletHit++;

            if(BulletHit>=3)
            GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
        }

        Debug.Log("Got hit");
    }

   
}
