/*
 * Title screen: each mode button stores gamemode (1 arcade, 2 survival) and loads character
 * select, another button quits, and labels show both high scores.
 */
using UnityEngine;

public class StartGUI : MonoBehaviour 
{
	float i;
	public GUIStyle Startstyle,Start2style,Start3style,Scorestyle;
	
	public Texture2D Titlelogo,Baloon;
	public static int gamemode;
	/// <summary>
	/// Static, so the values GUIRender writes at round end are still here when the title scene
	/// loads again.
	/// </summary>
	public static float highscorea,highscores;

	private void OnGUI()
	{
		// gamemode stays static for GUIRender and Itembehavior code paths that branch on it.
		if (GUI.Button(new Rect(Screen.width/2-350, Screen.height -200, 300, 38), "Arcade Mode",Startstyle))
		{
			gamemode = 1;
			Application.LoadLevel("CharaSelect");
		}
		
		if (GUI.Button(new Rect(Screen.width/2+70, Screen.height - 200, 320, 38), "Survival Mode",Startstyle))
		{
			gamemode = 2;
			Application.LoadLevel("CharaSelect");
		}
		
		if (GUI.Button(new Rect(Screen.width -300, 30, 200, 38), "Game End",Startstyle))
		{
			// Application.Quit has no effect when running in the editor.
			Application.Quit();
		}
		
		GUI.Label(new Rect(Screen.width -280,70,200,20),"ゲーム終了", Start3style);
		GUI.DrawTexture(new Rect(Screen.width /2+150, 300, 234, 116), Titlelogo);
		GUI.DrawTexture(new Rect(Screen.width /2-350, Screen.height -150, 300, 50), Baloon);
		
		GUI.Label(new Rect(Screen.width /2-250, Screen.height -210, 200, 20), "アーケードモード",Start3style);
		GUI.Label(new Rect(Screen.width /2-260, Screen.height -130, 200, 20), "１２０秒間生き残りハイスコアを目指そう",Start2style);
		
		GUI.DrawTexture(new Rect(Screen.width /2+80, Screen.height -155, 300, 70), Baloon);
		
		GUI.Label(new Rect(Screen.width /2+185, Screen.height -210, 200, 20), "サバイバルモード",Start3style);
		GUI.Label(new Rect(Screen.width /2+165, Screen.height -130, 200, 20), "無限に沸く敵に対して限界に挑戦しよう",Start2style);
		GUI.Label(new Rect(Screen.width /2+135, Screen.height -110, 200, 20), "敵は倒す度どんどん強くなる",Start2style);
		
		GUI.Label(new Rect(200, 20, 200, 20), "アーケードモード　ハイスコア",Start3style);
        GUI.Label(new Rect(200, 30, 200, 20), "ArcadeMode  Highscore", Scorestyle);
        // High scores are floats, drawn with their default string conversion.
        GUI.Label(new Rect(200, 60, 200, 20), ""+highscorea, Scorestyle);
		GUI.Label(new Rect(200, 90, 200, 20), "サバイバルモード　ハイスコア",Start3style);
        GUI.Label(new Rect(200, 100, 200, 20), "SurvivalMode  Highscore", Scorestyle);
        GUI.Label(new Rect(200, 130, 200, 20), ""+highscores, Scorestyle);
	}
	
	private void Update()
	{
		// Slowly turns the camera or object about the vertical axis, 0.1 degree per frame at a
		// fixed 315-degree pitch.
		transform.rotation = Quaternion.Euler(315, i, 0);
		i = i + 0.1f;
	}
}
