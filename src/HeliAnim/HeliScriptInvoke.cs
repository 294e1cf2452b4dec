/*
 * Sequences the enemy helicopter by enabling other components. Timers set in Start enable the
 * arrival flight and play its sound 35 s in. Update then polls static flags raised by HeliAI and
 * HeliAIReturn to swap in the departure flight, enable the four soldier scripts and enable the
 * passenger spawner. Apart from switching ArrivingScript off at departure, it only turns
 * components on, so each one stays enabled after its flag is lowered.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliScriptInvoke : MonoBehaviour
{
	public HeliAI ArrivingScript;

	public HeliAIReturn DepartingScript;

	public HeliSoldierAI heliSittingEnemyScriptOn;

	public HeliSoldierAI heliStandingEnemy2ScriptOn;

	public HeliSoldierAI heliStandingEnemy1ScriptOn;

	public HeliSoldierAI heliStandingEnemy3ScriptOn;

	[NonSerialized]
	public static bool shouldInstantiateHeliEnemy;

	public HeliEnemyInstantiate heliEnemyInstantiation;

	public AudioClip enemyHeliAudio;

	public virtual void Start()
	{
		Invoke("HeliflyToArrive", 35f);
		Invoke("StartHeliAudio", 35f);
		Invoke("StopHeliAudio", 55f);
	}

	public virtual void Update()
	{
		if (HeliAIReturn.heliDepart)
		{
			ArrivingScript.enabled = false;
			DepartingScript.enabled = true;
		}
		if (HeliAI.heliEnemiesJumpOut)
		{
			heliSittingEnemyScriptOn.enabled = true;
			heliStandingEnemy2ScriptOn.enabled = true;
			heliStandingEnemy1ScriptOn.enabled = true;
			heliStandingEnemy3ScriptOn.enabled = true;
		}
		if (shouldInstantiateHeliEnemy)
		{
			heliEnemyInstantiation.enabled = true;
		}
	}

	public virtual void HeliflyToArrive()
	{
		ArrivingScript.enabled = true;
	}

	public virtual void StartHeliAudio()
	{
		GetComponent<AudioSource>().PlayOneShot(enemyHeliAudio, 2f);
	}

	public virtual void StopHeliAudio()
	{
		CancelInvoke("StartHeliAudio");
	}
}
