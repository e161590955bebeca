using UnityEngine;

/*
 * la scene et les contour du plateaux vite evec un trick spécial des parent + Quarternion.RotateAround() avec l'orientation d'un arc normal
 * complique pour Unity de ne pas faire in game t pareur tout le monde.
 * Décès du poulet, bien qu'il soit mieux de donner le contrôle au joueur, problème de game design, de la public debt..
 */
public class rotateScene : MonoBehaviour {
	public float timerRotationDelay;
	private float startTimeRotation;
	private float rotationDirection;
	/// <summary>
	/// Static and shared by all instances; set and cleared inside one call, so other scripts only
	/// ever see it false.
	/// </summary>
	private static bool isRotatingScene;
	private bool turnWorldClockwise;
	
	private GameObject playerPointer;
	private Boundary boundary;
	// Use this for initialization
	void Start () {
		startTimeRotation = 0;
		rotationDirection = 0;
		isRotatingScene = false;
		turnWorldClockwise = false;
		
		playerPointer = GameObject.FindGameObjectWithTag(tags.player);
		
		boundary = (Boundary) GameObject.FindGameObjectWithTag(tags.boundary).GetComponent(typeof(Boundary));
	}
	
	//rotate world clockwise if moving towards left
	public void initRotateScene(bool isFromLeft) {
		isRotatingScene = true;
		startTimeRotation = Time.time;
		// Left means a -90 degree turn about the world z axis, right means +90.
		float rotationSign = isFromLeft ? -1 : 1;
		
		turnWorldClockwise = isFromLeft ? true : false;
		
		GameObject[] gos = GameObject.FindObjectsOfType<GameObject>();
		
		foreach (GameObject go in gos) {
			// Turns the parent of each Rotates object, so those objects must have a parent.
			if(go.tag == tags.rotates)
				go.transform.parent.RotateAround(Vector3.zero, new Vector3(0,0,1), rotationSign*90);
		}
		Debug.Log("HELP");
		// Walls are retagged to match the new orientation after the objects are turned.
		boundary.rotateBoundaries(turnWorldClockwise);

		isRotatingScene = false;
		
	}
	
	public static bool sceneRotating() { return isRotatingScene; }

	// tag des cubes qui roulent
	// cubes sont les child d'un object accache
	// child accache sera setter en empty pour etre un rotation reference.
	// parent est un empty avec rigidbody pour le contenir lui et ses child
	// si il n'est pas en empty les child sont bien rotater mais à la couleur
	public void enableGravity(GameObject obj, bool enabled) {
		if(obj.rigidbody != null) {
			obj.transform.rigidbody.useGravity = enabled;
			obj.transform.rigidbody.velocity = Vector3.zero;
		}
	}
}
