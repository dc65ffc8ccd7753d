// The example host: it does the engine's part for the game's scripts on the stand-in in stubs/UnityEngine.
// It builds the scene that is loaded, runs the frames, feeds the mouse from its arguments, one step each,
// and prints after each step what the GUI drew.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Begin();
		Print("Start");
		foreach (string step in args) {
			if (Engine.quit) break;
			Step(step);
			Print(step);
		}
	}

	/// <summary>Loads the title scene and runs its first frame.</summary>
	public static void Begin() {
		Engine.SceneBuilder = Build;
		Engine.quit = false;
		Engine.LoadLevel("Start");
		Engine.Frame();
	}

	/// <summary>
	/// One step of input: a GUI button's text clicks it; an object's name points at it and clicks it;
	/// hover:NAME points only; aim:X,Y moves the cursor; fire:N holds the left button N frames; skill
	/// clicks the right button; wait:N runs N frames.
	/// </summary>
	public static void Step(string step) {
		string[] word = step.Split(':', ',');
		switch (word[0]) {
		case "hover":
			Engine.pointed = GameObject.Find(word[1]);
			Frames(1);
			return;
		case "aim":
			Input.mousePosition = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture), 0);
			Frames(1);
			return;
		case "fire":
			Engine.held[0] = true;
			Frames(int.Parse(word[1]));
			Engine.held[0] = false;
			return;
		case "skill":
			Engine.held[1] = true;
			Frames(1);
			Engine.held[1] = false;
			return;
		case "wait":
			Frames(int.Parse(word[1]));
			return;
		}
		Drawn button = Engine.drawn.Find(d => d.kind == "Button" && d.text == step);
		if (button != null) {
			Engine.ClickGUI(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		}
		else {
			Engine.pointed = GameObject.Find(step);
			if (Engine.pointed == null) throw new ArgumentException("No button or object \"" + step + "\" on the screen");
			Engine.ClickPointed();
		}
		// The click's frame, then one in the screen it leads to.
		Frames(2);
	}

	static void Frames(int n) {
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
	}

	static void Print(string step) {
		Console.WriteLine("> " + step);
		foreach (Drawn d in Engine.drawn) Console.WriteLine("  " + d);
	}

	static readonly int[] SkillCosts = { 1, 2, 2, 1, 1, 2, 3, 3 };
	static readonly string[] Skills = { "Boost", "Heal", "Edge", "Barrier", "Autoshot", "Gravity", "Venom", "Freeze" };
	static readonly string[] Assists = { "HP +100", "Attack x2", "Speed x1.5", "Range x1.5", "Rapid x2", "Item odds up", "Skill time x1.2", "Skill stock +2" };
	static readonly string[] Weapons = { "Rifle", "Shotgun", "Blade", "Sniper", "Missile", "Bomb" };
	static readonly string[] WeaponStats = { "10 30 50 5", "5 30 50 20", "30 30 100 20", "100 50 200 30", "300 20 100 60", "300 50 7 20" };

	/// <summary>Builds the named scene's objects with the Inspector values the scripts read.</summary>
	static void Build(string scene) {
		switch (scene) {
		case "Start":
			Add<StartGUI>(new GameObject("Title"));
			break;
		case "CharaSelect":
			Faces("Character", Skills);
			break;
		case "SupportSelect":
			Faces("Assist", Assists);
			break;
		case "WeaponSelect":
			Add<WeaponSelectGUI>(new GameObject("WeaponSelectGUI"));
			for (int n = 1; n <= 6; n++) {
				WeaponSelect face = Add<WeaponSelect>(Face(n));
				string[] stats = WeaponStats[n - 1].Split(' ');
				face.bulletname = Weapons[n - 1];
				face.bulletrow1 = "Weapon " + n;
				face.bs_atk = stats[0];
				face.bs_spd = stats[1];
				face.bs_ran = stats[2];
				face.bs_rpd = stats[3];
			}
			break;
		case "Action":
			Action();
			break;
		}
	}

	/// <summary>The character or assist screen: eight faces with their texts, HP and skill stock cost.</summary>
	static void Faces(string kind, string[] texts) {
		Add<CharacterSelectGUI>(new GameObject("CharacterSelectGUI"));
		for (int n = 1; n <= 8; n++) {
			CharacterSelect face = Add<CharacterSelect>(Face(n));
			face.Character = new Texture2D(kind + n);
			face.mainskill = texts[n - 1];
			face.charaname = kind + " " + n;
			face.characlass = "Class " + n;
			face.lifevalue = 90 + 10 * n;
			face.needorb = SkillCosts[n - 1];
		}
	}

	static GameObject Face(int n) {
		GameObject face = new GameObject("face" + n);
		face.AddComponent<AudioSource>();
		return face;
	}

	static void Action() {
		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<MouseLook>();
		Add<GUIRender>(camera);
		Attack attack = Add<Attack>(camera);
		attack.Bullet = Shot("Bullet", "Untagged", false, 0.5f);
		attack.Bullet2 = Shot("Bullet2", "Untagged", false, 0.3f);
		attack.Bullet3 = Shot("Bullet3", "Untagged", false, 0.5f);
		attack.Bullet5 = Shot("Bullet5", "Untagged", false, 0.5f);
		attack.Bullet6 = Shot("Bullet6", "BombHead", true, 0.5f);
		attack.Bullet6.GetComponent<Bulletbehavior>().Bomb = Shot("Bomb", "Bomb", true, 3);
		attack.Skill = Prefab("Skill", "Untagged", true, 1);
		attack.Skill.AddComponent<Rigidbody>();
		Add<Edge>(attack.Skill);
		foreach (string effect in new[] { "BoostEffect", "BarrierEffect", "GravityEffect", "VenomEffect", "FreezeEffect" })
			new GameObject(effect).AddComponent<MeshRenderer>().enabled = false;

		Enemybehavior enemy = Add<Enemybehavior>(Prefab("Enemy", "Enemy", false, 1.5f));
		enemy.enemyhp = 20;
		enemy.enemyatk = 5;
		enemy.enemyscore = 100;
		enemy.spdmin = 5;
		enemy.spdmax = 10;
		enemy.Effect = Engine.Prefab("Effect");
		Add<Effectbehavior>(enemy.Effect);
		enemy.ItemLife = Item("ItemLife", "Red");
		enemy.ItemSkill = Item("ItemSkill", "Blue");
		enemy.ItemGem = Item("ItemGem", "Yellow");
		Enemy spawner = Add<Enemy>(new GameObject("EnemySpawner"));
		spawner.EnemyKind = enemy.gameObject;
		spawner.enemynummax = 10;
		spawner.intervalmin = 30;
		spawner.intervalmax = 90;
	}

	static GameObject Prefab(string name, string tag, bool trigger, float radius) {
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		Collider collider = prefab.AddComponent<Collider>();
		collider.isTrigger = trigger;
		collider.radius = radius;
		return prefab;
	}

	static GameObject Shot(string name, string tag, bool trigger, float radius) {
		GameObject shot = Prefab(name, tag, trigger, radius);
		shot.AddComponent<Rigidbody>();
		Add<Bulletbehavior>(shot);
		return shot;
	}

	static GameObject Item(string name, string tag) {
		GameObject item = Prefab(name, tag, false, 2);
		Add<Itembehavior>(item);
		return item;
	}

	/// <summary>Adds a script whose art and sounds are blank placeholders named after their fields.</summary>
	static T Add<T>(GameObject go) where T : Component {
		T script = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(f.Name));
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
		}
		return script;
	}
}
