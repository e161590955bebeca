using UnityEngine;
/*
 * Level controller du chateau, but du jeu.
 * Lorsque le joueur appuie sur le boutton, vérifie canon, lance balle de canon.
 * Ensuite attent que le joueur aille au hallway au right
 */
public class CastleLevelController : MonoBehaviour {
	// Use this for initialization
	private ButtonTrigger button;
	/// <summary>
	/// Found via the winningTrigger tag, "Finish"; that object must carry CannonTrigger.
	/// </summary>
	private CannonTrigger cannon;
	private bool cannonLaunched;
	
	void Start () {
		button = (ButtonTrigger) GameObject.FindGameObjectWithTag(tags.redButton).GetComponent("ButtonTrigger");
		cannon = (CannonTrigger) GameObject.FindGameObjectWithTag(tags.winningTrigger).GetComponent("CannonTrigger");
	}
	
	// Update is called once per frame
	void Update () {
		// The button flag stays true once set, so the cannon is launched on the first press only.
		if(button.redButtonTriggered() && !cannonLaunched) {
			// a bit ugly mais l'appeler de la et de ne pas ajouter de trigger au level controller
			cannonLaunched = true;
			cannon.launchCannonBall();
		}
		
		// Loads the scene named Chambre as soon as the ball reports hitting the door.
		if(cannon.doorTriggered())
			Application.LoadLevel("Chambre");
	}
}
