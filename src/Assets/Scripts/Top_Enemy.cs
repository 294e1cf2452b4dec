/*
 * Keeps five enemies alive at fixed spawn points and keeps one top enemy coming back. Start spawns
 * each prefab at the position of a scene object found by name and schedules the first top enemy
 * after three seconds. Update then respawns any instance that has been destroyed, since a
 * destroyed Unity object compares equal to null. The top enemy cycle runs through
 * startInsTopEnemy: TopEnemyInvoke spawns it and raises the flag, and once that instance is gone
 * Update schedules the next spawn four seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class Top_Enemy : MonoBehaviour
{
	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject enemy4;

	public GameObject enemy5;

	public GameObject top_enemy;

	private GameObject enemyIns1;

	private GameObject enemyIns2;

	private GameObject enemyIns3;

	private GameObject enemyIns4;

	private GameObject enemyIns5;

	private GameObject enemyInsTop;

	public bool startInsTopEnemy;

	public virtual void Start()
	{
		enemyIns1 = (GameObject)UnityEngine.Object.Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)UnityEngine.Object.Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		// Prefab 3 uses origin point 4 and prefab 5 uses point 3, and Update repeats the same
		// pairing, so respawns land where the first spawn did.
		enemyIns3 = (GameObject)UnityEngine.Object.Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		enemyIns4 = (GameObject)UnityEngine.Object.Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
		enemyIns5 = (GameObject)UnityEngine.Object.Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		Invoke("TopEnemyInvoke", 3f);
	}

	public virtual void Update()
	{
		if (enemyIns1 == null)
		{
			enemyIns1 = (GameObject)UnityEngine.Object.Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		}
		if (enemyIns2 == null)
		{
			enemyIns2 = (GameObject)UnityEngine.Object.Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		}
		if (enemyIns3 == null)
		{
			enemyIns3 = (GameObject)UnityEngine.Object.Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		}
		if (enemyIns4 == null)
		{
			enemyIns4 = (GameObject)UnityEngine.Object.Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
		}
		if (enemyIns5 == null)
		{
			enemyIns5 = (GameObject)UnityEngine.Object.Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		}
		if (enemyInsTop == null && startInsTopEnemy)
		{
			Invoke("TopEnemyInvoke", 4f);
			// Clearing the flag in the same frame leaves only one call pending; if it stayed
			// raised, every frame until the spawn would queue another Invoke.
			startInsTopEnemy = false;
		}
	}

	public virtual void TopEnemyInvoke()
	{
		enemyInsTop = (GameObject)UnityEngine.Object.Instantiate(top_enemy, new Vector3(-0.5546291f, 1.174863f, -0.988575f), Quaternion.identity);
		startInsTopEnemy = true;
	}

	public virtual void TopEnemyInstantiate()
	{
		enemyInsTop = (GameObject)UnityEngine.Object.Instantiate(top_enemy, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity);
	}
}
