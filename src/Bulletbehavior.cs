/*
 * Moves a fired projectile and applies its hits. Start copies Attack.direction scaled by
 * Attack.bulletspd into the velocity. Update counts frames against Attack.bulletlifetime: weapon 6
 * projectiles stop and linger up to 15 seconds, and all others are removed on timeout or beyond z
 * 60.
 */
using UnityEngine;

public class Bulletbehavior : MonoBehaviour {

	public GameObject Bomb;
	private GUIRender guirender;
	private Attack attack;
	private int count;

	// Use this for initialization
	void Start () {
		guirender = GameObject.Find("MainCamera").GetComponent<GUIRender>();
		attack = GameObject.Find("MainCamera").GetComponent<Attack>();
		// The heading is read once, so a projectile keeps flying the way the cursor pointed when
		// it spawned.
		rigidbody.velocity = attack.direction * Attack.bulletspd;
	}
	
	// Update is called once per frame
	void Update () {
		count++;
		if(WeaponSelectGUI.weaponnum == 6){
			if(count > Attack.bulletlifetime){
				rigidbody.velocity = Vector3.zero;
				Destroy(gameObject, 15f);
			}
		}
		else if(count > Attack.bulletlifetime || transform.position.z > 60f){
			Destroy(gameObject);
			count = 0;
		}
	}

	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.tag == "Enemy"){
			// A BombHead deals no damage itself: on touching an enemy it is replaced by a Bomb
			// object that lasts 0.5 seconds.
			if(gameObject.tag != "BombHead"){
				guirender.hcount = 0;
				guirender.hitflag = true;
				collider.GetComponent<Enemybehavior>().enemyhp = collider.GetComponent<Enemybehavior>().enemyhp - Attack.charaatk;
				if(collider.GetComponent<Enemybehavior>().enemyhp <= 0){
					collider.gameObject.GetComponent<Enemybehavior>().enemydestroy();
				}
			}
			else{
				Destroy(gameObject);
				GameObject explosion = (GameObject)Instantiate(Bomb, transform.position, transform.rotation);
				Destroy(explosion, 0.5f);
			}
		}
		else if(collider.gameObject.tag == "Blue" || collider.gameObject.tag == "Red" || collider.gameObject.tag == "Yellow"){
			// Touching a Blue, Red or Yellow object collects it, unless this object is tagged
			// Bomb.
			if(gameObject.tag != "Bomb"){
				collider.gameObject.GetComponent<Itembehavior>().ItemGet();
			}
		}
	}
}
