using UnityEngine;

public class Edge : MonoBehaviour {

	private GUIRender guirender;

	// Use this for initialization
	void Start () {
		guirender = GameObject.Find("MainCamera").GetComponent<GUIRender>();
	}
	
	// Update is called once per frame
	void Update () {
		// Edge objects last only while edgeflag is set and remove themselves once it is cleared.
		if(guirender.edgeflag == false){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.tag == "Enemy"){
			// Edges destroy any enemy on contact, regardless of its HP.
			collider.gameObject.GetComponent<Enemybehavior>().enemydestroy();
		}
	}
}
