/*
 * Drives one lion through three stages held in BulletHit, steering a NavMeshAgent and crossfading
 * legacy Animation clips every frame. At 1 it walks or runs toward one waypoint object, and
 * switches to chasing the player once they are within 11 units. At 2 it chases from up to 20
 * units, moves faster and roars on a timer. At 3 or more it stops, plays death and is destroyed.
 * Hits arrive through the static hitStatus flag, which Update turns into an ApplyDamage call, and
 * a close jump attack drains the SliderPK slider until GameManager's failure status is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion3AI : MonoBehaviour {

	public float Speed = 1.0f;
	public float attacktime = 15;
	public int BulletHit = 1;
	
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
	
	
	float fireCounter;
	public float fireDelay;
	
	public static float health = 0;
	
	
	bool togle = true;
	bool flag = false;
	
	bool farTrigger;
	
	/// <summary>
	/// Shared by every instance. A value of 1 is consumed by whichever instance's Update reads it
	/// first, and that instance then resets it to 0.
	/// </summary>
	public static int hitStatus; 

	public GameObject L9person1;
	
	GameObject SliderParentObj;
	GameObject Slider;


	// Use this for initialization
	void Start () {

		// Overwrites any inspector value, so the wounded-stage roar repeats at most once every
		// 2.11 seconds.
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag("Player");

	   // Slider is only assigned when a SliderPK-tagged object exists, and the jump-attack
	   // branches below read it.
	   SliderParentObj  =  GameObject.FindGameObjectWithTag("SliderPK");
	   if (SliderParentObj != null) {
			SliderParentObj.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Slider = SliderParentObj.gameObject.transform.GetChild (0).gameObject;
		}
	     
	     // Holds a single waypoint looked up by name. If no object has that name, Targets[0] and
	     // targetPosition stay null.
	     Targets = new GameObject[1];
		
		for(int i=0; i<Targets.Length; i++)
		{
			
			Targets [i] = GameObject.Find ("LionL8W"+(i+1));

		}
		
		
		agent=GetComponent<NavMeshAgent>();
		
		targetPosition = Targets[0];
	}
	
	// Update is called once per frame
	void Update () {
	
		// This runs before the stage branches, so a hit counted here changes the behaviour in the
		// same frame.
		if (hitStatus == 1) {
			ApplyDamage ();
			hitStatus = 0;

		}

		fireCounter += Time.deltaTime;
		
		PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
		
		if(BulletHit == 1)
		{
			distance = Vector3.Distance(targetPosition.transform.position, transform.position);
			
			// Once flag is set below, this walk branch is never chosen again. From then on the
			// lion only chases the player or runs to the waypoint.
			if(distance < 10 && !flag)
			{
				GetComponent<Animation>().CrossFade("walk",0.5f);
				agent.speed = 1.0f;
				agent.SetDestination(targetPosition.transform.position);
				
				agent.transform.LookAt(targetPosition.transform.position);
				
			}
			else if (PlayerDistance < 11) {

				print ("Andar a gaya ");

				flag = true;

				if (PlayerDistance <= 4) {
					print("sdsds");
					GetComponent<Animation>().CrossFade ("jumpAttack", 0.1f);

					// Drain per second of game time: a full bar of 1 reaches 0.1 in just under
					// 2 seconds, and nothing drains while the game is paused.
					Slider.GetComponent<Slider>().value  -= 0.48f * Time.deltaTime;

					if(Slider.GetComponent<Slider>().value <= 0.1 ){
						
						GameManager._instance.LevelFailedStatus  = 1;

					}


		
				} else {
					GetComponent<Animation>().CrossFade("run",0.3f);
				}


				agent.SetDestination (Player.transform.position);
				agent.speed = 3.5f;
				
				transform.LookAt (Player.transform.position);
				
			}



			else
			{
				GetComponent<Animation>().CrossFade("run",0.5f);
				agent.speed = 2.0f;
				agent.SetDestination(targetPosition.transform.position);
				
				agent.transform.LookAt(targetPosition.transform.position);
			}
			
		}
		
		// For example, a lion at BulletHit 2 that is 8 units from the player runs toward them at
		// 4.5, and at 4 units or less it jump-attacks instead.
		if(BulletHit >= 2 && BulletHit < 3)
		{

			if(PlayerPrefs.GetInt("Level") == 9){
			}
					

			if (PlayerDistance < 20) {

				if (PlayerDistance <= 4) {
					GetComponent<Animation>().CrossFade ("jumpAttack", 0.1f);

				

					Slider.GetComponent<Slider>().value  -= 0.48f * Time.deltaTime;

					if(Slider.GetComponent<Slider>().value <= 0.1 ){
						
						GameManager._instance.LevelFailedStatus  = 1;

					}
					
				} else {
					GetComponent<Animation>().CrossFade ("run", 0.1f);
				}
				agent.SetDestination (Player.transform.position);
				agent.speed = 4.5f;
				
				transform.LookAt (Player.transform.position);

				// fireCounter grows every frame in every stage but is only reset here, after the
				// roar.
				if (fireCounter > fireDelay) {

					if(PlayerPrefs.GetString("SoundOn") == "True"){
					GetComponent<AudioSource> ().PlayOneShot (Attacksound);
				}
					fireCounter = 0;
				}
				
			}
			else
			{
				timethink--;
				distance = Vector3.Distance(targetPosition.transform.position, transform.position);
				GetComponent<Animation>().CrossFade("run",0.5f);
				agent.speed = 2.0f;
				agent.SetDestination(targetPosition.transform.position);
				
				agent.transform.LookAt(targetPosition.transform.position);
			}
			
		}else if(BulletHit >=3){
			// Zero agent speed and a kinematic Rigidbody keep the body in place for the 1.5
			// seconds before the object is removed.
			agent.speed =0;
			GetComponent<Animation>().CrossFade("death",1.0f);
			Destroy(gameObject,1.5f);
			GetComponent<Rigidbody>().isKinematic = true;

			if(togle == true)
			{
				
				togle = false;
			}

		}

		if (attackingAnimalDistance <= 3.1f) {

			GameManager._instance.LevelFailedStatus = 1;
			
		}

		
		
		
	}
	
	/// <summary>
	/// Starting from a BulletHit of 1, the first hit gives 2 (the wounded chase) and the second
	/// gives 3 (death).
	/// </summary>
	public void ApplyDamage(){
		
		print ("sdsdsdsds");
		
		
		
		// Caps BulletHit at 3; the kill counter drops once, on the hit that reaches it.
		if (BulletHit < 3) {
			BulletHit++;

			if(BulletHit >= 3){
				GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
			}
		}
		
		Debug.Log ("Got hit");
		
		
	}
		
	
	
	
	
	
	
}
