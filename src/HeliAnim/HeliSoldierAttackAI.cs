/*
 * Chases player and attacks the object named Player when close, using the same walk and raycast
 * attack as HeliSoldierAI but without the jump latch or player2 stage. Start caches the walking
 * speed and the Rigidbody constraints. Each frame in range zeroes the speed and freezes the body,
 * and each frame out of range restores both, so the soldier resumes the chase whenever player
 * moves beyond attackDist.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliSoldierAttackAI : MonoBehaviour
{
	public float attackDist;

	public Transform player;

	public Transform target;

	public Transform checkHitByEnemy;

	public AnimationClip moveAnim;

	public AnimationClip attackAnim;

	public AnimationClip idleAnim;

	public AudioClip zombieFootStep;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	public Transform model;

	private float tempspeed;

	private RigidbodyConstraints tempconstraints;

	public float localSpeed;

	public GameManager pauseCheck;

	public GameManager gameManager_var;

	public GameObject flame;

	public GameObject rocketPostion;

	public Transform posGo;

	public HeliSoldierAttackAI()
	{
		attackDist = 0.1f;
		localSpeed = 0.8f;
	}

	public virtual void Start()
	{
		tempspeed = localSpeed;
		// Cached so the else branch in Update can restore them after an attack freezes everything.
		tempconstraints = GetComponent<Rigidbody>().constraints;
		model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Once;
	}

	public virtual void Update()
	{
		if (GameManager.isPause)
		{
			model.GetComponent<Animation>().Stop();
			return;
		}
		if (GameManager.MAX_HEALTH <= 0)
		{
			model.GetComponent<Animation>().Play(idleAnim.name);
			return;
		}
		// Both range checks use model and player, while facing and the ray use the objects found
		// by the names Player and Capsule.
		if (!(Vector3.Distance(model.position, player.position) <= attackDist))
		{
			if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_squat"))
			{
				model.GetComponent<Animation>().Stop(moveAnim.name);
			}
			else
			{
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
				model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
				Vector3 direction = model.TransformDirection(0f, 0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + direction * Time.deltaTime);
				model.GetComponent<Animation>().Play(moveAnim.name);
			}
		}
		if (!(Vector3.Distance(model.position, player.position) > attackDist))
		{
			target = GameObject.Find("Player").transform;
			Vector3 forward = target.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(forward * 2f);
			checkHitByEnemy = GameObject.Find("Capsule").transform;
			rotation.x = 0f;
			rotation.z = 0f;
			transform.rotation = rotation;
			localSpeed = 0f;
			Attack();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			// Layer -1 drops the attack clip below the layer 1 it gets in Attack, so the walking
			// animation can take over again.
			model.GetComponent<Animation>()[attackAnim.name].layer = -1;
			localSpeed = tempspeed;
			GetComponent<Rigidbody>().constraints = tempconstraints;
		}
	}

	public virtual void Attack()
	{
		GameObject flames1 = null;
		// The flame appears only when the attack clip and the dying clips are idle, giving at most
		// one flash per attack cycle, and it is removed after 0.07 s.
		if (!model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("MRG_Daying_squat") && !model.GetComponent<Animation>().IsPlaying("Daying_squat"))
		{
			flames1 = (GameObject)Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
		}
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		model.GetComponent<Animation>().Play(attackAnim.name);
		Destroy(flames1, 0.07f);
		GetComponent<Animation>().CrossFade(idleAnim.name, 0.2f);
		model.GetComponent<Animation>().Stop(idleAnim.name);
		Vector3 direction = checkHitByEnemy.transform.position - transform.position;
		RaycastHit hitInfo;
		if (Physics.Raycast(transform.position, direction, out hitInfo) && hitInfo.collider.tag == "Player")
		{
			// Applied once per frame while Player stays the ray's first hit, so at 60 frames per
			// second the value falls by 4.8 each second.
			GameManager.MAX_HEALTH -= 0.08f;
			Vector3 incidenceVector = hitInfo.point - transform.position;
			Vector3 reflectionVector = Vector3.Reflect(incidenceVector, hitInfo.normal);
			Debug.DrawLine(transform.position, hitInfo.point, Color.red);
			Debug.DrawRay(hitInfo.point, reflectionVector, Color.green);
		}
	}
}
