/*
 * Drives the menus through Program's steps and checks both the texts the GUI drew and the static
 * fields the scripts set, on the title, character, weapon and assist screens and their back
 * buttons. Every test starts from Play.Steps, directly or through Play.Round, which reloads the
 * title scene and resets the select index. Static values such as the high scores are set before
 * that call and are read after the steps.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void Title_ModesOpenCharacterSelect_GameEndQuits_ShowsHighScores() {
		StartGUI.highscorea = 1234;
		StartGUI.highscores = 567;
		Play.Steps();
		Assert.True(Play.Shows("1234") && Play.Shows("567"));
		Play.Steps("Arcade Mode");
		Assert.Equal(1, StartGUI.gamemode);
		Assert.True(Play.Shows("CHARCTER SELECT"));
		Play.Steps("Survival Mode");
		Assert.Equal(2, StartGUI.gamemode);
		Assert.True(Play.Shows("CHARCTER SELECT"));
		Play.Steps("Game End");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CharacterSelect_PointingShowsTheFace_ClickSetsCharacterAndItsHp() {
		Play.Steps("Arcade Mode", "hover:face3");
		// Face 3's values from Program.Faces are texture Character3, skill Skills[2] "Edge", HP 90
		// + 10 × 3 = 120, and SkillCosts[2] = 2 orb textures.
		Assert.True(Play.Shows("Character3") && Play.Shows("Edge") && Play.Shows("120"));
		Assert.Equal(2, Play.Count("Orb"));
		// Program.Step keeps the same run going on this screen. Face 8 costs SkillCosts[7] = 3
		// orbs, and face 3's texture and HP are expected gone.
		Program.Step("hover:face8");
		Assert.False(Play.Shows("Character3") || Play.Shows("120"));
		Assert.Equal(3, Play.Count("Orb"));
		Program.Step("face3");
		Assert.Equal(3, CharacterSelectGUI.charanum);
		Assert.Equal(120f, Attack.charahp);
		Assert.True(Play.Shows("WEAPON SELECT"));
	}

	[Fact]
	public void WeaponSelect_PointingShowsStats_ClickSetsTheWeaponsRow() {
		// Character 1 is chosen, then the cursor points at weapon 4, whose WeaponStats row is "100
		// 50 200 30".
		Play.Steps("Arcade Mode", "face1", "hover:face4");
		Assert.True(Play.Shows("Sniper") && Play.Shows("100") && Play.Shows("200"));
		Program.Step("face4");
		Assert.Equal(4, WeaponSelectGUI.weaponnum);
		// The row's four numbers are expected in this order: attack, bullet speed, bullet
		// lifetime, interval.
		Assert.Equal(new[] { 100f, 50f, 200f, 30f }, new[] { Attack.charaatk, Attack.bulletspd, Attack.bulletlifetime, Attack.bulletinterval });
		Assert.True(Play.Shows("ASSIST SELECT"));
	}

	[Fact]
	public void AssistSelect_ShowsTextsWithoutHpOrOrbs() {
		// The steps choose Arcade, character 1 and weapon 1, then point at assist 2.
		Play.Steps("Arcade Mode", "face1", "face1", "hover:face2");
		Assert.True(Play.Shows("Attack x2") && Play.Shows("Chara") && Play.Shows("Weapon"));
		// 110 would be face 2's HP by the Faces formula, so neither HP nor orbs are expected on
		// the assist screen.
		Assert.False(Play.Shows("110") || Play.Shows("Orb"));
	}

	// Character 1 has 100 HP; weapon 3 has attack 30, speed 30, range 100 and interval 20.
	[Theory]
	[InlineData(1, 200f, 30f, 30f, 100f, 20f, 0, 1f, 0)]
	[InlineData(2, 100f, 60f, 30f, 100f, 20f, 0, 1f, 0)]
	[InlineData(3, 100f, 30f, 45f, 100f, 20f, 0, 1f, 0)]
	[InlineData(4, 100f, 30f, 30f, 150f, 20f, 0, 1f, 0)]
	[InlineData(5, 100f, 30f, 30f, 100f, 10f, 0, 1f, 0)]
	[InlineData(6, 100f, 30f, 30f, 100f, 20f, 5, 1f, 0)]
	[InlineData(7, 100f, 30f, 30f, 100f, 20f, 0, 1.2f, 0)]
	[InlineData(8, 100f, 30f, 30f, 100f, 20f, 0, 1f, 2)]
	public void Assist_AppliesToTheStatsChosenBefore(int assist, float hp, float atk, float spd, float range, float interval, int items, float time, int stock) {
		// A whole round with assist 8, then a return to the title, come first. The expected values
		// show that the second round's stats hold only its own assist.
		Play.Round("Arcade Mode", 1, 3, 8);
		Program.Step("Title");
		Play.Round("Arcade Mode", 1, 3, assist);
		Assert.Equal(new[] { hp, atk, spd, range, interval }, new[] { Attack.charahp, Attack.charaatk, Attack.bulletspd, Attack.bulletlifetime, Attack.bulletinterval });
		Assert.Equal(new[] { items, stock }, new[] { CharacterSelect.itemprobplus, CharacterSelect.skillplus });
		Assert.Equal(time, CharacterSelect.skilltimeplus);
		Assert.True(Play.Shows("Ready..."));
	}

	[Theory]
	[InlineData("Arcade Mode|Title", "Arcade Mode")]
	[InlineData("Arcade Mode|face1|Title", "Arcade Mode")]
	[InlineData("Arcade Mode|face1|Chara", "CHARCTER SELECT")]
	[InlineData("Arcade Mode|face1|face1|Chara", "CHARCTER SELECT")]
	[InlineData("Arcade Mode|face1|face1|Weapon", "WEAPON SELECT")]
	[InlineData("Arcade Mode|face1|face1|Title", "Arcade Mode")]
	public void BackButtons_OpenTheirScreens(string steps, string shown) {
		// Each row is a list of steps joined by '|'. The last step is a back button, and shown is
		// a text on the screen it should open; "Arcade Mode" stands for the title.
		Play.Steps(steps.Split('|'));
		Assert.True(Play.Shows(shown));
	}
}
