using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields, as Unity does between scenes: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with its steps and reads what the screen and the scene hold.</summary>
static class Play {
	/// <summary>A new run: the select screens start at their first step, as when the game starts.</summary>
	public static void Steps(params string[] steps) {
		CharacterSelectGUI.index = 0;
		Program.Begin();
		foreach (string step in steps) Program.Step(step);
	}

	/// <summary>From the title into a round: the mode's button, then faces for character, weapon and assist.</summary>
	public static GUIRender Round(string mode, int chara, int weapon, int assist) {
		Steps(mode, "face" + chara, "face" + weapon, "face" + assist, "aim:512,384");
		return GameObject.Find("MainCamera").GetComponent<GUIRender>();
	}

	public static bool Shows(string text) { return Engine.drawn.Exists(d => d.text == text); }
	public static int Count(string text) { return Engine.drawn.Count(d => d.text == text); }
	public static int Objects(string name) { return Engine.objects.Count(o => o.name == name && !o.destroyed); }
	public static Enemy Spawner { get { return GameObject.Find("EnemySpawner").GetComponent<Enemy>(); } }

	/// <summary>An enemy, or the item it drops, placed where the scene would put one.</summary>
	public static Enemybehavior Enemy(float x, float y, float z) {
		return Place(Spawner.EnemyKind, x, y, z).GetComponent<Enemybehavior>();
	}

	public static GameObject Place(GameObject prefab, float x, float y, float z) {
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
	}

	/// <summary>Runs one-frame steps until the condition holds, at most max of them.</summary>
	public static void Until(System.Func<bool> condition, int max = 120, string step = "wait:1") {
		for (int i = 0; i < max && !condition(); i++) Program.Step(step);
	}
}
