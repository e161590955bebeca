using UnityEngine;
using System.Collections;

/*
 * Game controller,           tu plais peut-être pas au niveau de la conception statisqu'on est pognés avec le
 * controlleur de physix mais je selon moi dans la mesure du possible un GameController est la meilleure chose possible pour commander qui
 * est en cours d'exécution.
 * Only one instance of this to exist.
 *
 */
public class GameController : MonoBehaviour {
	/// <summary>
	/// Declared but never assigned or read here.
	/// </summary>
	private ArrayList nonMovableObjects;
	public float heavyThing;

	// Use this for initialization
	void Start () {
		GameObject[] gos = GameObject.FindObjectsOfType<GameObject>();
		
		foreach (GameObject go in gos) {
			// A nonMovable object with no parent throws here; the parent's body becomes heavy,
			// gravity free and gets rotateScene so the player can grab it to turn the level.
			if(go.tag == tags.nonMovable && go.transform.parent.rigidbody != null) {
				go.transform.parent.rigidbody.mass = heavyThing;
				go.transform.parent.transform.rigidbody.useGravity = false;
				go.transform.parent.rigidbody.velocity = Vector3.zero;
				
				go.transform.parent.gameObject.AddComponent("rotateScene");
			}
		}
	}
	
	// verifie que le moi tag est le parent de un child contenant la tag
	// ex: pour vérifier que le boundary est bien un boundary.
	public static bool CheckObjectTag(GameObject obj, string tag) {
		// Includes obj itself, whose parent is not obj, so only direct children are matched.
		Transform[] trans = obj.GetComponentsInChildren<Transform>();
		
		foreach (Transform obj2 in trans) {
			Transform parent = obj2.transform.parent;
			if(parent != null && parent.gameObject == obj && obj2.gameObject.tag == tag)
				return true;
		}
		// Nested grandchildren with the tag do not count.
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire2")) { // Bouton F// emergency restart
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
