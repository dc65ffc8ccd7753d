/*
 * Exercises one round of play through the Play and Program helpers. Each test starts a round with
 * a mode name and three numbers, drives it with step commands such as wait, fire, aim and skill,
 * and then asserts on counts of named clones, on static counters such as Enemybehavior.enemydefeat
 * and GUIRender.score, and on drawn HUD text. Tests read and write static fields such as
 * Attack.bulletinterval, Enemy.enemynum and the spawner's limits directly. Several tests place
 * enemies or items by hand with Play.Enemy or Play.Place instead of waiting for the spawner.
 */
using UnityEngine;
using Xunit;

public class RoundTests {
	[Theory]
	[InlineData(1, "Bullet(Clone)", 1)]
	[InlineData(2, "Bullet2(Clone)", 10)]
	[InlineData(3, "Bullet3(Clone)", 1)]
	[InlineData(4, "Bullet(Clone)", 1)]
	[InlineData(5, "Bullet5(Clone)", 1)]
	[InlineData(6, "Bullet6(Clone)", 1)]
	public void Fire_EachWeaponSpawnsItsVolleyOncePerCooldown(int weapon, string shot, int volley) {
		// The round is waited out for 150 frames first. Firing for one frame more than
		// Attack.bulletinterval must yield exactly one volley (10 pellets for weapon 2), and one
		// further fire frame must add a second volley.
		Play.Round("Arcade Mode", 1, weapon, 6);
		Program.Step("wait:150");
		Program.Step("fire:" + (Attack.bulletinterval + 1));
		Assert.Equal(volley, Play.Objects(shot));
		Program.Step("fire:1");
		Assert.Equal(2 * volley, Play.Objects(shot));
	}

	// Weapon 1 lives 50 frames, weapon 4 passes z 60 long before its 200, weapon 6 stops after 7 and lingers 15 s.
	[Theory]
	[InlineData(1, "Bullet(Clone)", 50)]
	[InlineData(4, "Bullet(Clone)", 91)]
	[InlineData(6, "Bullet6(Clone)", 907)]
	public void Shots_FlyTowardTheCursorAtTheirSpeedAndVanish(int weapon, string shot, int frames) {
		Play.Round("Arcade Mode", 1, weapon, 6);
		// With enemynummax at 0 no enemy can use up the shot, so only its own lifetime or distance
		// can remove it.
		Play.Spawner.enemynummax = 0;
		// Aiming at 1024,384 must send the shot toward positive x and forward z, which the
		// velocity check below expects.
		Program.Step("aim:1024,384");
		Program.Step("fire:1");
		Program.Step("wait:1");
		Vector3 velocity = GameObject.Find(shot).GetComponent<Rigidbody>().velocity;
		Assert.Equal(Attack.bulletspd, velocity.magnitude, 3);
		Assert.True(velocity.x > 0 && velocity.z > 0 && velocity.y == 0);
		// The shot must still exist 3 frames before the given count and be gone at it, which pins
		// its lifetime to that window.
		Program.Step("wait:" + (frames - 3));
		Assert.Equal(1, Play.Objects(shot));
		Program.Step("wait:3");
		Assert.Equal(0, Play.Objects(shot));
	}

