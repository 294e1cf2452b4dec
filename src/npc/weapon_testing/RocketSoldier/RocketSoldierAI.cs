/*
 * Drives a rocket soldier that runs toward player until within attackDist and then fires rockets.
 * In range it faces target, and Attack starts InvokeRepeating("Anim") once, which fires
 * immediately and then every 10 seconds. Leaving range, pausing, or reaching zero health cancels
 * that repetition and clears isAttackAnimationStart, so the next time in range it fires again at
 * once. Anim takes the "Rocket" child under the "Marine_Troop_RocketGun(Clone)" object, sets up
 * its physics the first time, launches a copy, and takes 1 from the shared MAX_HEALTH per launch.
 * isRocketFire and isZombieHitPlayer are static, so all instances share them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RocketSoldierAI : MonoBehaviour
{

	public float attackDist = 5;
	private float tempspeed;
	private RigidbodyConstraints tempconstraints;
	public float localSpeed = 9;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
	public AnimationClip IdleAnim;
	private GameObject rocket;
	private GameObject rocketObject;
	private GameObject prefebRL;
    public GameObject rocketPostion;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public Transform target;
	public Transform model;
	public Transform player;
	private bool isZombieHit;
	private bool isZombieRun;
	public static bool isZombieHitPlayer;
	private bool isRocketInstantiate;
	private bool isRigidBodyAdd;
	public static bool isRocketFire;
	private bool isAttackAnimationStart;
	public virtual void Start ()
	{
		tempspeed = localSpeed;
		tempconstraints = GetComponent<Rigidbody>().constraints;
		model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Once;
		model.GetComponent<Animation>()[IdleAnim.name].wrapMode = WrapMode.Once;
		// Setting each Rocket child's trail time to 0 hides its trail until Anim sets it to 0.3 s.
		// This Find needs the gun object to exist when Start runs.
		Transform[] children = GameObject.Find("Marine_Troop_RocketGun(Clone)").GetComponentsInChildren<Transform>();
		for(int length1 =0;length1<children.Length;length1++)
		{
			if (children[length1].gameObject.name == "Rocket")
			{
				children[length1].gameObject.GetComponent<TrailRenderer>().time = 0;
			}
		}
		
	}
	public virtual void Update()
	{
		// When paused or dead, the soldier idles and the firing cycle is cancelled, so no rocket
		// launches while the game is stopped.
		if(GameManager.isPause == true||GameManager.MAX_HEALTH <= 0)
		{
			model.GetComponent<Animation>().Play(IdleAnim.name);
			CancelInvoke("Anim");
			isAttackAnimationStart = false;
		}
		else 
		{
			if (Vector3.Distance(model.position, player.position) > attackDist ) 
			{
				// While the dying clip plays, the walk is stopped and the soldier does not steer.
				if(model.GetComponent<Animation>().IsPlaying("MRG_Daying_squat"))
			    {
					model.GetComponent<Animation>().Stop(moveAnim.name);
			    }
			    else
			    {
				isZombieHitPlayer = false;
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
				model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
		        // At a localSpeed of 9, the soldier moves 9 units per second along the model's
		        // forward axis.
		        Vector3 forward1 = model.TransformDirection(0, 0,localSpeed);
		        GetComponent<Rigidbody> ().MovePosition(GetComponent<Rigidbody> ().position + forward1 * Time.deltaTime);
				model.GetComponent<Animation>().Play(moveAnim.name);
				 // isZombieRun is only ever set to true here, so the footstep sound plays once,
				 // 0.1 s after the first approach.
				 if(!isZombieRun)
					{
						isZombieRun = true;
						Invoke("ZombieRun",0.1f);
					}
				}
			}
			if ( Vector3.Distance(model.position, player.position) <= attackDist )
			{
				target = GameObject.Find("Player").transform;
				localSpeed = 0;
				// Attack is called on every frame in range. It turns the soldier each time, but
				// its flag makes sure the repeating Anim is only scheduled once.
				Attack();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			}
			else
			{
				model.GetComponent<Animation>()[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
				GetComponent<Rigidbody>().constraints = tempconstraints;
				CancelInvoke("Anim");
				isAttackAnimationStart = false;
			}
		}
	}
	public virtual void HideRocket()
    {
        // Destroys the first object found named "Rocket(Clone)". Anim schedules this two seconds
        // after each launch.
        Destroy(GameObject.Find("Rocket(Clone)"));
    }
	public virtual void Attack()
	{
		Vector3 targetPosition = target.position - transform.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPosition * 2);
		// The look rotation's x and z quaternion components are cleared before it is applied, so
		// the turn is driven by the y and w parts.
		targetRotation.x = 0;
		targetRotation.z = 0; 
		transform.rotation = targetRotation;	
		if(!isAttackAnimationStart)
		{
			// With no delay and a 10-second repeat, the first rocket launches on the frame the
			// soldier enters range.
			InvokeRepeating("Anim",0,10);
			isAttackAnimationStart = true;
		}
	}
	public virtual void ZombieHitPlayer()
	{
		// The integer Range excludes its upper bound, so the value is 0 or 1 and each attack clip
		// has an even chance.
		int randomValue = UnityEngine.Random.Range (0, 2);
		if (randomValue == 0) {
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1,2.0F);
		} else {
			GetComponent<AudioSource>().PlayOneShot(zombieAttack2,2.0F);
		}
	}
	public virtual void ZombieRun()
	{
		GetComponent<AudioSource>().PlayOneShot(zombieFootStep,5.0F);
	}
	public virtual void Anim()
	{
		// This checks this object's own Animation for the die clip, not the model's. While it
		// plays, no rocket launches and the shared isRocketFire flag is cleared.
		if(GetComponent<Animation>().IsPlaying(dieAnim.name) == true)
		{
			isRocketFire = false;
		}
		else
		{
			Transform[] children = GameObject.Find("Marine_Troop_RocketGun(Clone)").GetComponentsInChildren<Transform>();
			for(int length1 =0;length1<children.Length;length1++)
			{	
				if (children[length1].gameObject.name == "Rocket")
				{
					children[length1].gameObject.active = true;
					// The Rigidbody, BoxCollider, tag and 0.3 s trail are added once to the source
					// Rocket child. Later copies inherit them through Instantiate.
					if(!isRigidBodyAdd)
					{
						children[length1].gameObject.AddComponent(typeof(Rigidbody));	
						children[length1].gameObject.AddComponent(typeof(BoxCollider));
						children[length1].gameObject.tag = "Rocket";
						children[length1].GetComponent<Rigidbody>().mass = 2;
						children[length1].GetComponent<Rigidbody>().useGravity = false;
						children[length1].gameObject.GetComponent<TrailRenderer>().time = 0.3f;
						isRigidBodyAdd = true;
					}
					if(!isRocketInstantiate)
					{
						rocketObject = children[length1].gameObject;
						// The source is scaled before it is cloned, so the launched copy has the
						// same scale and the physics added above.
						rocketObject.transform.localScale = new Vector3(0.5f,0.4f,0.3f);
 				    	prefebRL = (GameObject)Instantiate(rocketObject,rocketPostion.transform.position,rocketPostion.transform.rotation);
		                // Health drops by 1 when the rocket launches, whatever the rocket then
		                // hits.
		                GameManager.MAX_HEALTH -= 1;
						if(prefebRL.GetComponent<Rigidbody>())
						{
		                 // The force is the local vector (-10, 100, 500) turned into world space
		                 // by this transform. It is mostly forward with some lift, applied in a
		                 // single frame. The attack clip then plays on layer 2, above the walk.
		                 prefebRL.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(-10,100,500)));
		                 model.GetComponent<Animation>().Stop(moveAnim.name);
		                 model.GetComponent<Animation>()[attackAnim.name].layer = 2;
		                 model.GetComponent<Animation>().Play(attackAnim.name);
		                Invoke("HideRocket",2f); 
						}
						else
						{
							// A copy without a Rigidbody is destroyed at once, but the health
							// deduction above has already been applied.
							Destroy(prefebRL);
						}
					}
					// After each pass, the source Rocket child is moved to this fixed local
					// position under the gun.
					children[length1].gameObject.transform.localPosition = new Vector3(100f,100.294334f,100f);
				}
			}	
		}		
	}
	public virtual void Main()
	{
	}
}
