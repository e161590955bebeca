using UnityEngine;

/*
 * Déplace simplement la caméra lorsque le joueur bouge
 * Pour connaître les mouvements du joueur, la mainCamera est enfant du joueur. Difficile avec unity d'utiliser un isChildOf, do it uglyly.
 * Only one instance of this to exist.
 * No tags for this one. Because it definitely had no use for tags. This script is unique and will be always the way it is here.
 *
 */
public class CameraController : MonoBehaviour {
	/// <summary>
	/// Overwritten in Start by the object tagged Player, so the inspector value is not kept.
	/// </summary>
	public GameObject player;
	private Vector3 offset;

	// Use this for initialization
	void Start () {
		// The camera's starting world position is used as a fixed offset from the player, which
		// assumes the player starts near the origin.
		offset = transform.position;
		player = GameObject.FindGameObjectWithTag(tags.player);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// À la fin de tout :
	// On déplace la caméra seulement avec ce qui a bouger (unity sucks au niveau de la caméra devenuepas enfant du character controller fiesse.
	void LateUpdate () {
		// LateUpdate runs after the player's movement, so the camera never lags a frame behind.
		transform.position = player.transform.position + offset;
	}
}