	[Fact]
	public void Hit_TakesAttackOffTheEnemy_DefeatLeavesEffectAndScores() {
		Play.Round("Arcade Mode", 1, 1, 6);
		Enemybehavior enemy = Play.Enemy(0, 0, 10);
		Program.Step("fire:1");
		// Waiting until hp drops below 20 and then expecting 10 checks that a single hit subtracts
		// 10, the charaatk value that Boost restores in SkillTests.
		Play.Until(() => enemy.enemyhp < 20);
		Assert.Equal(10f, enemy.enemyhp);
		Assert.True(Play.Shows("HIT!"));
		Assert.Equal(0, Play.Objects("Bullet(Clone)"));
		Program.Step("fire:1");
		Play.Until(() => Enemybehavior.enemydefeat > 0);
		Assert.Equal(0, Play.Objects("Enemy(Clone)"));
		// One plain defeat scores between 80 and 120. Under Freeze in SkillTests the same defeat
		// scores 240 to 360.
		Assert.InRange(GUIRender.score, 80, 120);
		Assert.Equal(1, Play.Objects("Effect(Clone)"));
		Program.Step("wait:31");
		Assert.Equal(0, Play.Objects("Effect(Clone)"));
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 10)]
	public void Hit_UsesUpSolidShotsButNotPellets(int weapon, int left) {
		Play.Round("Arcade Mode", 1, weapon, 6);
		Enemybehavior enemy = Play.Enemy(0, 0, 4);
		// At 1000 hp the enemy survives, so shots can be counted after the hit. Weapon 1's single
		// shot is used up, while all 10 of weapon 2's pellets remain.
		enemy.enemyhp = 1000;
		Program.Step("fire:1");
		Play.Until(() => enemy.enemyhp < 1000);
		Program.Step("wait:1");
		Assert.True(enemy.enemyhp < 1000);
		Assert.Equal(left, Play.Objects(weapon == 1 ? "Bullet(Clone)" : "Bullet2(Clone)"));
	}

	// Burst pellets that hit together, or a shot that kills under venom, defeat the enemy once.
	[Theory]
	[InlineData(5, 2, 1)]
	[InlineData(7, 1, 3)]
	public void Defeat_CountsOnce(int chara, int weapon, int stock) {
		GUIRender gui = Play.Round("Arcade Mode", chara, weapon, 6);
		// Character 5 with weapon 2 fires a burst, and the enemy is placed on a pellet so several
		// pellets hit at once. Character 7 has no Bullet2 clone, so its enemy goes to z 4 while
		// venom runs.
		gui.skillbox = stock;
		Program.Step("skill");
		GameObject pellet = GameObject.Find("Bullet2(Clone)");
		Vector3 at = pellet != null ? pellet.transform.position : new Vector3(0, 0, 4);
		// enemynum is set to 1 for the hand-placed enemy, so ending at 0 rather than below 0 shows
		// a single decrement.
		Enemy.enemynum = 1;
		Play.Enemy(at.x, at.y, at.z).enemyhp = 10;
		Program.Step("fire:1");
		Program.Step("wait:10");
		Assert.Equal(new[] { 1, 0 }, new[] { Enemybehavior.enemydefeat, Enemy.enemynum });
	}

	[Fact]
	public void BombHead_BecomesABombThatHurtsEnemiesForHalfASecond() {
		Play.Round("Arcade Mode", 1, 6, 6);
		Play.Enemy(0, 0, 4);
		Program.Step("fire:1");
		// As soon as the bomb exists the weapon 6 shot must be gone. The enemy must fall within 2
		// frames, and the bomb must vanish 30 frames after it appeared.
		Play.Until(() => Play.Objects("Bomb(Clone)") > 0);
		Assert.Equal(0, Play.Objects("Bullet6(Clone)"));
		Program.Step("wait:2");
		Assert.Equal(1, Enemybehavior.enemydefeat);
		Program.Step("wait:28");
		Assert.Equal(0, Play.Objects("Bomb(Clone)"));
	}

	[Fact]
	public void Enemies_SpawnAheadWhileTheRoundRuns_NeverAboveTheMaximum() {
		Play.Round("Arcade Mode", 1, 1, 6);
		// An interval range of 1 to 3 fills the field quickly. The first enemy appears on frame
		// 149, between z 30 and 50, and over the next 300 frames the count peaks at exactly 10.
		Play.Spawner.intervalmin = 1;
		Play.Spawner.intervalmax = 3;
		Program.Step("wait:148");
		Assert.Equal(0, Play.Objects("Enemy(Clone)"));
		Program.Step("wait:1");
		Vector3 first = GameObject.Find("Enemy(Clone)").transform.position;
		Assert.InRange(first.z, 30, 50);
		int most = 0;
		for (int i = 0; i < 300; i++) {
			Program.Step("wait:1");
			most = System.Math.Max(most, Play.Objects("Enemy(Clone)"));
		}
		Assert.Equal(10, most);
	}

	[Fact]
	public void Enemy_FliesAtTheCameraAndDamagesWhenPassing() {
		GUIRender gui = Play.Round("Arcade Mode", 1, 1, 6);
		Play.Enemy(0, 0, 3);
		// A single enemy passing the camera deals between 4 and 6 damage and disappears.
		Play.Until(() => gui.damage > 0);
		Assert.InRange(gui.damage, 4, 6);
		Assert.True(Play.Shows("DAMAGE!"));
		Assert.Equal(0, Play.Objects("Enemy(Clone)"));
	}

	[Theory]
	[InlineData(0, 10, 50, 100, 200)]
	[InlineData(101, 20, 50, 100, 200)]
	[InlineData(501, 50, 75, 75, 150)]
	[InlineData(1001, 100, 50, 100, 200)]
	[InlineData(1501, 200, 100, 50, 100)]
	[InlineData(2001, 500, 50, 100, 200)]
	[InlineData(5001, 1000, 150, 25, 50)]
	public void Survival_StartsFromItsValuesAndGrowsWithDefeats(int defeats, int hp, int most, int min, int max) {
		Play.Round("Survival Mode", 1, 1, 6);
		// Each row sets a defeat count just past a threshold before the first spawn on frame 151.
		// For example, 501 defeats must give an hp level of 50, a maximum of 75 and intervals of
		// 75 to 150. The spawned enemy still has 10 hp whatever enemyhplevel is.
		Enemybehavior.enemydefeat = defeats;
		Program.Step("wait:151");
		Assert.Equal(10f, GameObject.Find("Enemy(Clone)").GetComponent<Enemybehavior>().enemyhp);
		Enemy spawner = Play.Spawner;
		Assert.Equal(new[] { hp, most, min, max }, new[] { spawner.enemyhplevel, spawner.enemynummax, spawner.intervalmin, spawner.intervalmax });
	}

	[Fact]
	public void Items_AShotCollectsThem() {
		GUIRender gui = Play.Round("Arcade Mode", 1, 1, 6);
		Enemybehavior drops = Play.Spawner.EnemyKind.GetComponent<Enemybehavior>();
		// Starting from 50 damage, a life item must leave 21 to 30, so it heals between 20 and 29.
		gui.damage = 50;
		Collect(drops.ItemLife);
		Assert.InRange(gui.damage, 21, 30);
		Collect(drops.ItemGem);
		Assert.InRange(GUIRender.score, 100, 999);
		Collect(drops.ItemSkill);
		Assert.Equal(1, gui.skillbox);
	}

	[Theory]
	[InlineData(6, 3)]
	[InlineData(8, 5)]
	public void Items_HealStopsAtFullHp_StockStopsAtItsCap(int assist, int cap) {
		// With assist 6 the stock cap is 3, and with assist 8 it is 5. In both cases a full heal
		// clamps damage at 0.
		GUIRender gui = Play.Round("Arcade Mode", 1, 1, assist);
		Enemybehavior drops = Play.Spawner.EnemyKind.GetComponent<Enemybehavior>();
		gui.damage = 5;
		Collect(drops.ItemLife);
		Assert.Equal(0f, gui.damage);
		gui.skillbox = cap;
		Collect(drops.ItemSkill);
		Assert.Equal(cap, gui.skillbox);
	}

	[Fact]
	public void Items_ABombCollectsNone_ItemsVanishAfter2000Frames() {
		Play.Round("Arcade Mode", 1, 6, 6);
		Play.Enemy(0, 0, 4);
		// The gem sits at x 3.2 beside the enemy. The bomb defeats the enemy, but the gem must
		// stay in Engine.objects until 2000 frames have passed.
		GameObject gem = Play.Place(Play.Spawner.EnemyKind.GetComponent<Enemybehavior>().ItemGem, 3.2f, 0, 4);
		Program.Step("fire:1");
		Program.Step("wait:40");
		Assert.Equal(1, Enemybehavior.enemydefeat);
		Assert.Contains(gem, Engine.objects);
		Program.Step("wait:1960");
		Assert.DoesNotContain(gem, Engine.objects);
	}

	static void Collect(GameObject item) {
		Play.Place(item, 0, 0, 4);
		// Waits, stepping fire:1 with 120 as the limit, until no clone of the placed item remains.
		Play.Until(() => Play.Objects(item.name + "(Clone)") == 0, 120, "fire:1");
	}

	[Fact]
	public void Hud_ShowsScorePortraitHpStockTimerAndTitle() {
		GUIRender gui = Play.Round("Arcade Mode", 3, 1, 6);
		gui.skillbox = 2;
		Program.Step("wait:1");
		// Character 3 starts with 120 HP. The current and maximum values are drawn as separate
		// texts.
		foreach (string text in new[] { "GEM : 0", "DEFEAT : 0", "Character3", "HP    120 / ", "120", "Ready...", "Title" })
			Assert.True(Play.Shows(text), text);
		Assert.Equal(2, Play.Count("SkillBox"));
		Play.Enemy(0, 0, 3);
		Play.Until(() => gui.damage > 0);
		// The HP text truncates the remaining hp to an int, while the HealthBarFull width equals
		// the remaining hp exactly.
		Assert.Equal("HP    " + (int)(120 - gui.damage) + " / ", Engine.drawn.Find(d => d.text.StartsWith("HP ")).text);
		Assert.Equal(120 - gui.damage, Engine.drawn.Find(d => d.text == "HealthBarFull").rect.width, 3);
		Program.Step("wait:200");
		Assert.False(Play.Shows("Ready..."));
		// After 200 more frames "Ready..." is gone, and the timer has dropped below 120 and is
		// drawn as an int.
		Assert.True(gui.timer < 120 && Play.Shows("" + (int)gui.timer));
	}
}
