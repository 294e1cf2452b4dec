/*
 * Plays whole levels through Play and checks the enemies against simulated time: waves standing at
 * their origin points and respawning, the top enemy's delayed climb, soldiers walking to spots and
 * wearing health down, pausing, rockets, and the game-over sequence. Every test starts with
 * Play.Open for a fresh level, and GameManager.MAX_HEALTH is read as the player's current health.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Spawned enemies carry the prefab name plus "(Clone)"; a missing or inactive one gives null.
	/// </summary>
	static GameObject Clone(string name) => GameObject.Find(name + "(Clone)");

	[Fact]
	public void WavesStandAtTheirPointsRespawnAndBringTheTopEnemy()
	{
		Play.Open();
		// The arrays pair by index, so Soldier_Squat2 belongs at pt3, not pt5.
		string[] soldiers = { "Soldier_Belt", "Soldier_Squat", "Marine_Troop_RocketGun", "Soldier_Belt2", "Soldier_Squat2" };
		string[] points = { "pt1", "pt2", "pt4", "pt5", "pt3" };
		for (int i = 0; i < soldiers.Length; i++)
			Assert.Equal(0, Vector3.Distance(Clone(soldiers[i]).transform.position, GameObject.Find("Enemy_Origin_" + points[i]).transform.position), 3);
		Play.Run("wait 1");
		GameObject first = Clone("Soldier_Belt");
		// Destroy only schedules removal; after 0.04 seconds the old reference must equal null and
		// a fresh clone must stand at pt1.
		Object.Destroy(first);
		Play.Run("wait 0.04");
		Assert.True(first == null);
		Assert.Equal(0, Vector3.Distance(Clone("Soldier_Belt").transform.position, GameObject.Find("Enemy_Origin_pt1").transform.position), 1);
		// Waits sum to 2.94 seconds with no top enemy and 3.04 with one; once destroyed, it must
		// stay away for 3.9 seconds and be back by 4.1.
		Play.Run("wait 1.9");
		Assert.Null(Clone("Top_Enemy_Soldier"));
		Play.Run("wait 0.1");
		GameObject top = Clone("Top_Enemy_Soldier");
		Assert.NotNull(top);
		Object.Destroy(top);
		Play.Run("wait 3.9");
		Assert.Null(Clone("Top_Enemy_Soldier"));
		Play.Run("wait 0.2");
		Assert.NotNull(Clone("Top_Enemy_Soldier"));
	}

	[Fact]
	public void GroundSoldiersWalkToTheirSpotsAndWearHealthDownWhileTheirLineMeetsThePlayer()
	{
		Play.Open();
		Play.Run("wait 0.04");
		Assert.True(GameObject.Find("EnemyFireSound").GetComponent<AudioSource>().mute);
		Play.Run("wait 3");
		Assert.False(GameObject.Find("EnemyFireSound").GetComponent<AudioSource>().mute);
		Play.Run("wait 6");
		GameObject soldier = Clone("Soldier_Belt");
		Assert.True(Vector3.Distance(soldier.transform.position, GameObject.Find("Soldier_Belt_Spot").transform.position) <= 0.1f);
		Vector3 facing = soldier.transform.rotation * Vector3.forward, toPlayer = (GameObject.Find("Player").transform.position - soldier.transform.position).normalized;
		// Only x and z are compared, so height is ignored; a dot above 0.99 allows roughly 8
		// degrees of turn away from the player.
		Assert.True(facing.x * toPlayer.x + facing.z * toPlayer.z > 0.99f);
		Assert.True(soldier.GetComponent<Animation>().IsPlaying("Fire"));
		float before = GameManager.MAX_HEALTH;
		Play.Run("wait 0.02");
		// One 0.02-second wait must take 0.2, five times 0.04, off health.
		Assert.Equal(5 * 0.04f, before - GameManager.MAX_HEALTH, 3);
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		// A box halfway between this soldier and the Capsule blocks its line, so the drop must
		// shrink by one 0.04 share to 0.16.
		wall.transform.position = (soldier.transform.position + GameObject.Find("Capsule").transform.position) * 0.5f;
		before = GameManager.MAX_HEALTH;
		Play.Run("wait 0.02");
		Assert.Equal(4 * 0.04f, before - GameManager.MAX_HEALTH, 3);
	}

	[Fact]
	public void SoldiersStandStillWhilePausedAndIdleWhenThePlayerIsDead()
	{
		Play.Open();
		Play.Run("wait 1", "pause");
		Vector3 at = Clone("Soldier_Squat").transform.position;
		Play.Run("wait 2");
		// Four decimals of tolerance: the soldier must not move at all in two paused seconds.
		Assert.Equal(0, Vector3.Distance(at, Clone("Soldier_Squat").transform.position), 4);
		Assert.False(Clone("Soldier_Squat").GetComponent<Animation>().isPlaying);
		Play.Run("resume", "wait 0.5");
		Assert.NotEqual(0, Vector3.Distance(at, Clone("Soldier_Squat").transform.position), 2);
		GameManager.MAX_HEALTH = 0;
		Play.Run("wait 0.1");
		Assert.True(Clone("Soldier_Squat").GetComponent<Animation>().IsPlaying("Idle"));
	}

	[Fact]
	public void SoldiersThatLoseTheirSpotAreFreedAndTheRocketSoldierStopsFiring()
	{
		Play.Open();
		Play.Run("wait 9");
		// Both spots move 200 units away at once; the clones must lose FreezeAll within 0.02
		// seconds.
		GameObject.Find("Soldier_Belt_Spot").transform.position = GameObject.Find("Rocket_Spot").transform.position = new Vector3(0, 0.45f, 200);
		Play.Run("wait 0.02");
		Assert.NotEqual(RigidbodyConstraints.FreezeAll, Clone("Soldier_Belt").GetComponent<Rigidbody>().constraints);
		Assert.NotEqual(RigidbodyConstraints.FreezeAll, Clone("Marine_Troop_RocketGun").GetComponent<Rigidbody>().constraints);
		Play.Run("wait 2");
		Assert.Null(GameObject.Find("Rocket(Clone)"));
	}

	[Fact]
	public void TopEnemyClimbsToItsSpotAndHandsOverToSoldierAI()
	{
		Play.Open();
		Play.Run("wait 3.5");
		GameObject top = Clone("Top_Enemy_Soldier");
		// At 3.5 seconds the climber is partway up with SoldierAI off; at 4.5 it must be at its
		// spot with SoldierAI on.
		Assert.True(top.transform.position.y > 1.2f && top.transform.position.y < 2.1f);
		Assert.False(top.GetComponent<SoldierAI>().enabled);
		Play.Run("wait 1");
		Assert.True(Vector3.Distance(top.transform.position, GameObject.Find("Top_Enemy_Spot").transform.position) <= 0.1f);
		Assert.True(top.GetComponent<SoldierAI>().enabled);
		Assert.True(top.GetComponent<Animation>().IsPlaying("Fire"));
	}

	[Fact]
	public void TopEnemyKilledOnTheWayFalls()
	{
		Play.Open();
		Play.Run("wait 3.2");
		GameObject top = Clone("Top_Enemy_Soldier");
		float y = top.transform.position.y;
		// Playing Daying_on_back is how this test kills the climber mid-climb.
		top.GetComponent<Animation>().Play("Daying_on_back");
		Play.Run("wait 0.5");
		Assert.True(top.GetComponent<Rigidbody>().useGravity);
		Assert.True(top.transform.position.y < y - 0.5f);
		Assert.False(top.GetComponent<SoldierAI>().enabled);
	}

	[Fact]
	public void RocketHitsThePlayerWithExplosionAndShake()
	{
		GameManager game = Play.Open();
		string output = Play.Run("wait 1");
		Assert.Equal(999, GameManager.MAX_HEALTH);
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));
		Assert.False(game.explosion.activeSelf);
		output += Play.Run("wait 0.7");
		Assert.Contains("sound: explosionSound", output);
		Assert.Null(GameObject.Find("Rocket(Clone)"));
		Assert.True(game.explosion.activeSelf);
		// The shake must lift the player more than 0.07 above its rest height 0.392745, which is
		// restored exactly 0.7 seconds later.
		Assert.True(GameObject.Find("Player").transform.localPosition.y > 0.392745f + 0.07f);
		Play.Run("wait 0.7");
		Assert.Equal(0.392745f, GameObject.Find("Player").transform.localPosition.y);
		// Waits sum to 10.7 seconds with no rocket and 11.0 with the next one.
		Play.Run("wait 8.3");
		Assert.Null(GameObject.Find("Rocket(Clone)"));
		Play.Run("wait 0.3");
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));
	}

	[Fact]
	public void RocketThatMeetsMetalIsDestroyedAndNoneOutlivesTwoSeconds()
	{
		GameManager game = Play.Open();
		GameObject metal = new GameObject("Plate") { tag = "Metal" };
		metal.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
		metal.transform.position = new Vector3(0, 1, -2.5f);
		string output = Play.Run("wait 1.5");
		Assert.Null(GameObject.Find("Rocket(Clone)"));
		Assert.DoesNotContain("explosionSound", output);
		Assert.False(game.explosion.activeSelf);
		Object.Destroy(metal);
		Play.Run("wait 9.5");
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));
		GameObject rocket = GameObject.Find("Rocket(Clone)");
		// A rocket held still must still be gone within two seconds.
		rocket.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Play.Run("wait 2");
		Assert.True(rocket == null);
	}

	[Fact]
	public void AtZeroHealthTheGameIsOverOnceAndTheCameraSinks()
	{
		GameManager game = Play.Open();
		GameManager.MAX_HEALTH = 500;
		Play.Run("wait 0.02");
		// Health 500 gives about half of the 194.3 bar shown at full health.
		Assert.Contains("bar 97.2", Commands.Status());
		GameManager.MAX_HEALTH = 0;
		string output = Play.Run("wait 1");
		Assert.True(game.gameOver.activeSelf);
		Assert.False(game.Player_Gun.activeSelf);
		Assert.False(game.GetComponent<MouseLock>().enabled);
		// The full-screen ad must be shown once, not once per frame at zero health.
		Assert.Equal(1, Play.Count(output, "ad: full-screen ad"));
		Assert.True(game.transform.localPosition.y < 0.9f);
		Play.Run("wait 15");
		Assert.Equal(0.15f, game.transform.localPosition.y, 2);
	}
}
