/*
 * Plays the OrbWars scene through Scene.Run commands and checks GameControl by its public fields,
 * the labels of the last frame in GUI.drawn and the "sound:" lines in log. SceneTest gives each
 * test a new scene and an empty data folder, so no high score is saved at the start. StartRound
 * clicks the start panel and waits four seconds, past the half-second intro and the three-second
 * count, so a round is under way.
 */
using UnityEngine;
using Xunit;

public class GameControlTests : SceneTest {
	private GameControl game { get { return Scene.game; } }
	
	private bool Drawn (string what) {
		// Matches the label up to " (", so "30" does not match a drawn "300 (...)".
		return GUI.drawn.Exists(d => d.StartsWith(what + " ("));
	}
	
	private void StartRound () {
		Run("click 960 540", "wait 4");
	}
	
	[Fact]
	public void StartScreenCyclesHelpAndShowsSavedHighScore () {
		Run("wait 0.1");
		Assert.Equal("SelectionPanel", game.guiTexture.texture.name);
		Assert.True(Drawn("HelpGraph1"));
		Assert.False(Drawn("HighSCORE"));
		Run("wait 2");
		Assert.True(Drawn("HelpGraph2"));
		
		// Saved to this test's data folder; the rebuilt scene must then show 70 as its high score.
		PreviewLabs.PlayerPrefs.SetFloat("PlayerHighScore", 70);
		PreviewLabs.PlayerPrefs.Flush();
		Scene.Start();
		Run("wait 0.1");
		Assert.True(Drawn("HighSCORE"));
		Assert.True(Drawn("70"));
	}
	
	[Fact]
	public void ClickPlaysIntroThenStartsRound () {
		Run("click 960 540");
		Assert.Contains("sound: SaberOnSound", log.ToString());
		Assert.Equal("opening1", game.guiTexture.texture.name);
		foreach (string picture in new[] { "opening2", "opening3", "opening4", "opening5" }) {
			Run("wait 0.1");
			Assert.Equal(picture, game.guiTexture.texture.name);
		}
		Run("wait 0.1");
		Assert.True(game.GameStarted);
		Assert.True(Scene.spawner.countdown);
		// The count waits three seconds and maximumOrbs starts at 1, so one orb exists after 3.5
		// seconds.
		Run("wait 3.5");
		Assert.Equal(1, Scene.spawner.orbcount);
		Assert.Contains("sound: GameSound", log.ToString());
	}
	
	[Fact]
	public void PointsFollowMultiplierAndKeepTheHigherOne () {
		StartRound();
		Run("send PlusTenPoins");
		Assert.Equal(10, game.Score);
		Run("send SetMultiplier4", "send SetMultiplier3");
		Assert.Equal(4, game.Multiplier);
		Run("send PlusTwentyPoins", "send PlusThertyPoins", "send MinusHealPoins", "send MinusBombPoins");
		// The multiplier stays 4 because 3 is lower; points of 10, 20, 30, −20 and −40, all but
		// the first multiplied by 4, give 10 + 80 + 120 − 80 − 160 = −30.
		Assert.Equal(10 + 80 + 120 - 80 - 160, game.Score);
		Run("send SetMultiplier5");
		Assert.Equal(5, game.Multiplier);
		Run("send SetMultiplier1");
		Assert.Equal(1, game.Multiplier);
	}
	
	[Fact]
	public void MultiplierEndsAfterItsCooldown () {
		StartRound();
		Run("send SetMultiplier3", "wait 3.5");
		Assert.Equal(3, game.Multiplier);
		// The cooldown of 3 ends between 3.5 and 4.1 seconds after it was set; after that a bomb
		// costs 40, not 120.
		Run("wait 0.6");
		Assert.Equal(1, game.Multiplier);
		Assert.Equal("Multiplier1", game.MultiplierTexture.name);
		Run("send PlusTenPoins", "send MinusBombPoins");
		Assert.Equal(10 - 40, game.Score);
	}
	
	[Fact]
	public void HudShowsDamageCooldownAndScore () {
		StartRound();
		Assert.True(Drawn("progressBarFull"));
		Assert.False(Drawn("CoolDownBarFull"));
		Run("set Damage true", "send SetMultiplier3", "send PlusTenPoins");
		Assert.True(Drawn("progressBarDamage"));
		Assert.False(Drawn("progressBarFull"));
		Assert.True(Drawn("CoolDownBarFull"));
		Assert.Contains("30 (260,40,200,60)", GUI.drawn);
		Screen.width = 1440;
		Run("wait 0.1");
		Assert.Contains("30 (195,40,150,60)", GUI.drawn);
	}
	
	[Fact]
	public void GameOverShowsScoreScreenAndSavesOnlyHigherScore () {
		StartRound();
		Run("send PlusTenPoins", "set Health 0");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Orb"));
		Assert.False(Scene.spawner.StartIT);
		Assert.Contains("sound: SaberOffSound", log.ToString());
		Run("wait 1");
		Assert.True(game.GameOver);
		Assert.Equal("ScoreDisplayTEX", game.guiTexture.texture.name);
		Assert.True(Drawn("ScoreBackgroundGraph"));
		// The first round's 10 beats the empty save, so this graphic shows; the second round's 0
		// does not, and 10 stays saved.
		Assert.True(Drawn("newHIGHScoreGraf"));
		Run("click 960 540", "wait 0.1");
		Assert.False(game.GameOver);
		Assert.Equal(10, game.PlayerHighScore);
		
		StartRound();
		Run("set Health 0", "wait 1");
		Assert.False(Drawn("newHIGHScoreGraf"));
		Run("click 960 540", "wait 0.1");
		Assert.Equal(10, game.PlayerHighScore);
	}
	
	[Fact]
	public void PauseFreezesTimeUntilNoAndYesReloads () {
		Run("click 960 540", "wait 0.6", "click 100 980", "wait 1");
		Assert.True(game.Pause);
		Assert.Equal(0, Time.timeScale);
		// A time scale of 0 makes each frame's deltaTime 0, so a second of frames leaves the
		// cooldown as it was.
		float cooldown = game.MultiplierCooldown;
		Run("wait 1");
		Assert.Equal(cooldown, game.MultiplierCooldown);
		Assert.DoesNotContain("sound: GameSound", log.ToString());
		// The point 1160,690 lies in the no button's place from Load (x 1160 to 1360, y 640 to
		// 740), and 760,690 lies in the yes button's place.
		Run("click 1160 690", "wait 1");
		Assert.False(game.Pause);
		Assert.True(game.MultiplierCooldown < cooldown);
		Assert.Contains("sound: GameSound", log.ToString());
		
		GameControl paused = game;
		Run("click 100 980", "click 760 690");
		Assert.NotSame(paused, game);
		Assert.Equal(1, Time.timeScale);
	}
	
	[Fact]
	public void QuitMenuFreezesTimeAndBlocksClicks () {
		Run("key Space");
		Assert.False(game.QuitMenu);
		Run("key Escape", "click 960 540");
		Assert.True(game.QuitMenu);
		Assert.False(game.Gamed);
		Assert.Equal(0, Time.timeScale);
		Run("click 1160 690");
		Assert.False(game.QuitMenu);
		Assert.Equal(1, Time.timeScale);
		
		GameControl quit = game;
		Run("key Escape", "click 760 690", "wait 2.1");
		Assert.NotSame(quit, game);
		Assert.True(Drawn("HelpGraph2"));
	}
	
	[Fact]
	public void PlaySaberOffPlaysTheSound () {
		Run("send PlaySaberOff");
		Assert.Contains("sound: SaberOffSound", log.ToString());
	}
}
