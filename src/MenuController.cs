using UnityEngine;

public class MenuController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Loads the scene named Chateau on the first frame Fire1 is held.
		if(Input.GetButton("Fire1"))
			Application.LoadLevel("Chateau");
		
	}
}
