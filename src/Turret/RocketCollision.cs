/*
 * On hitting a Metal or Player tagged object, destroys the object Find returns for Rocket(Clone);
 * a Player hit also raises RocketSoldierAI.isRocketFire.
 */
using System;
using UnityEngine;

[Serializable]
public class RocketCollision : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Metal")
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rocket(Clone)"));
		}
		if (collision.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rocket(Clone)"));
			RocketSoldierAI.isRocketFire = true;
		}
	}
}
