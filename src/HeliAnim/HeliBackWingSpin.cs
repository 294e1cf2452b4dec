/*
 * Turns backFan every frame by wingsSpeed degrees per second about x, plus fixed 180 degree turns
 * about y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliBackWingSpin : MonoBehaviour
{
	public GameObject backFan;

	public float wingsSpeed;

	public HeliBackWingSpin()
	{
		wingsSpeed = 1000f;
	}

	public virtual void Update()
	{
		backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 180f, 180f);
	}
}
