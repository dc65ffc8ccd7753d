/*
 * Covers each character's skill. Skill starts an Arcade round with the given character, weapon,
 * assist and stock in gui.skillbox, then sends one skill step, and the tests check costs, timings
 * and effect visibility. Per the tests, character 1 is Boost, 2 Heal, 3 edges, 4 Barrier, 5
 * Autoshot or Burst, 6 Gravity, 7 Venom and 8 Freeze.
 */
using UnityEngine;
using Xunit;

public class SkillTests {
	static GUIRender Skill(int chara, int weapon, int assist, int stock) {
		GUIRender gui = Play.Round("Arcade Mode", chara, weapon, assist);
		gui.skillbox = stock;
		Program.Step("skill");
		return gui;
	}

	/// <summary>
	/// Reads the enabled flag of the MeshRenderer on the named effect object.
	/// </summary>
	static bool Shown(string effect) { return GameObject.Find(effect).GetComponent<MeshRenderer>().enabled; }

	// Too little stock does nothing but start the wait; after 101 frames the skill takes its cost.
	[Theory]
	[InlineData(1, 1, "BoostEffect")]
	[InlineData(2, 2, null)]
	[InlineData(3, 2, null)]
	[InlineData(4, 1, "BarrierEffect")]
	[InlineData(5, 1, null)]
	[InlineData(6, 2, "GravityEffect")]
	[InlineData(7, 3, "VenomEffect")]
	[InlineData(8, 3, "FreezeEffect")]
	public void Skill_SpendsItsCostOncePer101Frames(int chara, int cost, string effect) {
		// Every character uses weapon 3 here. Stock is set to exactly the cost, so a spent skill
		// leaves 0.
		GUIRender gui = Skill(chara, 3, 6, cost - 1);
		gui.skillbox = cost;
		Program.Step("skill");
		Program.Step("wait:98");
		Program.Step("skill");
		Assert.Equal(cost, gui.skillbox);
		Assert.True(effect == null || !Shown(effect));
		Program.Step("skill");
		Assert.Equal(0, gui.skillbox);
		Assert.True(effect == null || Shown(effect));
	}

	[Fact]
	public void Boost_RaisesStats_DrainsHpDownTo1Point8_SecondClickUndoesIt() {
		GUIRender gui = Skill(1, 1, 6, 1);
		// Boost sets attack 100, speed 60, lifetime 100 and interval 1. The second click must
		// restore 10, 30, 50 and 5.
		Assert.Equal(new[] { 100f, 60f, 100f, 1f }, new[] { Attack.charaatk, Attack.bulletspd, Attack.bulletlifetime, Attack.bulletinterval });
		// Remaining hp starts at 1.9. After 100 frames of drain it must lie between 1.78 and 1.81.
		gui.damage = Attack.charahp - 1.9f;
		Program.Step("wait:100");
		Assert.InRange(Attack.charahp - gui.damage, 1.78f, 1.81f);
		Program.Step("skill");
		Assert.Equal(new[] { 10f, 30f, 50f, 5f }, new[] { Attack.charaatk, Attack.bulletspd, Attack.bulletlifetime, Attack.bulletinterval });
		Assert.False(gui.boostflag || Shown("BoostEffect"));
	}

	[Fact]
	public void Heal_TakesTheDamageBackToZero() {
		GUIRender gui = Play.Round("Arcade Mode", 2, 1, 6);
		gui.skillbox = 2;
		gui.damage = 50;
		Program.Step("skill");
		Assert.Equal(0f, gui.damage);
	}

	[Fact]
	public void Edges_DestroyEnemiesTheyTouch_AndGoAfter700Frames() {
		Skill(3, 1, 6, 2);
		// The edge skill spawns 30 Skill clones. An enemy placed on one is defeated despite having
		// 1000 hp.
		Assert.Equal(30, Play.Objects("Skill(Clone)"));
		Vector3 edge = GameObject.Find("Skill(Clone)").transform.position;
		Play.Enemy(edge.x, edge.y, edge.z).enemyhp = 1000;
		Program.Step("wait:2");
		Assert.Equal(1, Enemybehavior.enemydefeat);
		Program.Step("wait:699");
		Assert.Equal(0, Play.Objects("Skill(Clone)"));
	}

