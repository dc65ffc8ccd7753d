/*
 * Attached to each weapon face object: hovering shows that weapon's stat texts from the Inspector
 * and plays a sound, and clicking stores the weapon's number and bullet stats in shared statics
 * before loading support select.
 */
using UnityEngine;

public class WeaponSelect : MonoBehaviour 
{
	public AudioClip OnMouse;
	
	public GUIStyle Fontstyle,Font2style,Font3style,Bs_Atkstyle,Bs_Spdstyle,Bs_Ranstyle,Bs_Rpdstyle;

	public string bulletname,bulletname2,bulletrow1,bulletrow2,bs_atk,bs_spd,bs_ran,bs_rpd;
	
	private bool onmouse = false;
	
	private void OnGUI()
	{
		// Depth 0 draws over WeaponSelectGUI's depth 1 labels.
		GUI.depth = 0;
		if(onmouse == true)
		{
			GUI.Label(new Rect(630, 580-15, 330, 20), bulletname,Fontstyle);
			GUI.Label(new Rect(760, 580-25, 200, 20), bulletname2,Font2style);
			GUI.Label(new Rect(600,630, 200, 40), bulletrow1,Font3style);
			GUI.Label(new Rect(600,660, 200, 40), bulletrow2,Font3style);
			GUI.Label(new Rect(250, 582, 50, 20), bs_atk,Bs_Atkstyle);
			GUI.Label(new Rect(500, 582, 50, 20), bs_spd,Bs_Spdstyle);
			GUI.Label(new Rect(250, 662, 50, 20), bs_ran,Bs_Ranstyle);
			GUI.Label(new Rect(500, 662, 50, 20), bs_rpd,Bs_Rpdstyle);
		}
	}

	private void OnMouseEnter()
	{
		onmouse = true;
		audio.PlayOneShot(OnMouse);
	}
	
	private void OnMouseExit()
	{
		onmouse = false;
	}
	
	private void OnMouseDown()
	{
		// The weapon is chosen by object name; an unmatched name still loads the next scene with
		// the previous values.
		if(gameObject.name == "face1"){
			WeaponDataCalu(1,10.0f,30,50,5);
		}
		
		if(gameObject.name == "face2"){
			WeaponDataCalu(2,5.0f,30,50,20);
		}
		
		if(gameObject.name == "face3"){
			WeaponDataCalu(3,30.0f,30,100,20);
		}
		
		if(gameObject.name == "face4"){
			// E.g. face4 sets attack 100, bullet speed 50, lifetime 200 and interval 30.
			WeaponDataCalu(4,100.0f,50,200,30);
		}
		
		if(gameObject.name == "face5"){
			WeaponDataCalu(5,300.0f,20,100,60);
		}
		
		if(gameObject.name == "face6"){
			WeaponDataCalu(6,300.0f,50,7,20);
		}
		
		Application.LoadLevel("SupportSelect");
	}

	private void WeaponDataCalu(int num,float atk,int spd,int ran,int rpd)
	{
		WeaponSelectGUI.weaponnum = num;
		
		Attack.charaatk = atk;
		Attack.bulletspd = spd;
		// Range and rapid map to bullet lifetime and interval.
		Attack.bulletlifetime = ran;
		Attack.bulletinterval = rpd;
		// Index 2 is shared with CharacterSelectGUI, and Title buttons reset it to 0.
		CharacterSelectGUI.index = 2;
	}
	
}
