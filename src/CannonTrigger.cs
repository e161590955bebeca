using UnityEngine;

/*
 * Trigger du canon, lorsque le boutton est appuyé
 * 
 */
public class CannonTrigger : MonoBehaviour {
	// Use this for initialization
	
	private bool isCannonOnDoor;
	/// <summary>
	/// Direction of travel is always computed toward the east wall, regardless of where the door
	/// is.
	/// </summary>
	private GameObject concernedWall;
	
	void Start () {
		concernedWall = GameObject.FindGameObjectWithTag(tags.eastWall);
		// Starts as a trigger so it does not collide until launched.
		transform.collider.isTrigger = true;
	}
	
	/// <summary>
	/// Any later collision with a non-door object sets the flag back to false.
	/// </summary>
	void OnCollisionEnter(Collision other) {
		isCannonOnDoor = other.gameObject.tag == tags.door ? true : false;
	}
	
	// on a triggered the door last
	public bool doorTriggered() { return isCannonOnDoor; }
	
	public void launchCannonBall() {
		transform.collider.isTrigger = false;
		Vector3 b = Vector3.zero;
		Vector3 horizontal = new Vector3(1,0,0);
		Vector3 vertical = new Vector3(0,1,0);
		
		// calcul vers où la db doit se déplacer si le mur de l'est est concérné.
		float xb, yb;
		xb = Mathf.Abs (concernedWall.transform.position.x - transform.position.x);
		yb = Mathf.Abs (concernedWall.transform.position.y - transform.position.y);
		
		// Chooses the single axis with the larger gap; the push is always positive along it, for
		// example xb 5 and yb 2 gives a push along +x.
		b = xb > yb ? horizontal : vertical;
		
		// fait bouger la boule dans le coin
		rigidbody.AddForce(b * 50);
	}
}
