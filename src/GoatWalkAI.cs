/*
 * Makes an animal graze between two waypoints named GoatPos1 and GoatPos2, ignoring the player.
 * timethink counts down each frame, and at 0 a random waypoint is chosen for the next 100 to 199
 * frames. The animal runs there at speed 2.5 and switches to an eating idle once within 1 unit.
 */
using UnityEngine;

public class GoatWalkAI : MonoBehaviour 
{
	private NavMeshAgent agent;
    public static float health;
    public AudioClip Attacksound;
    public GameObject[] Targets;
	public float Speed = 1f;
	public float attacktime = 15f;
	public GameObject targetPosition;
	public GameObject Player;
	public float PlayerDistance;
	int index;
	float distance;
	public int timethink;
    public bool run;
    public Transform BloodSpawn;
    public GameObject Blood;
    float fireCounter;
    public float fireDelay;
	bool togle;
	bool farTrigger;
	public int BulletHit =1;
	void Start () 
	{

		togle = true;
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		Targets = new GameObject[2];
		for (int i = 0; i < Targets.Length; i++) {
			Targets [i] = GameObject.Find ("GoatPos" + (i+1));
		}
		agent = GetComponent<NavMeshAgent>();


	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// BulletHit starts at 1, and nothing in this class changes it.
		if (BulletHit == 1)
		{
			if (timethink <= 0) {

				timethink = Random.Range (100, 200);
				index = Random.Range (0, Targets.Length);

				targetPosition = Targets [index];

			} else {

				timethink--;
				

				distance = Vector3.Distance (targetPosition.transform.position, this.transform.position);
				if (distance < 1) {
					
					this.gameObject.GetComponent<Animation>().CrossFade("idleEat", 0.5f);
					agent.speed = 0f;
					agent.SetDestination (this.transform.position);
				} else {
					this.gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);
					agent.speed = 2.5f;

					agent.SetDestination (targetPosition.transform.position);
					agent.transform.LookAt (targetPosition.transform.position);

					print ("sdsdsdsd");
				}

			}
				// Needs an exact Vector3 match, which the distance < 1 test above does not
				// require, so idleBreathe plays only when the animal stands precisely on its
				// waypoint.
				if (targetPosition.transform.position == this.transform.position) {
				print ("qqwwqwq");
				
				this.gameObject.GetComponent<Animation> ().CrossFade ("idleBreathe", 0.5f);
				agent.speed = 0f;	
				agent.SetDestination (this.transform.position);
			}
		}
		}
}