	[Fact]
	public void Barrier_BlocksDamageAndItsMessage_For300Frames() {
		GUIRender gui = Skill(4, 1, 6, 1);
		Play.Enemy(0, 0, 2);
		// damageflag is set even though the barrier keeps damage at 0.
		Play.Until(() => gui.damageflag);
		Assert.Equal(0f, gui.damage);
		Assert.False(Play.Shows("DAMAGE!"));
		Program.Step("wait:300");
		Assert.False(gui.barrierflag || Shown("BarrierEffect"));
	}

	[Fact]
	public void Autoshot_FiresA3x3VolleyOncePerCooldown_For200Frames() {
		GUIRender gui = Skill(5, 1, 6, 1);
		// A volley is 3x3, that is 9 shots. No more appear within 5 frames, and the sixth frame
		// adds the next 9.
		Assert.Equal(9, Play.Objects("Bullet(Clone)"));
		Program.Step("wait:5");
		Assert.Equal(9, Play.Objects("Bullet(Clone)"));
		Program.Step("wait:1");
		Assert.Equal(18, Play.Objects("Bullet(Clone)"));
		Program.Step("wait:200");
		Assert.False(gui.autoshotflag);
	}

	[Fact]
	public void Burst_WithOtherWeaponsSpawnsEnlargedShots() {
		Skill(5, 2, 6, 1);
		// Burst with weapon 2 spawns 100 pellets at twice the normal scale.
		Assert.Equal(100, Play.Objects("Bullet2(Clone)"));
		Assert.Equal(2f, GameObject.Find("Bullet2(Clone)").transform.localScale.x);
	}

	[Fact]
	public void Gravity_PullsEnemiesToTheCentre() {
		Skill(6, 1, 6, 2);
		Enemybehavior enemy = Play.Enemy(10, 10, 40);
		// At zero speed only gravity can move the enemy, which must go from 10,10 to below 9.5 on
		// both axes in 10 frames.
		enemy.spdmin = enemy.spdmax = 0;
		Program.Step("wait:10");
		Assert.True(enemy.transform.position.x < 9.5f && enemy.transform.position.y < 9.5f);
	}

	// Venom lasts 500 frames, 600 with the skill time assist.
	[Theory]
	[InlineData(6, 500)]
	[InlineData(7, 600)]
	public void Venom_DrainsEnemiesEachFrame_AndEndsAfterItsScaledFrames(int assist, int frames) {
		GUIRender gui = Skill(7, 1, assist, 3);
		Enemybehavior enemy = Play.Enemy(0, 0, 40);
		Program.Step("wait:5");
		// Venom must leave exactly 15 hp after 5 frames. Its flag holds through the last scaled
		// frame and clears one frame later.
		Assert.Equal(15f, enemy.enemyhp);
		Program.Step("wait:" + (frames - 5));
		Assert.True(gui.venomflag);
		Program.Step("wait:1");
		Assert.False(gui.venomflag || Shown("VenomEffect"));
	}

	[Fact]
	public void Freeze_StopsEnemies_TriplesScores_LowersPitchFor500Frames() {
		GUIRender gui = Skill(8, 1, 6, 3);
		// Freeze drops the AudioSource pitch to 0.3 and restores it to 1 after 500 frames.
		Assert.Equal(0.3f, gui.GetComponent<AudioSource>().pitch);
		Enemybehavior enemy = Play.Enemy(0, 0, 8);
		Program.Step("wait:2");
		float z = enemy.transform.position.z;
		Program.Step("wait:10");
		Assert.Equal(z, enemy.transform.position.z);
		Program.Step("fire:20");
		Play.Until(() => Enemybehavior.enemydefeat > 0);
		// A defeat under Freeze scores 240 to 360, three times the plain 80 to 120 range.
		Assert.InRange(GUIRender.score, 240, 360);
		Program.Step("wait:500");
		Assert.Equal(1f, gui.GetComponent<AudioSource>().pitch);
		Assert.False(Shown("FreezeEffect"));
	}
}
