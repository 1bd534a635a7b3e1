/*
 * Controls a lion whose stage, held in BulletHit, moves from walking to a named waypoint, to
 * chasing the player, to death. Start picks the waypoint from the object's own name and, for
 * certain saved Level values, looks up the Person objects. Update measures the distances to the
 * player and to Person2 and steers a NavMeshAgent from them. A hit on this lion also sets
 * BulletHit to 2 on the Lion1Special and Lion2Special instances. While the lion has not engaged
 * the player, Person2 coming within 3.1 units fails the level, and death reports to GameManager
 * once through scoreManage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lion3Special : MonoBehaviour {

	public float Speed = 1.0f;
	public float attacktime = 15;
	public int BulletHit = 1;
	
	private NavMeshAgent agent;
	public AudioClip Attacksound;
	
	/// <summary>
	/// Assigned in Start, so with several instances in a scene it refers to the last one started.
	/// </summary>
	public static Lion3Special _instance = null;
	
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

	GameObject SliderParentObj;
	GameObject Slider;

	/// <summary>
	/// Keeps scoreManage to a single call, because the death branch repeats every frame until the
	/// object is destroyed.
	/// </summary>
	bool flagy;
	

	/// <summary>
	/// Becomes true once the lion chases the player or is wounded, and is never reset. After that,
	/// Person2's proximity can no longer fail the level.
	/// </summary>
	bool animalreach = false;

	// Use this for initialization
	void Start () {

		animalreach = false;
    	_instance = this;
		
		
		fireDelay = 2.11f;
		farTrigger = false;
		Player = GameObject.FindGameObjectWithTag("Player");
	
		// The Person fields are only filled here for levels 9, 17, 18, 19 and 20. On any other
		// level except 15, Update reads Person2, so it must be set in the inspector.
		if(PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 17 || PlayerPrefs.GetInt("Level") == 18 || PlayerPrefs.GetInt("Level") == 19){

			Person1 = GameObject.Find ("Person1");
			Person2 = GameObject.Find ("Person2");
			Person3 = GameObject.Find ("Person3");
		
		}

		if(PlayerPrefs.GetInt("Level") == 20){
			
			Person1 = GameObject.Find ("Person1");
			Person2 = GameObject.Find ("Person2");
			Person3 = GameObject.Find ("Person3");
			Person4 = GameObject.Find ("Person4");

		}




	  SliderParentObj  =  GameObject.FindGameObjectWithTag("SliderPK");

	   if (SliderParentObj != null) {
		SliderParentObj.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Slider = SliderParentObj.gameObject.transform.GetChild (0).gameObject;
		}


	     Targets = new GameObject[1];
		
		for(int i=0; i<Targets.Length; i++)
		{
	
			// The waypoint depends on this object's own name. Any other name leaves Targets[0],
			// and therefore targetPosition, null.
			if(gameObject.name == "Lion1Special"){
				Targets [i] = GameObject.Find ("LionL9W"+(i+1));
		     
			} else if(gameObject.name == "Lion2Special"){
				
				Targets [i] = GameObject.Find ("Lion2L9W"+(i+1));
				
			}else if(gameObject.name == "Lion3Special"){
				
				Targets [i] = GameObject.Find ("Lion3L9W"+(i+1));
				
			}
			
		}
		
		
		agent=GetComponent<NavMeshAgent>();
		
		targetPosition = Targets[0];


	
	 	Lion1SpecialObj  = GameObject . Find("Lion1Special");
		Lion2SpecialObj = GameObject.Find("Lion2Special");
		Lion3SpecialObj = GameObject.Find("Lion3Special");
	


	}
	
	// Update is called once per frame
	void Update () {
	
		if (hitStatus == 1) {

			ApplyDamage();

			hitStatus = 0;
		}

		fireCounter += Time.deltaTime;
		
		PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

		// On level 15 this measurement is skipped, so attackingAnimalDistance keeps its old value,
		// and the failure check below is also gated on the level.
		if(PlayerPrefs.GetInt("Level") != 15){
			attackingAnimalDistance =  Vector3.Distance(Person2.transform.position, transform.position);
		}

		if(BulletHit == 1)
		{
			distance = Vector3.Distance(targetPosition.transform.position, transform.position);
			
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
		
		// While wounded, this re-enables Personwalk on the level's people every frame. Level 19
		// finds its people in Start but has no branch here.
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

			// A wounded lion chases from up to 20 units instead of 11, and moves at 4.5 instead of
			// 3.5.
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

			// Like the wounded roar, this follows the SoundOn setting; togle plays it once.
			if(togle == true && PlayerPrefs.GetString("SoundOn") == "True"){
				GetComponent<AudioSource> ().PlayOneShot (Attacksound);
			}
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

		// For example, if the lion is still on its waypoint route and Person2 is 3 units away, the
		// level fails. Once animalreach is true, the same distance has no effect.
		if (attackingAnimalDistance <= 3.1f && PlayerPrefs.GetInt("Level") != 15 && !animalreach) {

			GameManager._instance.LevelFailedStatus = 1;

		}

		
		
		
	}


	/// <summary>
	/// Overwrites BulletHit on the two other lions with 2, whatever value they held, so both of
	/// their _instance fields must be set when this runs. This lion then counts from 1 to 2 on its
	/// first hit and to 3 on its second.
	/// </summary>
	public void ApplyDamage(){

		
		if (BulletHit < 3) {

			Lion1Special._instance.BulletHit = 2;
			Lion2Special._instance.BulletHit = 2;

			BulletHit++;

			// Lowered once, on the killing hit.
			if(BulletHit >= 3){
				GameManager._instance.killCounter = GameManager._instance.killCounter - 1;
			}
		}
		
	}
	
	
	/// <summary>
	/// Only raises GameManager's killCounterStatus flag to 1, and flagy limits this to once per
	/// lion.
	/// </summary>
	void scoreManage()
	{
		GameManager._instance.killCounterStatus = 1;
		
	}
	

}
