/*
 * Flies the helicopter toward a point verticalDistance above target with the same clamped
 * per-frame step as HeliAI, and each frame lowers the jump-out and spawn flags that HeliAI raised.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliAIReturn : MonoBehaviour
{
	public float verticalDistance;

	public float maxMovementSpeed;

	public Transform target;

	[NonSerialized]
	public static bool heliDepart;

	public GameObject heliChild;

	public virtual void Start()
	{
		heliDepart = false;
	}

	public virtual void Update()
	{
		Vector3 forward = target.position - transform.position;
		forward.y += verticalDistance;
		transform.position += Vector3.ClampMagnitude(forward * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
		HeliAI.heliEnemiesJumpOut = false;
		HeliScriptInvoke.shouldInstantiateHeliEnemy = false;
	}
}
