/*
 * Plays rounds to their end through Program's steps and checks the timer, the result screen's
 * bonuses, the final and high scores, and the game-over screen with Retry. Rounds use assist 6,
 * which the menu theory shows leaves HP and weapon stats unchanged. The tests set GUIRender's
 * damage and the static score and defeat counts directly, then wait frames.
 */
using UnityEngine;
using Xunit;

public class RoundEndTests {
	/// <summary>An arcade round with no enemies, played to the end of its 120 seconds.</summary>
	static GUIRender Arcade() {
		GUIRender gui = Play.Round("Arcade Mode", 1, 1, 6);
		Play.Spawner.enemynummax = 0;
		// 7340 frames at 1/60 s each are about 122.3 game seconds; the caller then expects the
		// timer still above 0 and the finish within 20 more frames.
		Program.Step("wait:7340");
		return gui;
	}

	[Fact]
	public void Arcade_FinishesAt0_ResultBuildsUp_HighScoreShowsOnTitle() {
		StartGUI.highscorea = 0;
		GUIRender gui = Arcade();
		Assert.True(gui.timer > 0 && !Play.Shows("Finish!"));
		GUIRender.score = 1000;
		Play.Until(() => gui.timerflag, 20);
		Assert.True(Play.Shows("Finish!") && Play.Shows("0"));
		Assert.False(gui.GetComponent<Attack>().enabled || gui.GetComponent<MouseLook>().enabled);
		Program.Step("wait:275");
		Assert.True(Play.Shows("Get Gem") && Play.Shows("1000") && Play.Shows("HP Rest") && Play.Shows("Perfect!") && Play.Shows("x3"));
		Assert.False(Play.Shows("Enemy Defeat"));
		Program.Step("wait:100");
		// The 1000 gem points × 3 for full HP × 1 for no defeats give 3000, above the high score
		// of 0 set first.
		Assert.True(Play.Shows("Enemy Defeat") && Play.Shows("x1") && Play.Shows("Score") && Play.Shows("3000") && Play.Shows("HighScore!"));
		Assert.Equal(3000f, StartGUI.highscorea);
		Program.Step("Title");
		Assert.True(Play.Shows("3000"));
	}

	// 100 HP: 73 left is x1.7, 97 left rounds to x2 but is no Perfect; 47 defeats are x1.4.
	[Theory]
	[InlineData(27f, "x1.7", 4760)]
	[InlineData(3f, "x2", 5600)]
	public void Arcade_BonusesRound_PerfectOnlyAtFullHp(float damage, string hprest, int score) {
		GUIRender gui = Arcade();
		gui.damage = damage;
		GUIRender.score = 2000;
		Enemybehavior.enemydefeat = 47;
		Program.Step("wait:400");
		Assert.True(Play.Shows(hprest) && Play.Shows("x1.4"));
		Assert.False(Play.Shows("Perfect!"));
		// 2000 × 1.7 × 1.4 = 4760, and 2000 × 2 × 1.4 = 5600.
		Assert.Equal(score, gui.lastscore);
	}

	[Fact]
	public void Survival_TimerCountsUp_EndsAt0Hp_ALowerScoreKeepsTheHighScore() {
		StartGUI.highscores = 1000000;
		GUIRender gui = Play.Round("Survival Mode", 1, 1, 6);
		Program.Step("wait:1350");
		// 1350 frames are 22.5 game seconds, so a timer of 20 to one decimal place means about 2.5
		// seconds passed before it counted.
		Assert.Equal(20f, gui.timer, 1);
		GUIRender.score = 500;
		Enemybehavior.enemydefeat = 0;
		gui.damage = Attack.charahp;
		Program.Step("wait:400");
		// Survive time's x1.1 on 500 points gives 550, below the high score, which stays.
		Assert.True(Play.Shows("Finish!") && Play.Shows("Survive Time") && Play.Shows("x1.1") && Play.Shows("550"));
		Assert.False(Play.Shows("GAME OVER") || Play.Shows("HighScore!"));
		Assert.Equal(1000000f, StartGUI.highscores);
	}

	[Fact]
	public void GameOver_At0Hp_RetryUndoesBoostAndReplays() {
		GUIRender gui = Play.Round("Arcade Mode", 1, 1, 6);
		// With one skill in stock, the right click can use character 1's skill, Boost in
		// Program.Skills, before the fatal damage.
		gui.skillbox = 1;
		Program.Step("skill");
		gui.damage = Attack.charahp;
		Program.Step("wait:1");
		Assert.True(Play.Shows("GAME OVER") && Play.Shows("Retry") && Play.Shows("Title"));
		Assert.False(gui.GetComponent<Attack>().enabled || gui.GetComponent<MouseLook>().enabled);
		Program.Step("Retry");
		// After Retry, the stats are expected to be weapon 1's row "10 30 50 5" again, without the
		// skill's change.
		Assert.Equal(new[] { 10f, 30f, 50f, 5f }, new[] { Attack.charaatk, Attack.bulletspd, Attack.bulletlifetime, Attack.bulletinterval });
		Assert.True(Play.Shows("Ready...") && Play.Shows("HP    100 / "));
		Assert.Equal(1, CharacterSelectGUI.charanum);
	}
}
