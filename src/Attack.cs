/*
 * Turns mouse input on the camera into player attacks. Each frame, the left button fires
 * projectiles for the selected weapon and the right button fires the selected character's skill,
 * which spends charges from GUIRender.skillbox and sets GUIRender flags. mousepos must run before
 * projectiles are spawned, because each projectile takes its heading from direction in its own
 * Start. Two frame counters at the end of Update limit how often these can fire: one for shots,
 * paced by bulletinterval, and one fixed at 100 frames for skills. The static stats are shared
 * with the selection scenes and with Bulletbehavior.
 */
using UnityEngine;

public class Attack : MonoBehaviour {

	public GameObject Bullet;
	public GameObject Bullet2;
	public GameObject Bullet3;
	public GameObject Bullet5;
	public GameObject Bullet6;
	public GameObject Skill;
	public AudioClip Audiodata;
	public AudioClip Audiodata2;
	public AudioClip Audiodata3;
	public AudioClip AudiodataSkill;
	private GUIRender guirender;
	private Vector3 Screenpoint;
	private Vector3 Worldpoint;
	/// <summary>
	/// Unit vector from the camera toward the cursor on the near clip plane, rewritten by mousepos
	/// and read by Bulletbehavior.Start to set each projectile's velocity.
	/// </summary>
	public  Vector3 direction;
	private Vector3 Shotpos;
	private Vector3 Skillpos;
	private Quaternion BladeRot;
	private Quaternion SkillRot;
	/// <summary>
	/// True means ready; each is cleared on use and restored by its counter at the end of Update.
	/// </summary>
	private bool bulletflag = true;
	private bool skillflag = true;
	/// <summary>
	/// Bullet lifetime and interval are counted in frames, since Bulletbehavior and the cooldown
	/// below compare them against per-Update counters.
	/// </summary>
	public static float bulletlifetime;
	public static float bulletinterval;
	public static float bulletspd;
	public static float charahp;
	public static float charaatk;
	private int bcount;
	private int scount;
	/// <summary>
	/// Shared loop indices; nested loops use one of each so they do not clobber each other.
	/// </summary>
	private int i;
	private int j;

	// Use this for initialization
	void Start () {
		guirender = gameObject.GetComponent<GUIRender>();
	}
	
