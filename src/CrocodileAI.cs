/*
 * Controls a crocodile stalking a prey animal, with levels 7, 8 and 13 chosen through the "Level"
 * value in PlayerPrefs. Start finds the prey, one waypoint and a blood particle prefab. Update
 * then follows the BulletHit states: at 1 it heads to the waypoint or attacks the player inside 11
 * units, at 2 it frees the prey and chases inside 20 units, and at 3 it dies. Bites drain the
 * player's UI slider and spawn blood at a fixed scene object. The untouched crocodile fails the
 * level if it gets within 4 units of the prey.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;
public class CrocodileAI : MonoBehaviour{
public float Speed=1f;NavMeshAgent agent;public float attacktime=15f;public AudioClip Attacksound;public GameObject[] Targets;public GameObject targetPosition;public GameObject Player;public float PlayerDistance;public float attackingAnimalDistance;public int BulletHit=1;public static float health=0;public int timethink;public bool run;private int index;private float distance;public Transform BloodSpawn;public GameObject Blood;private float fireCounter;public float fireDelay;bool togle;bool farTrigger;public static int hitStatus=0;bool flag;
public GameObject AttackingGoat;public GameObject CorocodileAttackingCowL8;GameObject SliderParentObj;GameObject Slider;public WeaponBehavior wpBehavior;bool flagy;bool crocodileMoveStatus;public GameObject instanBloodEffect;
/// <summary>
/// Level 7 uses the goat named AttackingGoatL7 as prey; levels 8 and 13 both use the object named
/// CorocodileAttackingCowL8.
/// </summary>
void Start ()
{crocodileMoveStatus=false;togle=true;flag=false;fireDelay=2.11f;farTrigger=false;Player=GameObject.FindGameObjectWithTag("Player");if(PlayerPrefs.GetInt("Level")==7){AttackingGoat=GameObject.Find("AttackingGoatL7");}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){CorocodileAttackingCowL8=GameObject.Find("CorocodileAttackingCowL8");}SliderParentObj=GameObject.FindGameObjectWithTag("SliderPK");if(SliderParentObj!=null){SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);Slider=SliderParentObj.gameObject.transform.GetChild(0).gameObject;}
// Waypoint names depend on the level: CrocodileL8W1 on level 8, Crocodile1L8W1 on level 13, and
// GoatL7W1 on any other level.
Targets=new GameObject[1];for(int i=0;i<Targets.Length;i++){if(PlayerPrefs.GetInt("Level")==8){Targets[i]=GameObject.Find("CrocodileL8W"+(i+1));}else if(PlayerPrefs.GetInt("Level")==13){Targets[i]=GameObject.Find("Crocodile1L8W"+(i+1));}else{Targets[i]=GameObject.Find("GoatL7W"+(i+1));}}agent=GetComponent<NavMeshAgent>();targetPosition=Targets[0];wpBehavior=FindObjectOfType(typeof(WeaponBehavior))as WeaponBehavior;
// Blood comes from the Resources prefab ParticleBloodTalrera and always appears at the scene
// object Blood_Main, not at the crocodile's own position.
Blood =(GameObject)Resources.Load("ParticleBloodTalrera",typeof(GameObject));BloodSpawn=GameObject.Find("Blood_Main").transform;
}
void Update()
{if(wpBehavior!=null){wpBehavior.fireableUnderwater=true;}
if(hitStatus==1){ApplyDamage();hitStatus=0;}
fireCounter=fireCounter+Time.deltaTime;PlayerDistance=Vector3.Distance(Player.transform.position,transform.position);if(PlayerPrefs.GetInt("Level")==7){attackingAnimalDistance=Vector3.Distance(AttackingGoat.transform.position,transform.position);}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){attackingAnimalDistance=Vector3.Distance(CorocodileAttackingCowL8.transform.position,transform.position);}if(BulletHit==1){
// crocodileMoveStatus is set once the player comes within 11 units and is never cleared. After
// that, reaching the animal no longer fails the level.
distance=Vector3.Distance(targetPosition.transform.position,transform.position);if(PlayerDistance<11){crocodileMoveStatus=true;print ("Andar a gaya ");flag=true;if(PlayerDistance<=4){print ("sdsds");if(PlayerPrefs.GetInt("Level")==7||PlayerPrefs.GetInt("Level")==13){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);}else if(PlayerPrefs.GetInt("Level")==8){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);}Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;Instantiate(Blood,BloodSpawn.position,Quaternion.identity);if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.3f);}agent.SetDestination(Player.transform.position);agent.speed=3.5f;transform.LookAt(Player.transform.position);}
else{
// Far from the player it runs to the waypoint at speed 2, and the run clip keeps playing even
// after it arrives, since this state has no idle clip.
print("dsds");gameObject.GetComponent<Animation>().CrossFade("run",0.5f);agent.speed=2;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}
// Taking any hit also sets crocodileMoveStatus, which switches off the animal-reach failure below.
if(BulletHit>=2 && BulletHit < 3){crocodileMoveStatus=true;print("sddddddddddddddddddddddddddddddddd");if(PlayerPrefs.GetInt("Level")==7){
// The prey's walk script is enabled on every frame of this state, not just once. The bite range
// here is 7 units, and chase speed is 4.5.
AttackingGoat.gameObject.GetComponent<GoatWalkAI>().enabled=true;}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){print("CorocodileAttackingCowL8");CorocodileAttackingCowL8.gameObject.GetComponent<CowWalkAI>().enabled=true;}if(PlayerDistance<20){if(PlayerDistance <= 7){
// Both level branches play walkBite, so the bite clip is the same on every level.
print("sdsds");if(PlayerPrefs.GetInt("Level")==7||PlayerPrefs.GetInt("Level")==13){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);}else if(PlayerPrefs.GetInt("Level")==8){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);}Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.1f);}agent.SetDestination(Player.transform.position);agent.speed=4.5f;transform.LookAt(Player.transform.position);if(fireCounter>fireDelay){if(PlayerPrefs.GetString("SoundOn")=="True"){
// Here blood is tied to the sound timer and spawns at most once per 2.11 s. A first-state bite
// spawns it every frame instead, which is about 60 instances a second at 60 fps.
gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);}Instantiate(Blood,BloodSpawn.position,Quaternion.identity);fireCounter=0f;}}
else{timethink--;distance=Vector3.Distance(targetPosition.transform.position,transform.position);gameObject.GetComponent<Animation>().CrossFade("run",0.5f);agent.speed=2;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}
if(BulletHit>=3){
agent.speed=0;gameObject.GetComponent<Animation>().CrossFade("death",1f);Destroy(gameObject,1.5f);
if (!flagy){scoreManage();flagy=true;}gameObject.GetComponent<Rigidbody>().isKinematic=true;
if (togle){togle=false;
}}
// This check runs after the state branches, so a crocodile that engaged the player or took a hit
// earlier in the same frame has already set crocodileMoveStatus and is spared.
if(attackingAnimalDistance<=4 && BulletHit <= 1 && !crocodileMoveStatus){GameManager._instance.LevelFailedStatus=1;}}
/// <summary>
/// Uses the same capped counter as the other crocodiles and prints the kill counter after it drops.
/// </summary>
public void ApplyDamage(){
print("sdsdsdsds");if(BulletHit<3){BulletHit++;if(BulletHit>=3){
GameManager._instance.killCounter=GameManager._instance.killCounter-1;print("GameManager._instance.killCounter"+GameManager._instance.killCounter);
}}Debug.Log("Got hit");}private void scoreManage(){GameManager._instance.killCounterStatus=1;}}
