/*
 * Runs one round's HUD and flow. Start resets shared statics and sets the skill bar length for the
 * chosen character. Update advances frame counters that drive the ready phase, the timer, game
 * over, skill durations and the staged result screen. OnGUI draws whatever those flags and
 * counters select. Other scripts read and write its public flags and damage, as Itembehavior does
 * when it heals or adds skill boxes. Durations are counted in frames, so their real length depends
 * on frame rate.
 */
using UnityEngine;

public class GUIRender : MonoBehaviour 
{
	//テクスチャの変数
	public Texture2D HealthBarFull,HealthBarEmpty;
	public Texture2D SkillBarFull,SkillBarEmpty;
	public Texture2D Character,Character2,Character3,Character4,
	Character5,Character6,Character7,Character8;
	public Texture2D SkillBox;
	public Texture2D Result;
	//フォントの変数
	public GUIStyle Fontstyle,Font2style,Timerstyle,Hitstyle,Hpstyle,Damagestyle
	,Resultstyle,GameoverStyle,Scorestyle;

	public AudioClip Timestart;

	//スコア,プレイヤーダメージ
	public static int score;
	/// <summary>
	/// HP lost so far; remaining HP is Attack.charahp - damage, which Update clamps at zero on
	/// death and item pickups keep from going below zero damage.
	/// </summary>
	public float damage = 0;
	
	//判定フラグ
	public bool timerflag,hitflag,damageflag,gameoverflag,startflag,
	barrierflag,freezeflag,boostflag,venomflag,gravityflag,edgeflag,autoshotflag;
	
	//リザルト系
	public float timer = 120;
	public float hprestbonus,enemybonus,timebonus = 0;
	public int lastscore,skillbox,perfect,plusscore = 0;
	/// <summary>
	/// skilltime holds the running skill's frame counter; skilltimemax is the bar length before the
	/// skilltimeplus factor.
	/// </summary>
	private float skilltime,skilltimemax;
	
	//カウンタ
	public int hcount,dcount = 0;
	/// <summary>
	/// Per-frame counters for the ready, finish, result and skill phases; i is reused as the skill
	/// box loop index in OnGUI.
	/// </summary>
	private int scount,tcount,rcount,bcount,fcount,vcount,gcount,ecount,acount,i = 0;
	
