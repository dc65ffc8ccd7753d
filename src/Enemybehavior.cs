/*
 * Runs one enemy's movement, damage and defeat. Each frame it homes on a point just behind the
 * main camera unless GUIRender's timer or game-over flag is set. GUIRender's gravity, venom and
 * freeze flags change its path, hit points and speed. An enemy that passes the camera undefeated
 * is removed and may hurt the player. A collision from a projectile deals Attack.charaatk, and
 * enemydestroy handles item drops, score and counters.
 */
using UnityEngine;

public class Enemybehavior : MonoBehaviour {

	public GameObject Effect;
	public GameObject ItemLife;
	public GameObject ItemSkill;
	public GameObject ItemGem;
	private GUIRender guirender;
	private Vector3 EnemyTarget;
	private float targetOffsetxy;
	private float targetOffsetz;
	private float enemyspd;
	private float enemyspdtemp;
	private int prob;
	private bool defeated;
	public  static int enemydefeat;
	public float enemyhp;
	public float enemyatk;
	public int enemyscore;
	public float spdmin;
	public float spdmax;
	public static int freezespd;
	
	// Use this for initialization
	void Start () {
		guirender = GameObject.Find("MainCamera").GetComponent<GUIRender>();
		// The same offset is added to x and y, so targets lie on a diagonal near the camera. The z
		// offset of 1 to 1.5 puts the target behind the camera, so every approach crosses the
		// camera plane.
		targetOffsetxy = Random.Range(-1f,1f);
		targetOffsetz = Random.Range(1f,1.5f);
		enemyspd = Random.Range(spdmin, spdmax);
		enemyspdtemp = enemyspd;
	}
	
	// Update is called once per frame
	void Update () {
		EnemyTarget = new Vector3(Camera.main.transform.position.x + targetOffsetxy, Camera.main.transform.position.y + targetOffsetxy, Camera.main.transform.position.z - targetOffsetz);
		if(guirender.timerflag == false && guirender.gameoverflag == false){
			transform.LookAt(EnemyTarget);
			transform.position += transform.forward * enemyspd * Time.deltaTime;
			// Gravity shifts the enemy 0.1 units per frame along its own local x and y, with signs
			// chosen by the world quadrant it is in.
			if(guirender.gravityflag){
				if(transform.position.x > 0){
					if(transform.position.y < 0){
						transform.Translate(0.1f, 0.1f, 0);
					}
					else{
						transform.Translate(0.1f, -0.1f, 0);
					}
				}
				else{
					if(transform.position.y < 0){
						transform.Translate(-0.1f, 0.1f, 0);
					}
					else{
						transform.Translate(-0.1f, -0.1f, 0);
					}
				}
			}
		}

		if(guirender.venomflag){
			// Venom drains one hit point per frame regardless of pause, so a 50 hp enemy falls
			// after 50 frames.
			enemyhp--;
			if(enemyhp <= 0){
				enemydestroy();
			}
		}
		if(guirender.freezeflag){
			// enemyspdtemp keeps the rolled speed, so clearing freezeflag restores it on the next
			// frame.
			enemyspd = freezespd;
		}
		else{
			enemyspd = enemyspdtemp;
		}

		if(!defeated && transform.position.z < Camera.main.transform.position.z){
			Destroy(gameObject);
			Enemy.enemynum--;
			// Only enemies crossing within x ±2 and y ±5 count as hits. Damage is enemyatk times
			// 0.8 to 1.2, and the hit flag is set even when the barrier blocks the damage.
			if(transform.position.x > -2 && transform.position.x < 2 && transform.position.y > -5 && transform.position.y < 5){
				if(!guirender.barrierflag){
					guirender.damage = guirender.damage + enemyatk * Random.Range(0.8f, 1.2f);
				}
				guirender.damageflag = true;
				guirender.dcount = 0;
			}
		}
	}

	void OnCollisionEnter(Collision collison){
		// The check reads the currently selected weapon, not the projectile's type; with weapon 2
		// the projectile is left in place.
		if(WeaponSelectGUI.weaponnum != 2){
			Destroy(collison.gameObject);
		}
		guirender.hcount = 0;
		guirender.hitflag = true;
		enemyhp = enemyhp - Attack.charaatk;
		if(enemyhp <= 0){
			enemydestroy();
		}
	}

	public void enemydestroy(){
		// Several hits in one step, or venom after a killing hit, reach here again before the
		// deferred Destroy: the enemy is defeated once.
		if(defeated){
			return;
		}
		defeated = true;
		// Random.value is in 0..1 inclusive, so prob is 0 to 100, and higher rolls give rarer
		// items. With itemprobplus 0, a roll above 95 drops life, 91 to 95 a skill item, 71 to 90
		// a gem, and lower nothing.
		prob = (int)(Random.value * 100);
		if(prob > 95 - CharacterSelect.itemprobplus){
			Instantiate(ItemLife, transform.position, Quaternion.Euler(84.56952f, 93.13263f, -86.31656f));
		}
		else if(prob >90 - CharacterSelect.itemprobplus * 2){
			Instantiate(ItemSkill, transform.position, Quaternion.Euler(84.56952f, 93.13263f, -86.31656f));
		}
		else if(prob > 70 - CharacterSelect.itemprobplus * 4){
			Instantiate(ItemGem, transform.position, Quaternion.Euler(84.56952f, 93.13263f, -86.31656f));
		}
		if(guirender.freezeflag){
			// Freeze triples the score: enemyscore 100 yields 240 to 360 instead of 80 to 120,
			// truncated by the int cast.
			GUIRender.score += (int)(enemyscore * Random.Range(0.8f, 1.2f) * 3);
		}
		else{
			GUIRender.score += (int)(enemyscore * Random.Range(0.8f, 1.2f));
		}
		Instantiate(Effect, transform.position, transform.rotation);
		Destroy(gameObject);
		// This path and the pass-the-camera path each decrement enemynum, for a defeated enemy only this one.
		Enemy.enemynum--;
		// enemydefeat drives the mode 2 difficulty tiers in Enemy.Update.
		enemydefeat++;
	}
}
