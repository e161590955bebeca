using UnityEngine;

/*
 * Unité pour connoitre si le player is touching ground only. pour l'animationController
 */
public class groundingStatus : MonoBehaviour {
	public bool isGrounded;
	// Use this for initialization
	void Start () {
		isGrounded = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any trigger entering sets grounded, including non-ground objects.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		isGrounded = true;
	}
	
	void OnTriggerExit(Collider other) {
		// Leaving any one of several overlapping triggers clears the flag even if another is still
		// touching.
		isGrounded = false;
	}
	
	public bool isTouchingGround() { return isGrounded; }
}
