/*
 * Spawns enemies ahead of the main camera while GUIRender says play has started and is neither
 * paused by its timer nor over. A spawn needs the frame cooldown to be done and the live count
 * enemynum to be below enemynummax. enemynum is shared with Enemybehavior, which decrements it. In
 * game mode 2, Start overrides the inspector limits and spawning escalates with
 * Enemybehavior.enemydefeat.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public GameObject EnemyKind;
	private GUIRender guirender;
	private Vector3 Enemyposition;
	private float enemyx;
	private float enemyy;
	private float enemyz;
	private int enemy_interval;
	private int count;
	private bool enemyflag = true;
	public static int enemynum;
	public int enemynummax;
	public int intervalmin;
	public int intervalmax;
	public int enemyhplevel;

	// Use this for initialization
	void Start () {
		guirender = GameObject.Find("MainCamera").GetComponent<GUIRender>();
		if(StartGUI.gamemode == 2){
			enemynummax = 50;
			intervalmin = 100;
			intervalmax = 200;
			enemyhplevel = 10;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(guirender.startflag == true && guirender.timerflag == false && guirender.gameoverflag == false){
			if(enemyflag == true && enemynum < enemynummax){
				enemyx = Random.Range(-30f, 30f);
				enemyy = Random.Range(-30f, 30f);
				// Spawns fall 30 to 50 units ahead of the camera in z, within ±30 of the world
				// origin in x and y.
				enemyz = Random.Range(Camera.main.transform.position.z + 30, Camera.main.transform.position.z + 50);
				Enemyposition = new Vector3(enemyx, enemyy, enemyz);
				GameObject enemy = (GameObject)Instantiate(EnemyKind,Enemyposition,transform.rotation);
				enemynum++;
				if(StartGUI.gamemode == 2){
					// The current level goes on the enemy just spawned, and the thresholds below
					// change it only for later spawns. At 600 defeats, for example, the next enemy
					// gets 50 hp, with the cap at 75 and the interval at 75..149.
					enemy.GetComponent<Enemybehavior>().enemyhp = enemyhplevel;
					if(Enemybehavior.enemydefeat > 5000){
						enemyhplevel = 1000;
						enemynummax = 150;
						intervalmin = 25;
						intervalmax = 50;
					}
					else if(Enemybehavior.enemydefeat > 2000){
						enemyhplevel = 500;
					}
					else if(Enemybehavior.enemydefeat > 1500){
						enemyhplevel = 200;
						enemynummax = 100;
						intervalmin = 50;
						intervalmax = 100;
					}
					else if(Enemybehavior.enemydefeat > 1000){
						enemyhplevel = 100;
					}
					else if(Enemybehavior.enemydefeat > 500){
						enemyhplevel = 50;
						enemynummax = 75;
						intervalmin = 75;
						intervalmax = 150;
					}
					else if(Enemybehavior.enemydefeat > 100){
						enemyhplevel = 20;
					}
				}
				// The int Random.Range excludes intervalmax, and the count > test adds one frame,
				// so the wait is intervalmin + 1 to intervalmax frames.
				enemy_interval = Random.Range(intervalmin, intervalmax);
				enemyflag = false;
			}
			if(enemyflag == false){
				count++;
				if(count > enemy_interval){
					enemyflag = true;
					count = 0;
				}
			}
		}
	}
}