	// Update is called once per frame
	void Update () {
		// Manual fire is blocked while autoshot runs, and holding the button fires again as soon
		// as the cooldown clears.
		if(!guirender.autoshotflag && Input.GetMouseButton(0) && bulletflag == true){
			mousepos();
			if(WeaponSelectGUI.weaponnum == 1 || WeaponSelectGUI.weaponnum == 4){
				audio.PlayOneShot(Audiodata);
				audio.volume = 0.2f;
				Instantiate(Bullet, transform.position, transform.rotation);
			}
			else if(WeaponSelectGUI.weaponnum == 2){
				// Ten pellets per shot, scattered ±1.5 in x and y and from 5 behind to 1 ahead in
				// z, with the sound replayed for each pellet at low volume.
				for(i = 0; i < 10; i++){
					audio.PlayOneShot(Audiodata);
					audio.volume = 0.05f;
					Shotpos = new Vector3(transform.position.x + Random.Range(-1.5f, 1.5f), transform.position.y + Random.Range(-1.5f, 1.5f), transform.position.z + Random.Range(-5f, 1f));
					Instantiate(Bullet2, Shotpos, transform.rotation);
				}
			}
			else if(WeaponSelectGUI.weaponnum == 3){
				audio.PlayOneShot(Audiodata2);
				audio.volume = 0.5f;
				BladeRot.x = Random.value;
				BladeRot.y = Random.value;
				BladeRot.z = Random.value;
				Instantiate(Bullet3, transform.position, BladeRot);
			}
			else if(WeaponSelectGUI.weaponnum == 5){
				audio.PlayOneShot(Audiodata3);
				audio.volume = 0.2f;
				Instantiate(Bullet5, transform.position, transform.rotation);
			}
			else if(WeaponSelectGUI.weaponnum == 6){
				audio.PlayOneShot(Audiodata3);
				audio.volume = 0.2f;
				Instantiate(Bullet6, transform.position, transform.rotation);
			}
			bulletflag = false;
		}
		
		if(Input.GetMouseButton(1) && skillflag == true){
			if(CharacterSelectGUI.charanum == 1){
				// Character 1 toggles a boost. Switching it on spends one charge and scales the
				// stats, so charaatk 10 becomes 100 and bulletinterval 20 becomes 4. The next
				// press after the skill cooldown applies the inverse factors and costs nothing.
				if(!guirender.boostflag){
					if(guirender.skillbox > 0){
						audio.PlayOneShot(AudiodataSkill);
						guirender.skillbox--;
						Attack.charaatk = Attack.charaatk * 10f;
						Attack.bulletspd = Attack.bulletspd * 2f;
						Attack.bulletlifetime = Attack.bulletlifetime * 2f;
						Attack.bulletinterval = Attack.bulletinterval / 5f;
						GameObject.Find("BoostEffect").GetComponent<MeshRenderer>().enabled = true;
						guirender.boostflag = true;
					}
				}
				else{
					Attack.charaatk = Attack.charaatk / 10f;
					Attack.bulletspd = Attack.bulletspd / 2f;
					Attack.bulletlifetime = Attack.bulletlifetime / 2f;
					Attack.bulletinterval = Attack.bulletinterval * 5f;
					GameObject.Find("BoostEffect").GetComponent<MeshRenderer>().enabled = false;
					guirender.boostflag = false;
				}
			}
			// The skillbox > 1 test means this needs at least two charges, and it spends both.
			if(CharacterSelectGUI.charanum == 2 && guirender.skillbox > 1){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox = guirender.skillbox - 2;
				guirender.damage = 0f;
			}
			// Spawns 30 Skill objects at world coordinates, not relative to the camera. The int
			// overload of Random.Range excludes its maximum, so x and y fall in -25..24 and z in
			// 20..39. Edge objects destroy themselves once edgeflag is cleared.
			if(CharacterSelectGUI.charanum == 3 && !guirender.edgeflag && guirender.skillbox > 1){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox = guirender.skillbox - 2;
				guirender.edgeflag = true;
				for(i = 0; i < 30; i++){
					Skillpos = new Vector3(Random.Range(-25,25), Random.Range(-25,25), Random.Range(20,40));
					SkillRot.x = Random.Range(0f,1f);
					SkillRot.y = Random.Range(0f,1f);
					SkillRot.z = Random.Range(0f,1f);
					Instantiate(Skill, Skillpos, SkillRot);
				}
			}
			// While barrierflag is set, Enemybehavior still flags a hit when an enemy passes the
			// camera but adds no damage.
			if(CharacterSelectGUI.charanum == 4 && !guirender.barrierflag && guirender.skillbox > 0){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox--;
				GameObject.Find("BarrierEffect").GetComponent<MeshRenderer>().enabled = true;
				guirender.barrierflag = true;
			}
			if(CharacterSelectGUI.charanum == 5 && guirender.skillbox > 0){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox--;
				mousepos();
				// With weapon 1, this skill turns on autoshot, which GUIRender ends after 200 *
				// skilltimeplus frames, instead of spawning a burst.
				if(WeaponSelectGUI.weaponnum == 1){
					guirender.autoshotflag = true;
				}
				else{
					// Ten burst points, ±3 in x and y and 5 ahead of the camera. Weapon 2 gives
					// 100 pellets at double scale, weapon 3 gives 10 blades stretched 8 times in
					// y, and weapon 4 gives 30 bullets at 10 times scale. Weapon 5 re-rolls each
					// point to ±6 for 10 missiles, and any other weapon gives 50 bombs at triple
					// scale.
					for(j = 0; j < 10; j++){
						Skillpos = new Vector3(transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-3f, 3f), transform.position.z + 5f);
						SkillRot.x = Random.Range(0f,1f);
						SkillRot.y = Random.Range(0f,1f);
						SkillRot.z = Random.Range(0f,1f);
						if(WeaponSelectGUI.weaponnum == 2){
							for(i = 0; i < 10; i++){
								GameObject bullet = (GameObject)Instantiate(Bullet2, Skillpos, SkillRot);
								bullet.transform.localScale = bullet.transform.localScale * 2;
							}
						}
						else if(WeaponSelectGUI.weaponnum == 3){
							GameObject blade = (GameObject)Instantiate(Bullet3, Skillpos, SkillRot);
							blade.transform.localScale = new Vector3(blade.transform.localScale.x, blade.transform.localScale.y * 8, blade.transform.localScale.z);
						}
						else if(WeaponSelectGUI.weaponnum == 4){
							for(i = 0; i < 3; i++){
								GameObject bullet = (GameObject)Instantiate(Bullet, Skillpos, SkillRot);
								bullet.transform.localScale = bullet.transform.localScale * 10;
							}
						}
						else if(WeaponSelectGUI.weaponnum == 5){
							Skillpos = new Vector3(transform.position.x + Random.Range(-6f, 6f), transform.position.y + Random.Range(-6f, 6f), transform.position.z + 5f);
							GameObject missile = (GameObject)Instantiate(Bullet5, Skillpos, SkillRot);
							missile.transform.localScale = missile.transform.localScale * 5;
						}
						else{
							for(i = 0; i < 5; i++){
								GameObject bomb = (GameObject)Instantiate(Bullet6, Skillpos, SkillRot);
								bomb.transform.localScale = bomb.transform.localScale * 3;
							}
						}
					}
				}
			}
			if(CharacterSelectGUI.charanum == 6 && !guirender.gravityflag && guirender.skillbox > 1){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox = guirender.skillbox - 2;
				GameObject.Find("GravityEffect").GetComponent<MeshRenderer>().enabled = true;
				guirender.gravityflag = true;
			}
			if(CharacterSelectGUI.charanum == 7 && !guirender.venomflag && guirender.skillbox > 2){
				audio.PlayOneShot(AudiodataSkill);
				guirender.skillbox = guirender.skillbox - 3;
				GameObject.Find("VenomEffect").GetComponent<MeshRenderer>().enabled = true;
				guirender.venomflag = true;
			}
			// Freeze needs three charges and also drops this object's audio pitch to 0.3.
			if(CharacterSelectGUI.charanum == 8 && !guirender.freezeflag && guirender.skillbox > 2){
				audio.PlayOneShot(AudiodataSkill);
				gameObject.GetComponent<AudioSource>().pitch = 0.3f;
				guirender.skillbox = guirender.skillbox - 3;
				GameObject.Find("FreezeEffect").GetComponent<MeshRenderer>().enabled = true;
				guirender.freezeflag = true;
			}
			// The cooldown starts whenever the button is held while ready, even if no skill fired
			// for lack of charges.
			skillflag = false;
		}

