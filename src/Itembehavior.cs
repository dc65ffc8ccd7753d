/*
 * Spinning pickup that expires after 2000 frames; on contact it applies its tag's effect to the
 * GUIRender on the MainCamera object and destroys itself.
 */
using UnityEngine;

public class Itembehavior : MonoBehaviour 
{
	GUIRender guirender;
	private float rotatespd = -78.03375f;
	public int itemlife = 0;

	private void Start()
	{
		guirender = GameObject.Find("MainCamera").GetComponent<GUIRender>();
	}
	
	private void Update()
	{
		transform.rotation = Quaternion.Euler(86.17072f, rotatespd, -78.00772f);
		if(guirender.timerflag == false && guirender.gameoverflag == false){
			// Spin stops once the round has ended.
			rotatespd  = rotatespd + 2;
		}
	
		
		itemlife++;
		
		if(itemlife > 2000)
		{
			Destroy(gameObject);
		}
	}
	
	private void OnCollisionEnter(Collision collison)
	{
		if(WeaponSelectGUI.weaponnum != 2 && WeaponSelectGUI.weaponnum != 3)
		{
			// Weapons 2 and 3 leave the colliding object alive.
			Destroy(collison.gameObject);
		}
		ItemGet();
	}
	
	public void ItemGet()
	{
		if(gameObject.tag == "Red")
		{
			// Red heals 20 to 29 HP, since the int Random.Range excludes its upper bound.
			guirender.damage = guirender.damage - Random.Range(20,30);
			if(guirender.damage < 0)
			{
				guirender.damage = 0;
			}
		}
		
		else if(gameObject.tag == "Yellow")
		{
			if(guirender.freezeflag == true)
			{
				// Yellow gives 100 to 999 gems, tripled while freeze is active.
				GUIRender.score = GUIRender.score + Random.Range(100,1000)*3;
			}
			else{
				GUIRender.score = GUIRender.score + Random.Range(100,1000);
			}
		}
		
		else if(gameObject.tag == "Blue")
		{
			// Blue adds a skill box up to 3 plus the skillplus bonus.
			if(guirender.skillbox < 3 + CharacterSelect.skillplus){
				guirender.skillbox++;
			}
		}
		
		Destroy(gameObject);
	}
}
