/*
 * Drives one selectable face in the character and assist screens. Hovering plays a sound and shows
 * that face's portrait, skill text and class, plus HP and cost orbs on the character screen.
 * Clicking on the character screen (index 0) stores the character number and HP, sets index to 1
 * and loads WeaponSelect. Clicking on the assist screen (index 2) applies one stat change to the
 * shared statics and loads Action. Start resets the three assist statics, so bonuses from an
 * earlier run do not carry over.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {

	public AudioClip OnMouse;
	public Texture2D Character;
	public Texture2D Reference;
	public Texture2D Orb;
	public GUIStyle Fontstyle;
	public GUIStyle Font2style;
	public GUIStyle Font3style;
	public GUIStyle Namestyle;
	public GUIStyle Name2style;
	public GUIStyle Lifestyle;
	public string mainskill;
	public string skillruby;
	public string skillrow1;
	public string skillrow2;
	public string characlass;
	public string charaname;
	public int lifevalue;
	public int needorb;
	public int rubycomp;
	private bool onmouse;
	private int i;
	/// <summary>
	/// Assist bonuses: skilltimeplus scales how long autoshot lasts in GUIRender, and itemprobplus
	/// widens the item drop bands in Enemybehavior.enemydestroy.
	/// </summary>
	public static int skillplus;
	public static float skilltimeplus = 1;
	public static int itemprobplus;

	// Use this for initialization
	void Start () {
		skillplus = 0;
		skilltimeplus = 1f;
		itemprobplus = 0;
	}

	void OnGUI(){
		// Depth 0 draws above CharacterSelectGUI at depth 1, so these details sit over its shared
		// frame.
		GUI.depth = 0;
		if(onmouse == true){
			GUI.DrawTexture(new Rect(30, 90, 500, 500), Character);
			GUI.DrawTexture(new Rect(420, 610, 117, 58), Reference);
			GUI.Label(new Rect(630, 570, 330, 20), mainskill, Fontstyle);
			// rubycomp shifts the ruby line sideways per face so it lines up over the skill name.
			GUI.Label(new Rect(645 + rubycomp, 555, 300, 20), skillruby, Font2style);
			GUI.Label(new Rect(600, 630, 200, 40), skillrow1, Font3style);
			GUI.Label(new Rect(600, 660, 200, 40), skillrow2, Font3style);
			GUI.Label(new Rect(320, 670, 200, 40), characlass, Namestyle);
			GUI.Label(new Rect(320, 710, 200, 40), charaname, Name2style);
			if(CharacterSelectGUI.index == 0){
				GUI.Label(new Rect(930, 460, 100, 20), "" + lifevalue, Lifestyle);
				// One 30-pixel orb per point of needorb, spaced 40 pixels apart starting at x 850.
				for(i = 0; i < needorb; i++){
					GUI.DrawTexture(new Rect(850 + i * 40,698,30,30), Orb);
				}
			}
		}
	}

	void OnMouseEnter(){
		onmouse = true;
		audio.PlayOneShot(OnMouse);
	}

	void OnMouseExit(){
		onmouse = false;
	}

	void OnMouseDown(){
		if(CharacterSelectGUI.index == 0){
			// A name outside face1..face8 still loads WeaponSelect, with charanum, charahp and
			// index left as they were.
			if(gameObject.name == "face1"){
				CharaDataCalu(1, lifevalue);
			}
			if(gameObject.name == "face2"){
				CharaDataCalu(2, lifevalue);
			}
			if(gameObject.name == "face3"){
				CharaDataCalu(3, lifevalue);
			}
			if(gameObject.name == "face4"){
				CharaDataCalu(4, lifevalue);
			}
			if(gameObject.name == "face5"){
				CharaDataCalu(5, lifevalue);
			}
			if(gameObject.name == "face6"){
				CharaDataCalu(6, lifevalue);
			}
			if(gameObject.name == "face7"){
				CharaDataCalu(7, lifevalue);
			}
			if(gameObject.name == "face8"){
				CharaDataCalu(8, lifevalue);
			}
			Application.LoadLevel("WeaponSelect");
		}
		// Assists modify the stats set earlier, so the result depends on what was set before this
		// scene loaded.
		if(CharacterSelectGUI.index == 2){
			if(gameObject.name == "face1"){
				CharacterSelectGUI.assistnum = 1;
				Attack.charahp = Attack.charahp + 100;
			}
			if(gameObject.name == "face2"){
				CharacterSelectGUI.assistnum = 2;
				Attack.charaatk = Attack.charaatk * 2;
			}
			if(gameObject.name == "face3"){
				CharacterSelectGUI.assistnum = 3;
				Attack.bulletspd = Attack.bulletspd * 1.5f;
			}
			if(gameObject.name == "face4"){
				CharacterSelectGUI.assistnum = 4;
				Attack.bulletlifetime = Attack.bulletlifetime * 1.5f;
			}
			if(gameObject.name == "face5"){
				CharacterSelectGUI.assistnum = 5;
				Attack.bulletinterval = Attack.bulletinterval * 0.5f;
			}
			if(gameObject.name == "face6"){
				CharacterSelectGUI.assistnum = 6;
				// With itemprobplus 5, an enemy drops life above 90, skill from 81 to 90 and a gem
				// from 51 to 80, instead of above 95, 91 to 95 and 71 to 90.
				itemprobplus = 5;
			}
			if(gameObject.name == "face7"){
				CharacterSelectGUI.assistnum = 7;
				skilltimeplus = 1.2f;
			}
			if(gameObject.name == "face8"){
				CharacterSelectGUI.assistnum = 8;
				skillplus = 2;
			}
			Application.LoadLevel("Action");
		}
	}

	/// <summary>
	/// lifevalue is an int and is widened to float here when passed as hp.
	/// </summary>
	void CharaDataCalu(int num, float hp){
		CharacterSelectGUI.charanum = num;
		Attack.charahp = hp;
		CharacterSelectGUI.index = 1;
	}
}
