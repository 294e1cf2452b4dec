/*
 * Drives a soldier that climbs toward player by moving along the model's local up axis. Once it
 * comes within attackDist, it clears climbUp and enables the SoldierAI component in
 * SoldAIscriptInvoke, which takes over the walking and attacking. Nothing in this class sets
 * climbUp back to true, so the hand-over happens only once. Pause stops all clips, and zero
 * GameManager.MAX_HEALTH switches to idle.
 */
using System;
using UnityEngine;

[System.Serializable]
public class StairSoldierAI : MonoBehaviour
{

	public float attackDist = 0.1f;
	public float runDistance = 0.1f;
	public Transform player;
	public Transform player2;
	public Transform target;
	public Transform checkHitByEnemy;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public Transform model;
	private float tempspeed;
	public float localSpeed = 0.8f;
	public GameManager pauseCheck;
	public GameManager gameManager_var;
	public SoldierAI SoldAIscriptInvoke;
	public bool climbUp = true;
	public GameObject flame;
    public GameObject rocketPostion;
    public Transform posGo;

	public virtual void Start ()
	{
		tempspeed = localSpeed;
		model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Once;
	}
	public virtual void Update()
	{
        if(GameManager.isPause == true)
		{
			model.GetComponent<Animation>().Stop();
		}
		else if(GameManager.MAX_HEALTH <= 0)
		{
            model.GetComponent<Animation>().Play(idleAnim.name);
		}
		else
		{
			// Climbing only happens while climbUp is still true. After the hand-over, only the
			// range check below runs.
			if( Vector3.Distance(model.position, player.position) > attackDist && climbUp)
			{
				 if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") == true||model.GetComponent<Animation>().IsPlaying("Daying_squat") == true|| model.GetComponent<Animation>().IsPlaying("Daying_on_back") == true)
			    {
					// While a dying clip plays, gravity is turned on. A force along negative world
					// x is also added on every frame, so the body falls and is pushed sideways
					// instead of climbing.
					model.GetComponent<Rigidbody>().useGravity = true;
					model.GetComponent<Rigidbody>().AddForce(-10,0,0);
					model.GetComponent<Animation>().Stop(moveAnim.name);
			    }
				else
				{
					model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
					model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
			        // The direction is (0, localSpeed, 0) in the model's space, so it moves along
			        // the model's up axis and not its forward axis. At 0.8, that is 0.8 units per
			        // second upward relative to the model.
			        Vector3 forward1 = model.TransformDirection(0,localSpeed, 0);
			        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + forward1 * Time.deltaTime);
					model.GetComponent<Animation>().Play(moveAnim.name);
				}
			}
			if( Vector3.Distance(model.position, player.position) <= attackDist )
			{
				// Clearing climbUp stops the climbing branch on later frames while SoldierAI runs
				// the soldier from here on.
				climbUp = false;
				SoldAIscriptInvoke.enabled = true;
			}
		}
	}
	/// <summary>
	/// Works like SoldierAI.Attack but takes 0.08 from MAX_HEALTH per hit. The flame is only
	/// spawned when neither the attack nor a dying clip is playing. The ray goes toward
	/// checkHitByEnemy, so that field has to be set before a call.
	/// </summary>
	public virtual void Attack()
	{
	GameObject flames1 = null;
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name) == false && model.GetComponent<Animation>().IsPlaying("Daying_on_belt") == false && model.GetComponent<Animation>().IsPlaying("MRG_Daying_squat") == false && model.GetComponent<Animation>().IsPlaying("Daying_squat")==false)
		{	
	      flames1 = (GameObject)Instantiate(flame,posGo.transform.position,posGo.transform.rotation);
		}
        model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		model.GetComponent<Animation>().Play(attackAnim.name);		
        Destroy(flames1, 0.07f);
        GetComponent<Animation>().CrossFade (idleAnim.name, 0.2f);
		model.GetComponent<Animation>().Stop(idleAnim.name);
		// The ray starts at this transform and points at checkHitByEnemy. Only a first hit whose
		// collider is tagged Player counts as damage.
		Vector3 direction = checkHitByEnemy.transform.position - transform.position;
		RaycastHit hit;
		hit = new RaycastHit();
		int rad = UnityEngine.Random.Range(0,5);
		if (Physics.Raycast(transform.position, direction, out hit))
		{
			if(hit.collider.tag == "Player")
			{
				GameManager.MAX_HEALTH-=0.08f;
				 Vector3 incidenceVector = hit.point - transform.position;
                 Vector3 reflectionVector = Vector3.Reflect(incidenceVector, hit.normal);
                 Debug.DrawLine(transform.position, hit.point, Color.red);
                 Debug.DrawRay(hit.point, reflectionVector, Color.green);
			}
		}
	}
	public virtual void Main()
	{
	}
}
