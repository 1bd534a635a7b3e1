/*
 * Walks an animal to a single waypoint, CowPos1, and then idles there, ignoring the player and
 * damage. Crocodile1Attack enables this component on its threatened cow on levels 8 and 13 once
 * that crocodile has been hit. A component that starts disabled runs Start, and so this sound, at
 * that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CowWalkAI : MonoBehaviour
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
    public static float health;
    private bool togle;

    private bool farTrigger;
    void Start()
    {
        // Unlike the other animal scripts, this plays without checking the SoundOn preference.
        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);

        togle = true;
        fireDelay = 2.11f;
        farTrigger = false;
        Player = GameObject.FindGameObjectWithTag("Player");

        // With one slot, Random.Range(0, 1) always returns 0, so every draw picks CowPos1.
        Targets = new GameObject[1];
        for (int i = 0; i < Targets.Length; i++)
        {
            Targets[i] = GameObject.Find("CowPos" + (i + 1));
        }

        agent = GetComponent<NavMeshAgent>();

    }

    void Update()
    {
        if (BulletHit == 1)
        {


                // timethink counts frames. Each redraw every 100 to 199 frames lands on the same
                // waypoint, and on that frame no new destination is set.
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

                    // Within one unit the animal plays idle1 and stops. Otherwise it runs to the
                    // waypoint at 2.5.
                    if (distance < 1)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("idle1", 0.5f);
                        agent.speed = 0;

                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
                        agent.speed = 2.5f;
                        agent.SetDestination(targetPosition.transform.position);
                        agent.transform.LookAt(targetPosition.transform.position);
                    }
                }


            
          
            // Unity's Vector3 equality allows only a tiny difference. This idle3 override
            // therefore applies only when the animal stands almost exactly on the waypoint, and it
            // replaces the idle1 fade chosen above in the same frame.
            if(targetPosition.transform.position == this.transform.position)
            {
                print("qqwwqwq");
                gameObject.GetComponent<Animation>().CrossFade("idle3", 0.5f);
                agent.speed = 0;

                agent.SetDestination(this.transform.position);
            }
        }
       
    }
    

}
