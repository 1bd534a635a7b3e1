/*
 * Moves an animal around a NavMesh between up to fifteen scene waypoints, changing pace with the
 * player's distance, and plays a death once it has been hit. Start caches the player, the
 * waypoints and the agent. Update runs every frame: it first consumes the static hitStatus flag
 * through ApplyDamage, then moves the animal while BulletHit is 1, or runs the death sequence once
 * BulletHit reaches 2. Because hitStatus is static, setting it to 1 damages whichever instance
 * updates next, and that instance clears it for all the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cow1AI  : MonoBehaviour
{
    public float Speed = 1;
    public float attacktime = 15;

    private NavMeshAgent agent;
    public AudioClip Attacksound;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;

    public float PlayerDistance;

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

    private bool farTrigger;
    public static int hitStatus;
    public static float health = 0;
    void Start()
    {
        togle = true;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");

        // GameObject.Find returns null for a name it cannot find among active objects, so
        // ZebraL5W1 through ZebraL5W15 must all be present and active, or picking that index later
        // throws when its transform is read.
        Targets = new GameObject[15];
        for (int i = 0; i < Targets.Length; i++)
        {
            Targets[i] = GameObject.Find("ZebraL5W" + (i + 1));
        }

        agent = GetComponent<NavMeshAgent>();

    }

    void Update()
    {
       
        if(hitStatus==1)
        {
            ApplyDamage();
            hitStatus = 0;
        }
        fireCounter += Time.deltaTime;

        // Player must have been found in Start, because this distance is read every frame to
        // choose one of the bands below.
        PlayerDistance = Vector3.Distance(Player.transform.position, this.transform.position);
        if (BulletHit == 1)
        {
           

            if (PlayerDistance > 30)
            {

                // timethink counts Update calls, not seconds. Random.Range(100, 200) gives 100 to
                // 199, so a waypoint is kept for that many frames. On the frame a waypoint is
                // drawn, the agent keeps its previous destination.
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

                    // Within one unit of the waypoint the animal idles with speed 0 and a
                    // destination at its own position. Otherwise it walks there at speed 1.
                    if (distance < 1)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;

                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                        agent.speed = 1;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }


            }
            else if (PlayerDistance < 30 && PlayerDistance > 20)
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

                   
                        // Between 20 and 30 units it runs at 4.5 with no arrival check, so there
                        // is no idle state in this band.
                        gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                        agent.speed = 4.5f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    
                }

            }
            else if (PlayerDistance < 20)
            {
                farTrigger = true;

                // Inside 20 units the redraw threshold is 20 rather than 0. A drawn count of 100
                // to 199 therefore lasts 80 to 179 frames before the next waypoint is picked.
                if (timethink <= 20)
                {
                    print("20IF");
                    timethink = Random.Range(100, 200);
                    index = UnityEngine.Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];

                }
                else
                {

                    timethink--;

                    distance = Vector3.Distance(targetPosition.transform.position, this.transform.position);


                   
                    gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                    agent.speed = 4.5f;
                    agent.SetDestination(targetPosition.transform.position);
                    agent.transform.LookAt(targetPosition.transform.position);


                }
            }
            else if (this.transform.position == targetPosition.transform.position)
            {

                index = UnityEngine.Random.Range(0, Targets.Length);

                targetPosition = Targets[index];
            }

        }
        else if (BulletHit >= 2)
        {
            // togle is cleared at the end of the first death frame, so the sound plays at most
            // once, and only when the SoundOn preference holds the string True.
            if (togle && PlayerPrefs.GetString("SoundOn") == "True")
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
            }

            agent.speed = 0;

            gameObject.GetComponent<Animation>().CrossFade("death", 1);
            // The object is removed about 2.5 seconds after it first enters this state, which
            // leaves time for the one-second death cross-fade.
            Destroy(gameObject, 2.5f);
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
        // BulletHit stops at 2. One hit moves the animal from the alive branch to the death
        // branch, and further hits change nothing.
        if (BulletHit < 2)
            BulletHit++;

        Debug.Log("Got hit");
    }
}
