/*
 * Follows the enemy helicopter through a level on simulated time: rotors turning from the start, a
 * still wait until about 35 seconds, flight at a capped speed, four soldiers dropped at "ins", the
 * hand-over to departure and to the riding soldier, and paused soldiers holding still.
 */
using UnityEngine;
using Xunit;

public class HelicopterTests
{
	static GameObject Heli => GameObject.Find("Enemy_Helicopter");

	[Fact]
	public void RotorsTurnFromTheStart()
	{
		Play.Open();
		Play.Run("wait 1");
		// One second of turning leaves the main rotor at 300 degrees about z.
		Assert.Equal(300, GameObject.Find("Main_Rotor").transform.localRotation.eulerAngles.z, 1);
		Quaternion tail = GameObject.Find("Tail_Rotor").transform.localRotation;
		// The tail rotor keeps its x axis, so it turns about x; w squared below 0.99 means more
		// than about 11.5 degrees from identity, since w is the cosine of half the angle.
		Assert.Equal(1, (tail * Vector3.right).x, 3);
		Assert.True(Mathf.Clamp(tail.w * tail.w, 0, 1) < 0.99f);
	}

	[Fact]
	public void HelicopterFliesInDropsItsSoldiersAndFliesOff()
	{
		Play.Open();
		HeliScriptInvoke script = Heli.GetComponent<HeliScriptInvoke>();
		Vector3 start = Heli.transform.position;
		// Waits sum to 34.96 seconds with no movement and 35.96 with 2.8 to 3 units covered; the
		// soldiers appear between 39.94 and 40.06.
		string output = Play.Run("wait 34.96");
		Assert.Equal(start, Heli.transform.position);
		output += Play.Run("wait 1");
		Assert.True(script.ArrivingScript.enabled);
		Assert.InRange(Vector3.Distance(start, Heli.transform.position), 2.8f, 3);
		Play.Run("wait 3.98");
		Assert.Null(GameObject.Find("Heli_Enemy1(Clone)"));
		Play.Run("wait 0.12");
		foreach (string name in new[] { "Heli_Sitting_Enemy", "Heli_Enemy1", "Heli_Enemy2", "Heli_Enemy3" })
			Assert.Equal(0, Vector3.Distance(GameObject.Find(name + "(Clone)").transform.position, GameObject.Find("ins").transform.position), 1);
		output += Play.Run("wait 4.9");
		Assert.True(Vector3.Distance(Heli.transform.position, GameObject.Find("Heli_Target").transform.position) < 0.5f);
		Assert.False(script.DepartingScript.enabled);
		Play.Run("wait 0.1");
		Assert.False(script.ArrivingScript.enabled);
		Assert.True(script.DepartingScript.enabled);
		Assert.False(script.heliStandingEnemy1ScriptOn.enabled);
		Play.Run("wait 1");
		Assert.True(script.heliStandingEnemy1ScriptOn.enabled);
		Assert.False(HeliAI.heliEnemiesJumpOut);
		Play.Run("wait 2");
		HeliSoldierAI rider = script.heliStandingEnemy1ScriptOn;
		Assert.True(Vector3.Distance(rider.transform.position, rider.player.position) <= 0.1f);
		Assert.True(rider.AIScriptInvoke.enabled);
		Assert.True(rider.GetComponent<Animation>().IsPlaying("Fire"));
		Assert.True(GameObject.Find("Heli_Enemy1(Clone)").GetComponent<Animation>().IsPlaying("Fire"));
		Assert.True(Vector3.Distance(Heli.transform.position, GameObject.Find("Heli_Target").transform.position) > 5);
		Assert.Equal(1, Play.Count(output, "sound: enemyHeliAudio"));
	}

	[Fact]
	public void HelicopterKeepsToItsTopSpeedFlyingTheOtherWay()
	{
		Play.Open();
		// Starting on the far side, the helicopter must cover the same distance in the same time.
		Vector3 start = Heli.transform.position = new Vector3(20, 4, 7);
		Play.Run("wait 35.96");
		Assert.InRange(Vector3.Distance(start, Heli.transform.position), 2.8f, 3);
	}

	[Fact]
	public void DroppedSoldiersStandStillWhilePaused()
	{
		Play.Open();
		Play.Run("wait 41", "pause");
		Transform soldier = GameObject.Find("Heli_Enemy2(Clone)").transform;
		Vector3 at = soldier.position;
		Play.Run("wait 1");
		Assert.Equal(at, soldier.position);
		Play.Run("resume", "wait 1");
		Assert.NotEqual(at, soldier.position);
	}
}
