/*
 * Spawns the helicopter's passengers once, when the component first runs: a sitting enemy and
 * three other enemy prefabs, all at the position of the scene object named ins. HeliScriptInvoke
 * enables it once HeliAI's five-second timer raises shouldInstantiateHeliEnemy.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliEnemyInstantiate : MonoBehaviour
{
	public GameObject sittingEnemy;

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	private GameObject enemySittingIns;

	private GameObject enemyIns1;

	private GameObject enemyIns2;

	private GameObject enemyIns3;

	public virtual void Start()
	{
		enemySittingIns = (GameObject)UnityEngine.Object.Instantiate(sittingEnemy, GameObject.Find("ins").transform.position, Quaternion.identity);
		enemyIns1 = (GameObject)UnityEngine.Object.Instantiate(enemy1, GameObject.Find("ins").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)UnityEngine.Object.Instantiate(enemy2, GameObject.Find("ins").transform.position, Quaternion.identity);
		enemyIns3 = (GameObject)UnityEngine.Object.Instantiate(enemy3, GameObject.Find("ins").transform.position, Quaternion.identity);
	}
}