		// Autoshot fires a 3×3 grid at 1-unit spacing around the camera each cooldown.
		if(guirender.autoshotflag == true && bulletflag == true){
			mousepos();
			for(i = 0; i < 3; i++){
				audio.PlayOneShot(Audiodata);
				audio.volume = 0.2f;
				for(j = 0; j < 3; j++){
					// i - 1 and j - 1 range over -1, 0 and 1, giving the nine grid offsets.
					Skillpos = new Vector3(transform.position.x + (i - 1), transform.position.y + (j - 1), transform.position.z);
					Instantiate(Bullet, Skillpos, transform.rotation);
				}
			}
			bulletflag = false;
		}

		// With bulletinterval 20, a shot on frame 0 leaves bcount at 1. It reaches 21 on frame 20,
		// so the next shot comes on frame 21. The skill counter works the same way, for 101
		// frames.
		if(bulletflag == false){
			bcount++;
			if(bcount > bulletinterval){
				bulletflag = true;
				bcount = 0;
			}
		}
		if(skillflag == false){
			scount++;
			if(scount > 100){
				skillflag = true;
				scount = 0;
			}
		}
	}

	void mousepos()
	{
		Screenpoint = Input.mousePosition;
		// Setting z to the near clip distance makes ScreenToWorldPoint return the cursor's point
		// on the near plane.
		Screenpoint.z = camera.nearClipPlane;
		Worldpoint = camera.ScreenToWorldPoint(Screenpoint);
		direction = (Worldpoint - transform.position).normalized;
	}
}
