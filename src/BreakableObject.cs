/*
 * Turns a damage call on a scene object into a hit flag on the script class that matches the
 * object's name. Start caches the transform and any ParticleEmitter on the same object.
 * ApplyDamage then checks the object's tag, compares its exact name against a fixed list, and sets
 * that class's static hitStatus to 1. Because hitStatus is reached through the type name, it is
 * shared by every object mapped to the same class.
 */
using UnityEngine;

public class BreakableObject : MonoBehaviour {
	
	[Tooltip("When hitpoints are depleted, object is destroyed.")]
	public float hitPoints = 150f;
	ParticleEmitter breakParticles;	// This is an optional variable if you want eye candy in the way of sparks or foam. 
	bool broken = false;				// Is our object broken yet?
	Transform myTransform;			// Cache our transform.
	/// <summary>
	/// Unity calls this before the first frame update, so the cached fields are empty until then.
	/// </summary>
	void Start(){
		myTransform = transform;  	// Cache our transform for more efficiency.
		// The emitter is optional; when the object has none, this field stays null.
		breakParticles = myTransform.GetComponent<ParticleEmitter>();
	}
	
	/// <summary>
	/// Public so other scripts can call it when they hit this object. The damage amount is only
	/// logged; whenever the name matches, the flag is set the same way whatever the amount.
	/// </summary>
	public void  ApplyDamage ( float damage  ){
		print (damage);
		// An object has one tag, so at most one of the two tag branches runs. A tag other than
		// Animal or NotHit changes nothing.
		if (gameObject.CompareTag("Animal")) { 
	            // Name checks are exact and case-sensitive. A renamed or duplicated object whose
	            // name is not listed, such as "Pig (1)", falls through and sets no flag.
	            if (this.gameObject.name.Equals("Rabbit_L1")) {
	                Rabbit1.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Rabbit1"))
	            {
	                // Two names can share one flag: a hit on either "Rabbit_L1" or "Rabbit1" sets
	                // Rabbit1.hitStatus.
	                Rabbit1.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Rabbit2"))
	            {
	                Rabbit2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Zebra1"))
	            {
	                Zebra1AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Zebra2"))
	            {
	                Zebra2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Zebra3"))
	            {
	                Zebra3AI.hitStatus = 1;
	            }  
	            
	            else if (this.gameObject.name.Equals("Pig"))
	            {
	                PigAI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Pig1"))
	            {
	                Pig1AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Pig2"))
	            {
	                Pig2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Pig3"))
	            {
	                Pig3AI.hitStatus = 1;
	            } 
	            else if (this.gameObject.name.Equals("Lion"))
	            {
	                LionAI.hitStatus = 1;
	            }
	              else if (this.gameObject.name.Equals("AttackPig"))
	            {
	                // The object name and the class name do not always match. "AttackPig" maps to
	                // PigMoveAI, so a rename must update this string as well as the class.
	                PigMoveAI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Crocodile"))
	            {
	                CrocodileAI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Crocodile1"))
	            {
	                Crocodile1AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Crocodile2"))
	            {
	                Crocodile2AI.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("Crocodile1Attack"))
	            {
	                Crocodile1Attack.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("Crocodile2Attack"))
	            {
	                Crocodile2Attack.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion2A"))
	            {
	                Lion2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Cow1"))
	            {
	                Cow1AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Cow2"))
	            {
	                Cow2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Goat1"))
	            {
	                Goat1AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Goat2"))
	            {
	                Goat2AI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion1Special"))
	            {
	                Lion1Special.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion2Special"))
	            {
	                Lion2Special.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion3Special"))
	            {
	                Lion3Special.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion4Special"))
	            {
	                Lion4Special.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion5Special"))
	            {
	                Lion5Special.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("CrocodileN"))
	            {
	                // Here "CrocodileN" sets NewCrocodileAI, not CrocodileAI.
	                NewCrocodileAI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Deer"))
	            {
	                DeerAi.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("BonusAnimal"))
	            {
	                BonusAnimal.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Lion3A"))
	            {
	                Lion3AI.hitStatus = 1;
	            }
	 		}
			
			else if (gameObject.CompareTag("NotHit")) {
	            if (this.gameObject.name.Equals("Pig"))
	            {
	                PigAI.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("LionWalkAIO"))
	            {
	                // "LionWalkAIO" appears only in this list, so it is flagged only when its
	                // object is tagged NotHit.
	                LionWalkAIO.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("Goat1"))
	            {
	                Goat1AI.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("Goat2"))
	            {
	                Goat2AI.hitStatus = 1;
	            }
	             else if (this.gameObject.name.Equals("Rabbit1"))
	            {
	                Rabbit1.hitStatus = 1;
	            }
	            else if (this.gameObject.name.Equals("Rabbit2"))
	            {
	                Rabbit2AI.hitStatus = 1;
	            }
	            
			}
	}
}
