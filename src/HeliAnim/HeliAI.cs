/*
 * Flies the helicopter toward a point verticalDistance below target, with each step being the
 * offset times deltaTime, capped at maxMovementSpeed times deltaTime. It also drives the arrival
 * timeline through static flags: after 5 s it asks HeliScriptInvoke to enable the spawner, after
 * 10 s it hands over to HeliAIReturn, and after 11 s it lets the soldiers out.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliAI : MonoBehaviour
{
	public float verticalDistance;

	public float maxMovementSpeed;

	public Transform target;

	public GameObject helitarget;

	[NonSerialized]
	public static bool heliArrival;

	[NonSerialized]
	public static bool heliEnemiesJumpOut;

	public virtual void Start()
	{
		heliArrival = true;
		Invoke("EnemiesJumpOut", 11f);
		Invoke("heliReadyToFly", 10f);
		Invoke("ShouldInstantiateHeliEnemy", 5f);
	}

	public virtual void Update()
	{
		Vector3 forward = target.position - transform.position;
		forward.y -= verticalDistance;
		transform.position += Vector3.ClampMagnitude(forward * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
	}

	public virtual void heliReadyToFly()
	{
		heliArrival = false;
		HeliAIReturn.heliDepart = true;
	}

	public virtual void EnemiesJumpOut()
	{
		heliEnemiesJumpOut = true;
	}

	public virtual void ShouldInstantiateHeliEnemy()
	{
		HeliScriptInvoke.shouldInstantiateHeliEnemy = true;
	}
}
