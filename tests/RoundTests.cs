/*
 * Checks a round's start state and its menus through Commands: score and best text, full health
 * and crosshair, sound set from the SoundOn pref, zoom, pause and resume with ads, and replay and
 * menu.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void RoundStartsWithScoreBestFullHealthAndCrosshair()
	{
		// An empty SoundOn pref must be rewritten as "True", with full volume.
		GameManager game = Play.Open(soundOn: "", best: 40);
		string status = Commands.Status();
		Assert.Equal("Score : 0", game.currentScoreText.text);
		Assert.Equal("Best : 40", game.bestScoreText.text);
		Assert.Contains("health 1000.00 bar 194.3", status);
		Assert.Contains("shown: crosshair", status);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(game.heliAudio.activeSelf);
	}

	[Fact]
	public void SoundOffInPrefsSilencesTheRoundAndHeliAudio()
	{
		GameManager game = Play.Open(soundOn: "False");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(game.heliAudio.activeSelf);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void ZoomTogglesFieldOfViewAndOverlay()
	{
		GameManager game = Play.Open();
		Play.Run("zoom");
		Assert.Equal(10, game.GetComponent<Camera>().fieldOfView);
		Assert.True(game.zoomImage.activeSelf);
		// Zoom replaces the crosshair with the overlay; a second zoom restores field of view 40.
		Assert.DoesNotContain("crosshair", Commands.Status());
		Play.Run("zoom");
		Assert.Equal(40, game.GetComponent<Camera>().fieldOfView);
		Assert.False(game.zoomImage.activeSelf);
	}

	[Fact]
	public void PauseShowsDialogAndAdsAndResumeGivesSoundBack()
	{
		GameManager game = Play.Open();
		string output = Play.Run("pause");
		// Carriage returns are stripped so the two ad lines match under either newline style.
		Assert.Contains("ad: full-screen ad\nad: banner ad", output.Replace("\r", ""));
		Assert.True(game.pauseObj.activeSelf);
		Assert.False(game.heliAudio.activeSelf);
		Assert.Equal(0, AudioListener.volume);
		Play.Run("resume");
		Assert.False(game.pauseObj.activeSelf);
		Assert.True(game.heliAudio.activeSelf);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void EscapePausesAndResumeKeepsSoundOffWhenSoundOnIsFalse()
	{
		GameManager game = Play.Open(soundOn: "False");
		Play.Run("escape");
		Assert.True(GameManager.isPause);
		Assert.True(game.pauseObj.activeSelf);
		Play.Run("resume");
		Assert.False(GameManager.isPause);
		// Resume must leave sound off because the pref says False.
		Assert.Equal(0, AudioListener.volume);
		Assert.False(game.heliAudio.activeSelf);
	}

	[Fact]
	public void ReplayBuildsTheLevelAnewAndMenuStops()
	{
		GameManager game = Play.Open(best: 20);
		GameManager.MAX_HEALTH = 500;
		// Replay must destroy the old GameManager, restore health to 1000 and keep the saved best;
		// menu loads level 0 and sets Commands.stopped.
		Assert.Contains("load level 1", Play.Run("replay"));
		Assert.NotSame(game, Commands.Game);
		Assert.True(game == null);
		Assert.Equal(1000, GameManager.MAX_HEALTH);
		Assert.Equal("Best : 20", Commands.Game.bestScoreText.text);
		string output = Play.Run("menu");
		Assert.Contains("load level 0", output);
		Assert.True(Commands.stopped);
	}
}
