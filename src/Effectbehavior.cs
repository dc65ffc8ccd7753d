using UnityEngine;

public class Effectbehavior : MonoBehaviour {

	public int effect_lifetime = 30;
	private int count;
	
	// Update is called once per frame
	void Update () {
		count++;
		// The count is in frames, so the default of 30 lasts 31 frames.
		if(count > effect_lifetime){
			Destroy(gameObject);
			count = 0;
		}
	}
}
