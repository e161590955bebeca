using UnityEngine;

/*
 * Le trigger du button, detecte lorsque le joueur appuie sur le button
 * Donne un état au button
 * Le bouton est placé au problème de physix, on peut difficilement le mettre en trigger avec les cannons logic de triggers
 * Il est créer en unique exemplaire de ce script
 *
 */
public class ButtonTrigger : MonoBehaviour {

	private bool buttonTriggered;

	void OnTriggerEnter(Collider other) {
		// Any later non-player entry resets the flag to false; it is never reset on exit.
		buttonTriggered = other.gameObject.tag == tags.player ? true : false;
	}
	
	// Donne une réponse vrai si le joueur à fait appuyé sur le button
	public bool redButtonTriggered() { return buttonTriggered; }
}
