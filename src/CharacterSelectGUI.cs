/*
 * Draws the shared headings, underline rows and navigation buttons for the character and assist
 * screens. The static index picks the mode: 0 is character select, and any other value is assist
 * select. The static charanum, assistnum and index carry the player's choices across scene loads.
 */
using UnityEngine;

public class CharacterSelectGUI : MonoBehaviour {
	
	public Texture2D Back;
	public GUIStyle Fontstyle;
	public GUIStyle Font2style;
	public GUIStyle Font3style;
	public GUIStyle Font4style;
	public GUIStyle Buttonstyle;
	public  static int charanum;
	public static int assistnum;
	public static int index;
	private int i;

	void OnGUI(){
		GUI.depth = 1;
		if(index == 0){
			GUI.Label(new Rect(20,30,200,20),"CHARCTER SELECT",Fontstyle);
			GUI.Label(new Rect(355,70,200,20),"キャラクター選択",Font3style);
			GUI.Label(new Rect(840,500,200,20),"SKILL",Fontstyle);
			GUI.Label(new Rect(925,490,200,20),"スキル",Font3style);
			GUI.Label(new Rect(840,450,200,40),"HP",Fontstyle);
			GUI.Label(new Rect(875,440,200,20),"体力",Font3style);
			GUI.Label(new Rect(750,700,200,40),"COST",Font2style);
			GUI.Label(new Rect(790,723,200,20),"コスト",Font3style);
		}
		else{
			GUI.Label(new Rect(20,30,200,20),"ASSIST SELECT",Fontstyle);
			GUI.Label(new Rect(285,70,200,20),"アシスト選択",Font4style);
			GUI.Label(new Rect(840,500,200,20),"ASSIST",Fontstyle);
			GUI.Label(new Rect(945,490,200,20),"アシスト",Font4style);
			// These buttons set index before loading, so the target scene opens in the matching
			// mode.
			if(GUI.Button(new Rect(700,50,105,25),"Chara",Buttonstyle)){
				index = 0;
				Application.LoadLevel("CharaSelect");
			}
			if(GUI.Button(new Rect(840,50,135,25),"Weapon",Buttonstyle)){
				index = 1;
				Application.LoadLevel("WeaponSelect");
			}
		}
		GUI.DrawTexture(new Rect(20, 97, 520, 518), Back);
		// 29 underscores 15 pixels apart draw a rule from x 570 to about 990.
		for(i = 0; i < 29; i++){
			GUI.Label(new Rect(570 + i * 15, 520, 20, 20),"_",Font2style);
		}
		for(i = 0; i < 29; i++){
			GUI.Label(new Rect(570 + i * 15, 580, 20, 20),"_",Font2style);
		}
		if(GUI.Button(new Rect(570,50,80,25),"Title",Buttonstyle)){
			// index is reset so the next visit opens on the character screen.
			index = 0;
			Application.LoadLevel("Start");
		}
	}
}
