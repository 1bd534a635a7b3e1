/*
 * Drives a crocodile that swims toward a single waypoint near a prey animal, using BulletHit
 * states. At 1 it approaches the waypoint or attacks the player inside 11 units. At 2 it releases
 * the prey's walk script and chases the player inside 20 units, and at 3 it dies. The level number
 * stored in PlayerPrefs under "Level" picks the prey, the waypoint and the attack animation. The
 * level fails when the player's slider falls to 0.1, or when the untouched crocodile gets within 5
 * units of the prey.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;
public class Crocodile2Attack : MonoBehaviour{
public float Speed=1f;NavMeshAgent agent;public float attacktime=15f;public AudioClip Attacksound;public GameObject[] Targets;public GameObject targetPosition;public GameObject Player;public float PlayerDistance;public float attackingAnimalDistance;public int BulletHit=1;public static float health=0;public int timethink;public bool run;private int index;private float distance;public Transform BloodSpawn;public GameObject Blood;private float fireCounter;public float fireDelay;bool togle;bool farTrigger;public static int hitStatus=0;bool flag;
public GameObject AttackingGoat;public GameObject CorocodileAttackingCowL8;GameObject SliderParentObj;GameObject Slider;public WeaponBehavior wpBehavior;bool flagy;
void Start ()
{togle=true;flag=false;fireDelay=2.11f;farTrigger=false;Player=GameObject.FindGameObjectWithTag("Player");
// Only level 13 looks the prey up by name here; on levels 7 and 8 Update reads AttackingGoat or
// CorocodileAttackingCowL8 as they were set outside Start.
if(PlayerPrefs.GetInt("Level")==13){
CorocodileAttackingCowL8=GameObject.Find("Lion2AttackingCowL6");}SliderParentObj=GameObject.FindGameObjectWithTag("SliderPK");if(SliderParentObj!=null){SliderParentObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);Slider=SliderParentObj.gameObject.transform.GetChild(0).gameObject;}
// Targets holds one entry, filled only on level 13, and targetPosition stays fixed to it for the
// whole run.
Targets=new GameObject[1];for(int i=0;i<Targets.Length;i++){if(PlayerPrefs.GetInt("Level")==13){Targets[i]=GameObject.Find("Crocodile2L8W"+(i+1));}}agent=GetComponent<NavMeshAgent>();targetPosition=Targets[0];wpBehavior=FindObjectOfType(typeof(WeaponBehavior))as WeaponBehavior;
}
void Update()
{if(wpBehavior!=null){wpBehavior.fireableUnderwater=true;}
if(hitStatus==1){ApplyDamage();hitStatus=0;}
fireCounter=fireCounter+Time.deltaTime;PlayerDistance=Vector3.Distance(Player.transform.position,transform.position);if(PlayerPrefs.GetInt("Level")==7){attackingAnimalDistance=Vector3.Distance(AttackingGoat.transform.position,transform.position);}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){attackingAnimalDistance=Vector3.Distance(CorocodileAttackingCowL8.transform.position,transform.position);}if(BulletHit==1){
// Once the player comes within 11 units, flag is set and never cleared, so the prey-distance check
// at the end of Update stays off from then on.
distance=Vector3.Distance(targetPosition.transform.position,transform.position);if(PlayerDistance<11){print ("Andar a gaya ");flag=true;if(PlayerDistance<=4){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.3f);}agent.SetDestination(Player.transform.position);agent.speed=3.5f;transform.LookAt(Player.transform.position);}
else{
print("dsds");gameObject.GetComponent<Animation>().CrossFade("run",0.5f);agent.speed=2;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}
// While BulletHit is 2, the prey's walk script is enabled again every frame, letting the goat
// (level 7) or cow (levels 8 and 13) move off. The bite range widens to 7 units, from 4 in the
// first state, and chase speed rises to 4.5.
if(BulletHit>=2 && BulletHit < 3){if(PlayerPrefs.GetInt("Level")==7){AttackingGoat.gameObject.GetComponent<GoatWalkAI>().enabled=true;}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){CorocodileAttackingCowL8.gameObject.GetComponent<CowWalkAI>().enabled=true;}if(PlayerDistance<20){if(PlayerDistance <= 7){
// Levels 8 and 13 use the jumpAttack clip for the bite, while level 7 keeps walkBite; the slider
// drains at the same rate either way.
print("sdsds");if(PlayerPrefs.GetInt("Level")==7){gameObject.GetComponent<Animation>().CrossFade("walkBite",0.1f);}else if(PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==13){gameObject.GetComponent<Animation>().CrossFade("jumpAttack",0.1f);}Slider.GetComponent<Slider>().value-=0.48f*Time.deltaTime;if(Slider.GetComponent<Slider>().value<=0.1){GameManager._instance.LevelFailedStatus=1;}}else{gameObject.GetComponent<Animation>().CrossFade("run",0.1f);}agent.SetDestination(Player.transform.position);agent.speed=4.5f;transform.LookAt(Player.transform.position);if(fireCounter>fireDelay){if(PlayerPrefs.GetString("SoundOn")=="True"){
gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);}fireCounter=0f;}}
else{timethink--;distance=Vector3.Distance(targetPosition.transform.position,transform.position);gameObject.GetComponent<Animation>().CrossFade("run",0.5f);agent.speed=2;agent.SetDestination(targetPosition.transform.position);agent.transform.LookAt(targetPosition.transform.position);}}
// Stops the agent, plays death and removes the object after 1.5 s; flagy keeps the kill report to
// a single call.
if(BulletHit>=3){
agent.speed=0;gameObject.GetComponent<Animation>().CrossFade("death",1f);Destroy(gameObject,1.5f);
if (!flagy){scoreManage();flagy=true;}gameObject.GetComponent<Rigidbody>().isKinematic=true;
if (togle){togle=false;
}}
// Only a crocodile that has neither gone for the player nor been hit fails the level near the animal.
if(attackingAnimalDistance<=5 && BulletHit==1 && !flag){GameManager._instance.LevelFailedStatus=1;}}
/// <summary>
/// Prints the kill counter after the drop, so the log shows the value left once this crocodile is
/// counted.
/// </summary>
public void ApplyDamage(){
print("sdsdsdsds");if(BulletHit<3){BulletHit++;if(BulletHit>=3){GameManager._instance.killCounter=GameManager._instance.killCounter-1;print("GameManager._instance.killCounter"+GameManager._instance.killCounter);}}Debug.Log("Got hit");}private void scoreManage(){GameManager._instance.killCounterStatus=1;}}
