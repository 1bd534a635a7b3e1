/*
 * Moves a person to one waypoint chosen by its own object name, with Person1 to Person4 mapping to
 * Person1Pos1 to Person4Pos1. Start plays the attack clip once, whatever the SoundOn setting. The
 * first Update sends the NavMeshAgent there at speed 2.5 with the Animator speed set to 0.02, and
 * later frames only check for arrival.
 */
using UnityEngine;

public class Personwalk : MonoBehaviour {
	UnityEngine.NavMeshAgent 	agent;
	public AudioClip Attacksound;

	public GameObject[] Targets;
	
	public GameObject targetPosition;
	public GameObject Player;
	public float PlayerDistance;
	
	public float Speed=1f;
	
	public int timethink;
	public float attacktime=15f;
	int index;
	float distance; 
	public bool run;

    public Transform BloodSpawn;
    public GameObject Blood;

    public int BulletHit=1;
    float fireCounter;
    public float fireDelay;

    public static float health;
    
    bool togle;

    bool farTrigger;
	void Start () 
    {
        GetComponent<AudioSource>().PlayOneShot(Attacksound);


        togle = true;
        fireDelay = 2.11f;


        farTrigger = false;
        
		
		Player = GameObject.FindGameObjectWithTag("Player");
		
		
		// Targets holds one slot, so index is always 0 and every re-pick keeps the same waypoint;
		// an object with any other name leaves that slot null.
		Targets = new GameObject[1]; 
		for (int i =0; i< Targets.Length; i++)
		{
            if (gameObject.name == "Person1")
            {
                Targets[i] = GameObject.Find("Person1Pos" + (i + 1));
            }
            else if (gameObject.name == "Person2")
            {
                Targets[i] = GameObject.Find("Person2Pos" + (i + 1));
            }
            else if (gameObject.name == "Person3")
            {
                Targets[i] = GameObject.Find("Person3Pos" + (i + 1));
            }
            else if (gameObject.name == "Person4")
            {
                Targets[i] = GameObject.Find("Person4Pos" + (i + 1));
            }
        }
        targetPosition = Targets[0];
		agent = GetComponent<UnityEngine.NavMeshAgent>();
	
	}

    void Update() 
    {
        if (BulletHit == 1)
        {// first time bullet 
            distance = Vector3.Distance(targetPosition.transform.position, transform.position);
            if (timethink <= 0)
            {
                timethink = Random.Range(100, 200);
                index = Random.Range(0, Targets.Length);
                targetPosition = Targets[index];


            }
            // Skipped on the first frame because togle is still true. After that, within 0.9 units
            // the Animator gets speed 0 and randomint 51 on every frame.
            if (distance <= 0.9f &&  togle == false)
            {
                print("distance");
                GetComponent<Animator>().SetFloat("speed", 0);
               GetComponent<Animator>().SetInteger("randomint", 51);
            }

            // togle makes this block run once, and timethink is decremented only here, so later
            // frames do not count it down.
            if (togle)
            {
                timethink--;
                print("dsds");
                GetComponent<Animator>().SetFloat("speed", 0.02f);
                agent.speed = 2.5f;
                agent.SetDestination(targetPosition.transform.position);
                agent.transform.LookAt(targetPosition.transform.position);
                togle = false;
            }
        }
    }
}
