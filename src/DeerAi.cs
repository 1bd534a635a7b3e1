/*
 * Makes a deer wander the NavMesh, run when the player comes within 20 units, and die from a
 * single hit. Hits arrive through the static hitStatus flag that Update passes to ApplyDamage.
 * Once BulletHit reaches 2, the deer stops, plays its death clip, reports the kill through
 * GameManager and is removed after 1.8 s.
 */
using UnityEngine;using System.Collections;public class DeerAi : MonoBehaviour{
	public float timer;	public float newtarget;
	public float speed;	public NavMeshAgent nav;	public Vector3 Target;
    public float myX;	public float myZ;public int BulletHit=1;
	public static int hitStatus=0;public float PlayerDistance;public GameObject Player;
    public GameObject instanBloodEffect;public GameObject Blood;public Transform BloodSpawn;bool bloodT;bool flagy;
void Start(){
BulletHit =1;
hitStatus=0;
Player=GameObject.FindGameObjectWithTag("Player");
Blood =(GameObject)Resources.Load("ParticleBloodTalrera",typeof(GameObject));
BloodSpawn=GameObject.Find("Blood_Rabbit").transform;
nav = GetComponent<NavMeshAgent>();
bloodT = false;}
void Update () {
// The wander target is a random point within 100 of the anchor (myX, myZ). A new destination is set
// every frame the timer is below newtarget.
PlayerDistance=Vector3.Distance(Player.transform.position,transform.position);if(hitStatus==1){ApplyDamage();hitStatus=0;}timer=timer+Time.deltaTime;if(timer >= newtarget){myX=transform.position.x;myZ=transform.position.z;timer=0;}else if(BulletHit <= 2){print("else");float targetX=Random.Range(myX-100,myX+100);float targetZ=Random.Range(myZ-100,myZ+100);Target=new Vector3(targetX,transform.position.y,targetZ);nav.SetDestination(Target);nav.speed=2;gameObject.GetComponent<Animation>().CrossFade("walk",0.5f);
}
// This runs every frame while dying, so Invoke is scheduled again each time. bloodT lets only the
// first bloodhity call spawn blood at Blood_Rabbit, 0.5 s after death starts.
if(BulletHit >= 2){print("sdwdsd");nav.speed=0;nav.SetDestination(transform.position);gameObject.GetComponent<Animation>().CrossFade("death",1f);Destroy(gameObject,1.8f);if(!flagy){					
scoreManage();flagy=true;}Invoke("bloodhity",.5f);
gameObject.GetComponent<Rigidbody>().isKinematic=true;}
// This runs after the wander step, so its faster random destination replaces the wander one in the
// same frame. The target is random around the anchor, not a point away from the player.
if(PlayerDistance < 20 && BulletHit==1){print("20");float targetX=Random.Range(myX-100,myX+100);float targetZ=Random.Range(myZ-100,myZ+100);Target=new Vector3(targetX,transform.position.y,targetZ);nav.SetDestination(Target);nav.speed=4.5f;gameObject.GetComponent<Animation>().CrossFade("run",0.5f);}
}public void ApplyDamage(){
// BulletHit has no cap here; Update treats every value from 2 upward as dead.
print("sdsdsdsds");BulletHit++;Debug.Log("Got hit");}public void bloodhity(){if(!bloodT){Instantiate(Blood,BloodSpawn.position,Quaternion.identity);bloodT=true;}}
private void scoreManage(){
GameManager._instance.killCounterStatus=1;}void OnCollisionEnter(Collision col){print("htiCollidr");print(col.gameObject.name);}}
