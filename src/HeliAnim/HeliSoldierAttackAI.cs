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
		tempconstraints = ((Rigidbody)GetComponent(typeof(Rigidbody))).constraints;
		((Animation)model.GetComponent(typeof(Animation)))[moveAnim.name].wrapMode = WrapMode.Loop;
		((Animation)model.GetComponent(typeof(Animation)))[attackAnim.name].wrapMode = WrapMode.Once;
	}

	public virtual void Update()
	{
		if (GameManager.isPause)
		{
			((Animation)model.GetComponent(typeof(Animation))).Stop();
			return;
		}
		if (GameManager.MAX_HEALTH <= 0)
		{
			((Animation)model.GetComponent(typeof(Animation))).Play(idleAnim.name);
			return;
		}
		if (!(Vector3.Distance(model.position, player.position) <= attackDist))
		{
			if (((Animation)model.GetComponent(typeof(Animation))).IsPlaying("Daying_on_belt") || ((Animation)model.GetComponent(typeof(Animation))).IsPlaying("Daying_squat"))
			{
				((Animation)model.GetComponent(typeof(Animation))).Stop(moveAnim.name);
			}
			else
			{
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
				model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
				Vector3 direction = model.TransformDirection(0f, 0f, localSpeed);
				((Rigidbody)GetComponent(typeof(Rigidbody))).MovePosition(new Vector3(((Rigidbody)GetComponent(typeof(Rigidbody))).position.x, ((Rigidbody)GetComponent(typeof(Rigidbody))).position.y, ((Rigidbody)GetComponent(typeof(Rigidbody))).position.z) + direction * Time.deltaTime);
				((Animation)model.GetComponent(typeof(Animation))).Play(moveAnim.name);
			}
		}
		if (!(Vector3.Distance(model.position, player.position) > attackDist))
		{
			target = GameObject.Find("Player").transform;
			Vector3 forward = target.position - base.transform.position;
			Quaternion rotation = Quaternion.LookRotation(forward * 2f);
			checkHitByEnemy = GameObject.Find("Capsule").transform;
			rotation.x = 0f;
			rotation.z = 0f;
			base.transform.rotation = rotation;
			localSpeed = 0f;
			Attack();
			((Rigidbody)GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			((Animation)model.GetComponent(typeof(Animation)))[attackAnim.name].layer = -1;
			localSpeed = tempspeed;
			((Rigidbody)GetComponent(typeof(Rigidbody))).constraints = tempconstraints;
		}
	}

	public virtual void Attack()
	{
		GameObject gameObject = default(GameObject);
		if (!((Animation)model.GetComponent(typeof(Animation))).IsPlaying(attackAnim.name) && !((Animation)model.GetComponent(typeof(Animation))).IsPlaying("Daying_on_belt") && !((Animation)model.GetComponent(typeof(Animation))).IsPlaying("MRG_Daying_squat") && !((Animation)model.GetComponent(typeof(Animation))).IsPlaying("Daying_squat"))
		{
			gameObject = (GameObject)UnityEngine.Object.Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
		}
		((Animation)model.GetComponent(typeof(Animation)))[attackAnim.name].layer = 1;
		((Animation)model.GetComponent(typeof(Animation))).Play(attackAnim.name);
		UnityEngine.Object.Destroy(gameObject, 0.07f);
		((Animation)GetComponent(typeof(Animation))).CrossFade(idleAnim.name, 0.2f);
		((Animation)model.GetComponent(typeof(Animation))).Stop(idleAnim.name);
		Vector3 position = checkHitByEnemy.transform.position - base.transform.position;
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(base.transform.position, position, out hitInfo) && hitInfo.collider.tag == "Player")
		{
			GameManager.MAX_HEALTH -= 0.08f;
			Vector3 vector = hitInfo.point - base.transform.position;
			Vector3 vector2 = Vector3.Reflect(vector, hitInfo.normal);
			Debug.DrawLine(base.transform.position, hitInfo.point, Color.red);
			Debug.DrawRay(hitInfo.point, vector2, Color.green);
		}
	}
}
