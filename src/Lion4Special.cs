/*
 * Controls one lion of a five-lion group, with its stage held in BulletHit. It walks to a waypoint
 * chosen by its own name and chases the player once they come near. After one hit it chases faster
 * and roars, and it dies on the second hit. Start finds Person1 to Person4 and all five named lion
 * objects on every level, and Update measures the distances to the player and to Person2 every
 * frame. A hit on this lion sets BulletHit to 2 on the Lion1, Lion2, Lion3 and Lion5 Special
 * instances. Until the lion engages the player or is wounded, Person2 coming within 3.1 units
 * fails the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion4Special : MonoBehaviour {

	public float Speed = 1.0f;
	public float attacktime = 15;
	public int BulletHit = 1;
	
	private NavMeshAgent agent;
	public AudioClip Attacksound;
	
	/// <summary>
	/// Assigned in Start, so with several instances it holds the last one started.
	/// </summary>
	public static Lion4Special _instance = null;
	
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
	
	public static float health;
	
	
	bool togle = true;
	bool flag = false;
	
	bool farTrigger;
	
	public static int  hitStatus;

	public GameObject Person1Obj;
	public GameObject AttackingCowL7;
	public GameObject Person1;
	public GameObject Person2;
	public GameObject Person4;
	public GameObject Person3;
	public GameObject Lion1SpecialObj;
	public GameObject Lion2SpecialObj;
	public GameObject Lion3SpecialObj;

	public GameObject Lion4SpecialObj;
	public GameObject Lion5SpecialObj;
	
	GameObject SliderParentObj;
	GameObject Slider;
	
	/// <summary>
	/// Shared by the wounded and death branches, so scoreManage runs once per lion, in whichever
	/// branch reaches it first.
	/// </summary>
	bool flagy;
	
	
	/// <summary>
	/// Set by the chase or wounded branches and never cleared. It switches off the Person2 failure
	/// check at the end of Update.
	/// </summary>
	bool animalreach = false;
	
	// Use this for initialization
	void Start () {
		
		animalreach = false;
		_instance = this;
		
		
		fireDelay = 2.11f;
		farTrigger = false;

		Player = GameObject.FindGameObjectWithTag("Player");
		
		// Looked up on every level. Update reads Person2 every frame, so an object with that name
		// must exist in the scene.
		Person1 = GameObject.Find ("Person1");
		Person2 = GameObject.Find ("Person2");
		Person3 = GameObject.Find ("Person3");
		Person4 = GameObject.Find ("Person4");

		
		
		
		SliderParentObj  =  GameObject.FindGameObjectWithTag("SliderPK");
		
		if (SliderParentObj != null) {
			SliderParentObj.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Slider = SliderParentObj.gameObject.transform.GetChild (0).gameObject;
		}
		
		
		Targets = new GameObject[1];
		
		for(int i=0; i<Targets.Length; i++)
		{
			
		
				// Five possible names map to five waypoints. Any other name leaves targetPosition
				// null.
				if(gameObject.name == "Lion1Special"){
					Targets [i] = GameObject.Find ("LionL9W"+(i+1));
				
			} else if(gameObject.name == "Lion2Special"){
				
				Targets [i] = GameObject.Find ("Lion2L9W"+(i+1));
				
			}else if(gameObject.name == "Lion3Special"){
				
				Targets [i] = GameObject.Find ("Lion3L9W"+(i+1));
				
			}else if(gameObject.name == "Lion4Special"){
				
				Targets [i] = GameObject.Find ("Lion4L9W"+(i+1));
				
			}else if(gameObject.name == "Lion5Special"){
				
				Targets [i] = GameObject.Find ("Lion5L9W"+(i+1));
				
			}

		}
		
		
		agent=GetComponent<NavMeshAgent>();
		
		targetPosition = Targets[0];
		
		
		
		Lion1SpecialObj  = GameObject . Find("Lion1Special");
		Lion2SpecialObj = GameObject.Find("Lion2Special");
		Lion3SpecialObj = GameObject.Find("Lion3Special");
		Lion4SpecialObj = GameObject.Find("Lion4Special");
		Lion5SpecialObj = GameObject.Find("Lion5Special");
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (hitStatus == 1) {
			
			ApplyDamage();
			
			hitStatus = 0;
		}
		
		fireCounter += Time.deltaTime;
		
		PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

		attackingAnimalDistance =  Vector3.Distance(Person2.transform.position, transform.position);
		

		
		if(BulletHit == 1)
		{
			distance = Vector3.Distance(targetPosition.transform.position, transform.position);
			
			// This branch is checked first. A lion 6 units from its waypoint keeps walking even
			// with the player 9 units away. At 12 units from the waypoint, the same player
			// distance starts the 3.5 chase and sets flag.
			if(distance < 10 && !flag)
			{
				GetComponent<Animation>().CrossFade("walk",0.5f);
				agent.speed = 1.0f;
				agent.SetDestination(targetPosition.transform.position);
				
				agent.transform.LookAt(targetPosition.transform.position);
				
			}
			else if(PlayerDistance < 11)
			{
				
				animalreach = true;
				
				print("Andar a gaya ");
				
				flag = true;
				if (PlayerDistance <= 4) {
					print("sdsds");
					GetComponent<Animation>().CrossFade ("jumpAttack", 0.1f);
					
					
					Slider.GetComponent<Slider>().value  -= 0.48f * Time.deltaTime;
					
					if(Slider.GetComponent<Slider>().value <= 0.1 ){
						
						GameManager._instance.LevelFailedStatus  = 1;

					}
					
				} else {
					GetComponent<Animation>().CrossFade ("run", 0.3f);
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
		
		// While wounded, this re-enables Personwalk every frame on the people of levels 9, 17, 18
		// and 20. Other levels only get the chase below.
		if(BulletHit >= 2 && BulletHit < 3)
		{
			
			
			animalreach = true;

			if(PlayerPrefs.GetInt("Level") == 9){
				
				
				Person1.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person2.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person3.gameObject.GetComponent<Personwalk> ().enabled  = true;
			}
			
			if(PlayerPrefs.GetInt("Level") == 17){
				
				
				Person1.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person2.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person3.gameObject.GetComponent<Personwalk> ().enabled  = true;
			}
			
			if(PlayerPrefs.GetInt("Level") == 18){
				
				
				Person1.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person2.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person3.gameObject.GetComponent<Personwalk> ().enabled  = true;
			}
			
			if(PlayerPrefs.GetInt("Level") == 20){
				
				Person1.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person2.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person3.gameObject.GetComponent<Personwalk> ().enabled  = true;
				Person4.gameObject.GetComponent<Personwalk> ().enabled  = true;
			}
			
			if (PlayerDistance < 20) {
				
				if (PlayerDistance <= 4) {
					GetComponent<Animation>().CrossFade ("jumpAttack", 0.1f);
					
					
					
					Slider.GetComponent<Slider>().value  -= 0.48f * Time.deltaTime;
					
					if(Slider.GetComponent<Slider>().value  <= 0.1 ){
						
						GameManager._instance.LevelFailedStatus  = 1;

					}
					
				} else {
					GetComponent<Animation>().CrossFade ("run",0.1f);
				}
				agent.SetDestination (Player.transform.position);
				agent.speed = 4.5f;
				
				transform.LookAt (Player.transform.position);
				
				// fireCounter builds up in every stage, so the first roar can come as soon as the
				// lion is wounded and near the player.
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

				// Here a wounded lion reports through scoreManage as soon as it is 20 or more
				// units from the player. flagy then stops the death branch from reporting again.
				if(!flagy)
				{
					scoreManage();
					flagy = true;
				}
			}
			
		}else if(BulletHit >=3){
			
			// Zero agent speed and a kinematic Rigidbody hold the body still until removal 1.5
			// seconds later. No roar is played in this stage.
			agent.speed =0;
			GetComponent<Animation>().CrossFade("death",1.0f);
			Destroy(gameObject,1.5f);
			if(!flagy)
			{
				scoreManage();
				flagy = true;
			}
			GetComponent<Rigidbody>().isKinematic = true;
			
			if(togle == true)
			{
				
				togle = false;
			}
		}
		
		// Unlike a level-gated check, this applies on every level, because Person2 is always
		// measured above.
		if (attackingAnimalDistance <= 3.1f && !animalreach) {
			
			GameManager._instance.LevelFailedStatus = 1;

		}
		
		
		
		
	}
	
	
	/// <summary>
	/// All four sibling _instance fields must be set when this runs, and each receives BulletHit 2
	/// regardless of its current value. This lion goes from 1 to 2 on its first hit and from 2 to 3
	/// on its second.
	/// </summary>
	public void ApplyDamage(){
		
		print ("sdsdsdsds");
		
		
		
		if (BulletHit < 3) {

			Lion1Special._instance.BulletHit = 2;
			Lion2Special._instance.BulletHit = 2;
			Lion3Special._instance.BulletHit = 2;
			Lion5Special._instance.BulletHit = 2;

			BulletHit++;

			// As in the other lions, only the hit that reaches the cap lowers killCounter.
			if(BulletHit >= 3){
				GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
			}
		}
		
		
		Debug.Log ("Got hit");
		
		
	}
	
	
	/// <summary>
	/// Raises GameManager's killCounterStatus flag to 1, and is reached at most once per lion
	/// through flagy.
	/// </summary>
	void scoreManage()
	{
		GameManager._instance.killCounterStatus = 1;
		
	}
	
	
}
