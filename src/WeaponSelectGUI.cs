/*
 * Draws the fixed weapon select frame: title, stat headings with Japanese captions, a dotted rule
 * and Title or Chara buttons that reset the shared index before leaving.
 */
using UnityEngine;

public class WeaponSelectGUI : MonoBehaviour 
{
	private int i;
	public GUIStyle Fontstyle,Font2style,Bsstyle,Bs2style,Buttonstyle;
	
	/// <summary>
	/// Written by WeaponSelect and read by GUIRender and Itembehavior for weapon-specific rules.
	/// </summary>
	public static int weaponnum;
	
	private void OnGUI()
	{	
		// Depth 1 lets WeaponSelect's hover text draw on top.
		GUI.depth = 1;
		GUI.Label(new Rect(20, 30, 200, 20), "WEAPON SELECT",Fontstyle);
		GUI.Label(new Rect(220, 70, 200, 20), "武器選択" ,Bs2style);
		for( i = 0;i < 29;i++)
		{
			// 29 underscores, 15 pixels apart from x 580, form a rule under the weapon name.
			GUI.Label(new Rect(580+i*15, 580, 20, 20), "_",Font2style);
		}
		
		GUI.Label(new Rect(180, 580, 50, 20), "ATTACK",Bsstyle);
		GUI.Label(new Rect(420, 580, 50, 20), "SPEED",Bsstyle);
		GUI.Label(new Rect(180, 660, 50, 20), "RANGE",Bsstyle);
		GUI.Label(new Rect(420, 660, 50, 20), "RAPID",Bsstyle);
		
		GUI.Label(new Rect(180, 570, 50, 20), "威力",Bs2style);
		GUI.Label(new Rect(420, 570, 50, 20), "弾速",Bs2style);
		GUI.Label(new Rect(180, 650, 50, 20), "射程",Bs2style);
		GUI.Label(new Rect(420, 650, 50, 20), "連射",Bs2style);

		if(GUI.Button(new Rect(570, 50, 80,  25), "Title",Buttonstyle))
		{
			CharacterSelectGUI.index = 0;
			Application.LoadLevel("Start");
		}
		
		if(GUI.Button(new Rect(700, 50, 105,  50), "Chara",Buttonstyle))
		{
			CharacterSelectGUI.index = 0;
			Application.LoadLevel("CharaSelect");
		}
		
	}
}
