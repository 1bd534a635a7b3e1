/*
 * Runs an enemy crocodile as a small state machine keyed on BulletHit. At 1 it wanders between
 * four scene waypoints while the player is over 30 units away and charges the player inside 20
 * units. At 2 it chases faster and plays an attack sound, and at 3 it dies. Damage reaches it
 * through the static hitStatus flag, which Update turns into an ApplyDamage call. Biting lowers a
 * UI slider found under the SliderPK tag, and a value at or below 0.1 marks the level as failed in
 * GameManager.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;
public class Crocodile2AI : MonoBehaviour{
/// <summary>
/// BulletHit starts at 1 and only rises, through ApplyDamage, so it moves the crocodile from
/// wandering to chasing to dying. hitStatus is static and shared by every instance: the first one
/// whose Update sees it at 1 applies the hit and resets it.
/// </summary>
public float Speed=1f;NavMeshAgent agent;public float attacktime=15f;public AudioClip Attacksound;public GameObject[] Targets;public GameObject targetPosition;public GameObject Player;public float PlayerDistance;public float attackingAnimalDistance;public int BulletHit=1;public static float health=0;public int timethink;public bool run;private int index;private float distance;public Transform BloodSpawn;public GameObject Blood;private float fireCounter;public float fireDelay;bool togle;bool farTrigger;public static int hitStatus=0;bool flag;
public GameObject AttackingCow;GameObject SliderParentObj;GameObject Slider;public WeaponBehavior wpBehavior;bool flagy;
void Start ()
{togle=true;flag=false;fireDelay=2.11f;farTrigger=false;Player=GameObject.FindGameObjectWithTag("Player");SliderParentObj=GameObject.FindGameObjectWithTag("SliderPK");if(SliderParentObj!=null){SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);Slider=SliderParentObj.gameObject.transform.GetChild(0).gameObject;}
Targets=new GameObject[4];for(int i=0;i<Targets.Length;i++){Targets[i]=GameObject.Find("CrodileW"+(i+1));}agent=GetComponent<NavMeshAgent>();wpBehavior=FindObjectOfType(typeof(WeaponBehavior))as WeaponBehavior;
}
/// <summary>
/// Runs every frame. It re-enables underwater firing on the weapon found in Start, consumes a
/// pending hit, then runs only the branch for the current BulletHit value.
/// </summary>
void Update()
{if(wpBehavior!=null){wpBehavior.fireableUnderwater=true;}
if(hitStatus==1){ApplyDamage();hitStatus=0;}
// With the player between 20 and 30 units away, neither branch of the first state runs, so the
// agent keeps its last destination, speed and animation.
fireCounter=fireCounter+Time.deltaTime;PlayerDistance=Vector3.Distance(Player.transform.position,transform.position);if(BulletHit==1){if(PlayerDistance>30){if(timethink<=0){
// timethink counts frames, not seconds. A new random waypoint is picked every 100 to 200 frames.
// The bite drains 0.48 per second of game time, so a full bar (1.0) reaches the 0.1 fail mark in
// roughly 1.9 s.
timethink=Random.Range(100,200);index=Random.Range(0,Targets.Length);targetPosition=Targets[index];}else{timethink--;distance=Vector3.Distance(targetPosition.transform.position,transform.position);if(distance<1){gameObject.GetComponent<Animation>().CrossFade("idle",0.5f);agent.speed=0;agent.SetDestination(transform.position);}else{gameObject.GetComponent<Animation>().CrossFade("walk",0.5f);agent.speed=1;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}}else if(PlayerDistance<20){print ("Andar a gaya ");flag=true;if(PlayerDistance<=4){print ("sdsds");gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.3f);}agent.SetDestination(Player.transform.position);agent.speed=3.5f;transform.LookAt(Player.transform.position);}}
// In the second state the bite range stays at 4 units but chase speed rises to 4.5. Start sets
// fireDelay to 2.11, so the sound repeats at most every 2.11 s, and only while PlayerPrefs SoundOn
// is exactly "True". fireCounter also grows before this state, so the first sound can play on the
// first frame.
if(BulletHit>=2 && BulletHit < 3){if(PlayerDistance<20){if(PlayerDistance <= 4){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.1f);}agent.SetDestination(Player.transform.position);agent.speed=4.5f;transform.LookAt(Player.transform.position);if(fireCounter>fireDelay){if(PlayerPrefs.GetString("SoundOn")=="True"){
gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);}fireCounter=0f;}}
else{timethink--;distance=Vector3.Distance(targetPosition.transform.position,transform.position);gameObject.GetComponent<Animation>().CrossFade("run",0.5f);agent.speed=3;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}
// The death branch repeats every frame until the object is removed 1.5 s later; flagy lets
// scoreManage report the kill only once.
if(BulletHit>=3){
agent.speed=0;gameObject.GetComponent<Animation>().CrossFade("death",1f);Destroy(gameObject,1.5f);
if (!flagy){scoreManage();flagy=true;}gameObject.GetComponent<Rigidbody>().isKinematic=true;
if (togle){togle=false;
}}
}
public void ApplyDamage(){
// BulletHit is capped at 3. The kill counter drops once, when the hit that reaches 3 lands.
print("sdsdsdsds");if(BulletHit<3){BulletHit++;if(BulletHit>=3){GameManager._instance.killCounter=GameManager._instance.killCounter-1;
}}Debug.Log("Got hit");}private void scoreManage(){GameManager._instance.killCounterStatus=1;}}
