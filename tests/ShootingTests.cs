/*
 * Checks shooting through Commands: scoring and killing ground and helicopter soldiers, fire rate,
 * muzzle flash, the 30-round magazine and reload, hit effects per surface tag, and best score
 * across replays.
 */
using UnityEngine;
using Xunit;

public class ShootingTests
{
	[Fact]
	public void ShootingASoldierScoresOnceKillsItAndBringsItsReplacement()
	{
		GameManager game = Play.Open();
		// At nine seconds this drag aims at the standing Soldier_Belt clone.
		Play.Run("wait 9", "drag -60 -20");
		GameObject soldier = GameObject.Find("Soldier_Belt(Clone)");
		Assert.Contains("aim Soldier_Belt(Clone) [Enemy1]", Commands.Status());
		// Holding fire for 1.2 seconds gives ten shots, yet only one hit sound and one score of 10
		// may come of them.
		string output = Play.Run("fire 1.2");
		Assert.Equal("Score : 10", game.currentScoreText.text);
		Assert.True(soldier.GetComponent<Animation>().IsPlaying("Daying_on_belt"));
		Assert.Equal(1, Play.Count(output, "sound: hit"));
		Assert.Equal(10, Play.Count(output, "sound: FireSound"));
		Assert.Equal(10, Play.Count(output, "sound: shellSound"));
		Assert.NotNull(GameObject.Find("FireEffect(Clone)"));
		// The dead soldier stays for 1.2 seconds and is gone by 1.4, replaced at pt1.
		Play.Run("wait 1.2");
		Assert.False(soldier == null);
		Play.Run("wait 0.2");
		Assert.True(soldier == null);
		Assert.Equal(0, Vector3.Distance(GameObject.Find("Soldier_Belt(Clone)").transform.position, GameObject.Find("Enemy_Origin_pt1").transform.position), 1);
	}

	[Fact]
	public void MuzzleFlashShowsForOneFrameAfterEachShot()
	{
		GameManager game = Play.Open();
		// The fire button is pressed once and held; the flash must be lit on exactly ten of 60
		// frames.
		game.firedownBtnScript();
		int flashes = 0;
		for (int frame = 0; frame < 60; frame++)
		{
			Engine.Frame();
			if (game.muzzleFlash.enabled)
				flashes++;
		}
		Assert.Equal(10, flashes);
	}

	[Fact]
	public void ThirtyShotsThenReloadBlocksShotsAndZoom()
	{
		Play.Open();
		string output = Play.Run("fire 3.5");
		Assert.Equal(30, Play.Count(output, "sound: FireSound"));
		Assert.Equal(1, Play.Count(output, "sound: ReloadSound"));
		Assert.True(Commands.Game.GunMachine.GetComponent<Animation>().IsPlaying("Reload"));
		// During reload, zoom must not switch to sniper mode and 2.9 more seconds of fire shoot
		// nothing.
		output = Play.Run("zoom", "fire 2.9");
		Assert.False(GameManager.isSnipper);
		Assert.Equal(0, Play.Count(output, "sound: FireSound"));
		output = Play.Run("fire 8");
		// After reload, exactly 30 shots come before the next reload sound.
		Assert.Equal(30, Play.Count(output.Split("sound: ReloadSound")[0], "sound: FireSound"));
	}

	[Fact]
	public void HelicopterSoldierDiesOnTheFifthHitForThirty()
	{
		GameManager game = Play.Open();
		Play.Run("wait 48", "drag -90 -30");
		GameObject soldier = GameObject.Find("Heli_Enemy1(Clone)");
		// The burst must leave the soldier alive and unscored, and a hit on the sitting soldier in
		// between must not finish it; the next shot back on it kills for 30 and drops its health
		// entry.
		Play.Run("fire 0.4");
		Assert.Equal("Score : 0", game.currentScoreText.text);
		Assert.False(soldier.GetComponent<Animation>().IsPlaying("Daying_on_belt"));
		Play.Run("drag 60 0", "fire 0.1");
		Assert.Contains("aim Heli_Sitting_Enemy(Clone)", Commands.Status());
		Assert.Equal("Score : 0", game.currentScoreText.text);
		Play.Run("drag -60 0", "fire 0.1");
		Assert.Equal("Score : 30", game.currentScoreText.text);
		Assert.True(soldier.GetComponent<Animation>().IsPlaying("Daying_on_belt"));
		Assert.False(game.heliEnemyHealth.ContainsKey(soldier));
	}

	[Fact]
	public void EachSurfaceGetsItsEffectAndSoundAndOtherCollidersNothing()
	{
		string[][] surfaces = { new[] { "drag 180 0", "MetalEffect", "metalSound" }, new[] { "drag 240 0", "WoodEffect", "woodSound" },
			new[] { "drag -180 0", "ConcreteEffect", "concreteSound" }, new[] { "drag 0 -40", "WaterEffect", "waterSound" } };
		foreach (string[] surface in surfaces)
		{
			Play.Open();
			string output = Play.Run(surface[0], "fire 0.02");
			Assert.Contains("sound: " + surface[2], output);
			GameObject effect = GameObject.Find(surface[1] + "(Clone)");
			RaycastHit hit;
			// The effect must sit where a ray through the screen centre hits.
			Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit);
			Assert.Equal(0, Vector3.Distance(effect.transform.position, hit.point), 3);
			Play.Run("wait 1");
			Assert.True(effect == null);
		}
		Play.Open();
		// The last aim must print Nothing.
		Assert.Contains("Nothing", Play.Run("drag 360 -40", "fire 0.02"));
	}

	[Fact]
	public void BestScoreIsSavedWhenBeatenAndKeptAfterALowerScore()
	{
		GameManager game = Play.Open();
		// Ten for Soldier_Belt plus 20 more from the second burst make 30; a later round of 10
		// must leave best at 30.
		Play.Run("wait 9", "drag -60 -20", "fire 0.1", "wait 3", "drag 120 0", "fire 3");
		Assert.Equal("Score : 30", game.currentScoreText.text);
		GameManager.MAX_HEALTH = 0;
		Play.Run("wait 0.1", "replay");
		Assert.Equal("Best : 30", Commands.Game.bestScoreText.text);
		Play.Run("wait 9", "drag -60 -20", "fire 0.1");
		Assert.Equal("Score : 10", Commands.Game.currentScoreText.text);
		GameManager.MAX_HEALTH = 0;
		Play.Run("wait 0.1", "replay");
		Assert.Equal("Best : 30", Commands.Game.bestScoreText.text);
	}
}
