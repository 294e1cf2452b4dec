/*
 * Spins topfan about its local z axis every frame at wingsSpeed degrees per second, 1000 by
 * default.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliMainWing : MonoBehaviour
{
	public GameObject topfan;

	public float wingsSpeed;

	public HeliMainWing()
	{
		wingsSpeed = 1000f;
	}

	public virtual void Update()
	{
		topfan.transform.Rotate(0f, 0f, wingsSpeed * Time.deltaTime);
	}
}