	//GUI描画メソッド
	private void OnGUI()
	{
		//画面左上にスコア等の表示
		GUI.Label(new Rect(20,30,200,20),"GEM : "+score,Fontstyle);
		GUI.Label(new Rect(20,80,200,20),"DEFEAT : "+Enemybehavior.enemydefeat,Fontstyle);
		//キャラクターのGUI表示
		if(CharacterSelectGUI.charanum == 1){
			// Only charanum 1 to 8 draw a portrait; any other value draws none.
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character );
		}
		else if(CharacterSelectGUI.charanum == 2){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character2 );
		}	
		else if(CharacterSelectGUI.charanum == 3){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character3 );
		}
		else if(CharacterSelectGUI.charanum == 4){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character4 );
		}	
		else if(CharacterSelectGUI.charanum == 5){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character5 );
		}
		else if(CharacterSelectGUI.charanum == 6){
			GUI.DrawTexture( new Rect( -110, Screen.height - 200, 400,  400), Character6 );
		}	
		else if(CharacterSelectGUI.charanum == 7){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character7 );
		}
		else if(CharacterSelectGUI.charanum == 8){
			GUI.DrawTexture( new Rect( -100, Screen.height - 200, 400,  400), Character8 );
		}
		
		//画面下にHpバー,スキルバーの表示
		GUI.DrawTexture( new Rect( 180, Screen.height - 40,  Attack.charahp, 10 ), HealthBarEmpty );
		// The width reduces to charahp - damage pixels, e.g. 100 HP with 30 damage draws a 70-wide
		// bar over the 100-wide empty one.
		GUI.DrawTexture( new Rect( 180, Screen.height - 40,  Attack.charahp * ((Attack.charahp - damage)/Attack.charahp), 10 ), HealthBarFull );
		GUI.DrawTexture( new Rect( 180, Screen.height - 30,  skilltimemax*CharacterSelect.skilltimeplus, 10 ),  SkillBarEmpty );
		// The width reduces to max - skilltime. Start sets skilltime to the max, so this bar is
		// empty until a skill runs; with a max of 300, a skill counter at 100 draws 200 pixels.
		GUI.DrawTexture( new Rect( 180, Screen.height - 30,  (skilltimemax*CharacterSelect.skilltimeplus) * (((skilltimemax*CharacterSelect.skilltimeplus) - skilltime)/(skilltimemax*CharacterSelect.skilltimeplus)), 10), SkillBarFull );
		//Hpバーの文字
		GUI.Label(new Rect(180, Screen.height - 45,200,20),"HP    "+(int)(Attack.charahp - damage)+" / ",Hpstyle);
		GUI.Label(new Rect(290, Screen.height - 45,200,20), ""+ Attack.charahp ,Hpstyle);
		//スキルボックスの表示
		for(i=0; i < skillbox; i++)
		{
			// One 30-pixel box per stored skill, placed 40 pixels apart.
			GUI.DrawTexture(new Rect(180+(40*i), Screen.height - 80, 30, 30),SkillBox);
		}
		//画面右上に制限時間表示
		GUI.Label(new Rect(Screen.width-100, 10, 0,30), ""+(int)timer, Timerstyle);
		
		//倒したら気持ちよくなる系のやつ（GUIテキスト)
		if(hitflag == true)
		{
			GUI.Label(new Rect(Screen.width- 100, Screen.height/2 + 50, 100, 50),"HIT!",Hitstyle);
		}
		
		//ダメージ系
		if(damageflag == true  && barrierflag == false)
		{
			GUI.Label(new Rect(Screen.width- 200, Screen.height/2 + 100, 100, 50),"DAMAGE!",Damagestyle);
		}
		
		//ゲームオーバー画面の表示
		if(gameoverflag == true)
		{
			GUI.Label(new Rect(Screen.width/2 - 180,Screen.height/2,100,50), "GAME OVER", GameoverStyle);
			if(GUI.Button(new Rect(20, 230, 60,  20), "Title")){
				CharacterSelectGUI.index = 0;
				Application.LoadLevel("Start");
			}
			if(GUI.Button(new Rect(20, 180, 80,  20), "Retry")){
				// Attack values are static and survive LoadLevel, so a boosted round rescales them
				// by these factors before reloading.
				if(boostflag == true){
					Attack.charaatk = Attack.charaatk / 10;
					Attack.bulletspd = Attack.bulletspd /2 ;
					Attack.bulletlifetime = Attack.bulletlifetime/2;
					Attack.bulletinterval = Attack.bulletinterval*5;
				}
				Application.LoadLevel("Action");
			}
		}
	
		//スタート時のテキスト表示
		if(startflag == false){
			GUI.Label(new Rect(Screen.width/2-120,Screen.height/2,100,50), "Ready...", GameoverStyle);
		}
		
		//終了時のテキスト表示
		if(timerflag == true){
			GUI.Label(new Rect(Screen.width/2-110,Screen.height/2,100,50), "Finish!", GameoverStyle);
		}
		
		//リザルト画面
		if(rcount > 1)
		{
			// Result stages unlock as rcount grows: backdrop above 1, gems above 50, mode bonus
			// above 100, enemy bonus above 150, final score and buttons above 200.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Result);
			GUI.Label(new Rect(Screen.width/2- 30,80 * (Screen.height/1024.0f),100,50), "Result", Resultstyle);

		if(rcount > 50){
	        GUI.Label(new Rect(Screen.width/2 -180,Screen.height/2 - 180,100,50), "Get Gem", Resultstyle);
	        GUI.Label(new Rect(Screen.width/2 +120,Screen.height/2 - 180,100,50), "" + score, Resultstyle);
		}
		
		if(rcount > 100){
	        //ゲームモードによって表示が変わります
	        if(StartGUI.gamemode == 1){
				// Remaining HP as a fraction rounded to one decimal, e.g. 73 of 100 HP gives 0.7;
				// only a round without damage earns the extra Perfect point.
				hprestbonus = Mathf.Round((Attack.charahp - damage)/Attack.charahp*10)/10.0f;
				if(damage == 0){
					perfect = 1;
					GUI.Label(new Rect(Screen.width/2 +350,Screen.height/2 - 100,100,50), "Perfect!", Scorestyle);
				}
		        GUI.Label(new Rect(Screen.width/2 -180,Screen.height/2 - 100,100,50), "HP Rest", Resultstyle);
		        GUI.Label(new Rect(Screen.width/2 +120,Screen.height/2 - 100,100,50), "x"+(1+hprestbonus+perfect), Resultstyle);
	        }
	        else{
			    // Survival bonus from the seconds survived, e.g. 150 seconds gives floor(7.5)/10 =
			    // 0.7, shown as x1.7.
			    timebonus = Mathf.Floor(timer/200*10)/10.0f;
		        GUI.Label(new Rect(Screen.width/2 -180,Screen.height/2 - 100,100,50), "Survive Time", Resultstyle);
		        GUI.Label(new Rect(Screen.width/2 +120,Screen.height/2 - 100,100,50), "x"+(1+timebonus), Resultstyle);
	        }
		}		  
		if(rcount > 150){
	        // Tenth-step bonus per defeat, e.g. 250 defeats gives 2.5, shown as x3.5.
	        enemybonus = Mathf.Floor(Enemybehavior.enemydefeat/100f*10)/10.0f;
	        GUI.Label(new Rect(Screen.width/2 -180,Screen.height/2 - 20,100,50), "Enemy Defeat", Resultstyle);
	        GUI.Label(new Rect(Screen.width/2 +110,Screen.height/2 - 20,100,50), "x" + (1+enemybonus), Resultstyle);
		}
		if(rcount > 200){       
	        if(StartGUI.gamemode == 1){
	        	// E.g. 1000 gems, HP bonus 0.7, no Perfect and enemy bonus 0.5 give 1000 * 1.7 *
	        	// 1.5 = 2550, truncated to int.
	        	lastscore = (int)((score*(1+hprestbonus+perfect)) * (1+enemybonus));
	        }
	        else{
	        	lastscore = (int)((score*(1+timebonus)) * (1+enemybonus));
	        }

	        GUI.Label(new Rect(Screen.width/2- 180, Screen.height/2+ 140, 100, 50), "Score", Scorestyle);
	        GUI.Label(new Rect(Screen.width/2 +120, Screen.height/2 + 140, 100, 50), ""+lastscore, Scorestyle);

				if(StartGUI.gamemode == 1){
					// The <= test also accepts a tie, and once the high score is stored it keeps
					// passing, so the label stays on every frame.
					if(StartGUI.highscorea <= lastscore){
						GUI.Label(new Rect(Screen.width/2 +300, Screen.height/2 + 220, 100, 50), "HighScore!", Scorestyle);
						StartGUI.highscorea = lastscore;
					}
				}
				else{
					if(StartGUI.highscores <= lastscore){
						GUI.Label(new Rect(Screen.width/2 +300, Screen.height/2 + 220, 100, 50), "HighScore!", Scorestyle);
						StartGUI.highscores = lastscore;
					}
				}
		
		    if(GUI.Button(new Rect(100-60, 230, 60,  20), "Title")){
				CharacterSelectGUI.index = 0;
			    Application.LoadLevel("Start");
		    }
		    if(GUI.Button(new Rect(100-60, 180, 80,  20), "Retry")){
					if(boostflag == true){
						Attack.charaatk = Attack.charaatk / 10;
						Attack.bulletspd = Attack.bulletspd /2 ;
						Attack.bulletlifetime = Attack.bulletlifetime/2;
						Attack.bulletinterval = Attack.bulletinterval*5;
					}
				    Application.LoadLevel("Action");
		    }
		}  
	  }
	  // The Title button is shown only while play is still running.
	  if(gameoverflag == false && timerflag == false){
	    if(GUI.Button(new Rect(0, 0, 80,  20), "Title")){
			CharacterSelectGUI.index = 0;
			Application.LoadLevel("Start");
	    }  
	 }    
  }
	//付加のためのスキルを初期化するスクリプト
	private void Start()
	{
		// These statics persist across scene loads, so each round clears them first.
		Enemy.enemynum = 0;
		score = 0;
		Enemybehavior.enemydefeat = 0;
		if(CharacterSelectGUI.charanum == 3)
		{
			skilltimemax = 700.0f;
		}
		else if(CharacterSelectGUI.charanum == 4)
		{
			skilltimemax = 300.0f;
		}
		else if(CharacterSelectGUI.charanum == 5)
		{
			// Character 5's bar length depends on the chosen weapon.
			if(WeaponSelectGUI.weaponnum == 1){
				skilltimemax = 200.0f;
			}else{
				skilltimemax = 1.0f;
			}
		}
		else if(CharacterSelectGUI.charanum == 6)
		{
			skilltimemax = 500.0f;
		}
		else if(CharacterSelectGUI.charanum == 7)
		{
			skilltimemax = 500.0f;
		}
		else if(CharacterSelectGUI.charanum == 8)
		{
			skilltimemax = 500.0f;
		}
		else{
			skilltimemax = 1.0f;
		}
		// Starts full, so the skill bar's filled part is empty at round start.
		skilltime = skilltimemax*CharacterSelect.skilltimeplus;
		if(StartGUI.gamemode == 2){
			// Survival counts up from zero instead of down from 120.
			timer = 0;
		}
	}
	
	private void Update()
	{
		//スタート時に動く
		if(startflag == false)
		{	
			// The Ready text stays for 150 frames before the timer starts.
			scount++;
			if(scount > 150)
			{
				startflag = true;
			}
		}
		
		//ゲームオーバー判定
		if(Attack.charahp - damage <= 0)
		{
			// Clamps damage so the HP bar and text never go below zero, then stops shooting and
			// looking.
			damage = Attack.charahp;
			
			Camera.main.GetComponent<Attack>().enabled = false;
			Camera.main.GetComponent<MouseLook>().enabled = false;
			// Death ends arcade in game over but sends survival straight to the result screen.
			if(StartGUI.gamemode == 1){
				gameoverflag = true;
			}else{
				timerflag = true;
			}
		}
		
		//時間が過ぎたら処理を終わるようにする
		if(startflag == true)
		{
			if(StartGUI.gamemode == 1){
				if(timerflag == false && gameoverflag == false)
				{
					timer = timer - Time.deltaTime;
				}
			}else{
				if(timerflag == false)
				{
					timer = timer + Time.deltaTime;
				}
			}
			
			// Timer counts up in survival after start, so in practice only the arcade countdown
			// ends here.
			if(timer <= 0.0f)
			{
				timer = 0;
				timerflag = true;
			
				Camera.main.GetComponent<Attack>().enabled = false;
				Camera.main.GetComponent<MouseLook>().enabled = false;
			}
		}

		//リザルト画面に遷移するやつ
		if(timerflag == true)
		{
			tcount++;
			// Finish shows alone for 150 frames before the result stages begin.
			if(tcount > 150)
			{
				rcount++;
				// Every 10 frames the score text gets a random color.
				if(rcount % 10 == 0){
					Scorestyle.normal.textColor = new Color(Random.value,Random.value,Random.value);
				}
			}
			if(rcount > 500)
			{
				// Wrapping back to 200 keeps the final stage visible while the color flashing goes
				// on.
				rcount = 200;
			}
		}
		//ダメージ・ヒット表示の時間管理
		if(damageflag == true)
		{
			dcount++;
			// Hit and damage texts each last 50 frames.
			if(dcount > 50)
			{
				damageflag = false;
				dcount = 0;
			}
		}
			
		if(hitflag == true)
		{
			hcount++;
			if(hcount > 50)
			{
				hitflag = false;
				hcount = 0;
			}
		}
		
		//ブーストしたらライフ減る
		if(boostflag == true){
			// Boost drains 0.02 HP per frame but stops above 1.8 remaining HP, so it cannot cause
			// death on its own.
			if(Attack.charahp - damage > 1.8f){
			damage = damage + 0.02f;
			}
		}
		
		// Each active skill counts frames, mirrors its count into skilltime for the bar and ends
		// after its base length times skilltimeplus; with several active, the last block here sets
		// skilltime.
		if(barrierflag == true)
		{
			bcount++;
			skilltime = bcount;
			if(bcount > 300*CharacterSelect.skilltimeplus)
			{
				barrierflag = false;
				// Effect objects are found by name each time a skill ends.
				GameObject.Find("BarrierEffect").GetComponent<MeshRenderer>().enabled = false;
				bcount = 0;
			}
		}
		
		if(edgeflag == true)
		{
			ecount++;
			skilltime = ecount;
			if(ecount > 700*CharacterSelect.skilltimeplus){
				edgeflag = false;
				ecount = 0;
			}
		}
		
		if(autoshotflag == true)
		{
			acount++;
			skilltime = acount;
			if(acount > 200*CharacterSelect.skilltimeplus){
				autoshotflag = false;
				acount=0;
			}
		}
		
		if(gravityflag == true)
		{
			gcount++;
			skilltime = gcount;
			if(gcount > 500*CharacterSelect.skilltimeplus)
			{
				gravityflag = false;
				GameObject.Find("GravityEffect").GetComponent<MeshRenderer>().enabled = false;
				gcount = 0;
			}
		}
		if(venomflag == true)
		{
			vcount++;
			skilltime = vcount;
			if(vcount > 500*CharacterSelect.skilltimeplus)
			{
				venomflag = false;
				GameObject.Find("VenomEffect").GetComponent<MeshRenderer>().enabled = false;
				vcount = 0;	
			}
		}
		
		if(freezeflag == true)
		{
			fcount++;
			skilltime = fcount;
			if(fcount > 500*CharacterSelect.skilltimeplus)
			{
				freezeflag = false;
				GameObject.Find("FreezeEffect").GetComponent<MeshRenderer>().enabled = false;
				// Ending freeze also restores the audio pitch.
				GetComponent<AudioSource>().pitch = 1.0f;
				fcount = 0;
			}
		}
	}
}
