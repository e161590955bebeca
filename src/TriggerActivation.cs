using UnityEngine;

/*
 * Unité qui s'occupe de gérer les états de broken glass and death (cage). La plus simple des player logic
 * Plusieurs instance de ce script existent, chaque une peut avoir le tag voulu.  Donc mettre tag à la cage si besoin.
 *
 */
public class TriggerActivation : MonoBehaviour {
	enum TriggerType {
		WIN_WIN,
		BOOM
	}
	
	/// <summary>
	/// Left at the first value, WIN_WIN, when the tag matches neither constant.
	/// </summary>
	private TriggerType type;

	// Use this for initialization
	void Start () {
		if(tag == tags.winningTrigger)
			type = TriggerType.WIN_WIN;
		else if(tag == tags.explosionTrigger)
		{
			type = TriggerType.BOOM;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == tags.castle) {
			switch(type) {
				case TriggerType.WIN_WIN: // lorsse écraser selon rigidbody velocity
					// Only objects tagged castle moving at speed 10 or more reload the current
					// scene.
					if(wasHitHard(other.gameObject))
						Application.LoadLevel(Application.loadedLevel);
					break;
				case TriggerType.BOOM:
					break;
				default:
					break;
			}
		}
	}
	
	private bool wasHitHard(GameObject obj) {
		return obj.rigidbody.velocity.magnitude >= 10.0f ? true : false;
	}
}
