/*
 * Checks camera look from drags: rotation follows half the drag, vertical look stops at 20, drags
 * starting right of the look area or made while paused do nothing, and on Android a touch drags
 * the same way.
 */
using UnityEngine;
using Xunit;

public class LookTests
{
	static MouseLock Look => Commands.Game.GetComponent<MouseLock>();

	[Fact]
	public void DragTurnsTheCameraBySensitivityWithinLimits()
	{
		Play.Open();
		Play.Run("drag 60 20");
		Assert.Equal(30, Look.rotationX);
		Assert.Equal(10, Look.rotationY);
		Assert.Equal(30, Commands.Game.transform.localRotation.eulerAngles.y, 1);
		Play.Run("drag 0 100");
		Assert.Equal(20, Look.rotationY);
	}

	[Fact]
	public void NothingTurnsWhilePausedOrRightOfTheLookArea()
	{
		Play.Open();
		Play.Run("drag 60 0 1200 300");
		Assert.Equal(0, Look.rotationX);
		Play.Run("pause", "drag 60 0");
		Assert.Equal(0, Look.rotationX);
	}

	[Fact]
	public void OnAPhoneTheDragIsATouch()
	{
		Play.Open(platform: RuntimePlatform.Android);
		Play.Run("drag -40 0");
		// Euler y reads 340, so 360 is subtracted.
		Assert.Equal(-20, Look.rotationX);
		Assert.Equal(-20, Commands.Game.transform.localRotation.eulerAngles.y - 360, 1);
	}
}
