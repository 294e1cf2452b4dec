/*
 * Turns this object by dragging on the screen. On the WP8 player and the Windows editor it reads
 * the mouse axes while the left button is held. On any other platform it adds up the movement of
 * each touch. Input only counts inside the left 85% of the screen, and nothing moves while
 * GameManager.isPause is true. The yaw and pitch angles build up across frames, are clamped, and
 * are applied on top of the local rotation that Start records.
 */
using System;
using UnityEngine;

public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2
}
[System.Serializable]
public class MouseLock : MonoBehaviour
{
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 0.5f;
	public float sensitivityY = 0.5f;
	public float minimumX = -360f;
	public float maximumX = 360f;
	public float minimumY = -20f;
	public float maximumY = 20f;
	public float rotationX = 0f;
	public float rotationY = 0f;
	public Quaternion originalRotation;
	/// <summary>
	/// The Rect is built from Screen.width when the component is created, so it covers x from 0 to
	/// 85% of the width at that moment. With a width of 1000, it is 850 wide, and input at x of 850
	/// or more is ignored.
	/// </summary>
	private Rect rectRotate = new Rect(0, 0, Screen.width - (Screen.width * 0.15f),Screen.height);
	public virtual void Update()
	{
		if(GameManager.isPause != true)
		{
	    if(Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WindowsEditor)
	    {
		if(rectRotate.Contains(Input.mousePosition))
		{
		 if(Input.GetMouseButton(0) == true)
		{
		if (axes == RotationAxes.MouseXAndY)
		{
			// GetAxis("Mouse X") is this frame's mouse movement. At sensitivity 0.5, a reading of
			// 10 adds 5 degrees.
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
			Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
			// Both angles are composed after originalRotation, so they are offsets from the
			// starting pose rather than absolute angles.
			transform.localRotation = (originalRotation * xQuaternion) * yQuaternion;
		}
		else if (axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			// Negating the angle about +right gives the same pitch as the positive angle about
			// -right in the two-axis branch, so both modes tilt the same way.
			Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
			transform.localRotation = originalRotation * yQuaternion;
		}
		}
		}
		}
		else
		{
			// Every touch inside the rect adds its own pixel delta. Two fingers moving together
			// therefore add both deltas in the same frame.
			var count = 0;
	        while (count < Input.touchCount)
	        {
	            if (rectRotate.Contains(Input.GetTouch(count).position))
	            {
				    if (axes == RotationAxes.MouseXAndY)
					{
					rotationX += Input.GetTouch(count).deltaPosition.x * sensitivityX;
					rotationY += Input.GetTouch(count).deltaPosition.y * sensitivityY;
					rotationX = ClampAngle(rotationX, minimumX, maximumX);
					rotationY = ClampAngle(rotationY, minimumY, maximumY);
					Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
					Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
					transform.localRotation = (originalRotation * xQuaternion) * yQuaternion;
					}
					else if (axes == RotationAxes.MouseX)
					{
					rotationX += Input.GetTouch(count).deltaPosition.x * sensitivityX;
					rotationX = ClampAngle(rotationX, minimumX, maximumX);
					Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
					transform.localRotation = originalRotation * xQuaternion;
					}
					else
					{
					rotationY += Input.GetTouch(count).deltaPosition.y * sensitivityY;
					rotationY = ClampAngle(rotationY, minimumY, maximumY);
					Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
					transform.localRotation = originalRotation * yQuaternion;
					}
	            }
				count += 1;
			}
		}
	}
	}
	public virtual void Start()
	{
		// Freezing physics rotation stops collisions from turning the body while this script sets
		// its rotation directly.
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
		originalRotation = transform.localRotation;
	}
	/// <summary>
	/// Wraps at most once by 360 and then clamps. For example, 370 becomes 10 with limits of ±360,
	/// and 30 becomes 20 with limits of ±20. A value of -800 only reaches -440 after one wrap and
	/// is then clamped to -360.
	/// </summary>
	public virtual float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
	public virtual void Main()
	{
	}
}
