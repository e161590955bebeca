using UnityEngine;

/// <summary>
/// Drives the Animator from the player's movement each frame, after PlayerController has moved the
/// body, so LateUpdate reads final positions.
/// </summary>
public class AnimationController : MonoBehaviour {
	
	enum states
	{
		IDLE,
		PULLING,
		PUSHING,
		HOLDING,
		FALLING,
		WALKING,
		GRABBING
	}
	private PlayerController playerController;
	private Animator playerAnimator;
	private states currentState;
	private groundingStatus ground;
	
	private Vector3 oldPos;
	private float startTime;
	private float elapsedTime;
	/// <summary>
	/// Indexed in the same order as the states enum; the last entry is spelled with a dot where the
	/// others use a space.
	/// </summary>
	private string[] animatorStates = new string[] {
		"Base Layer.Idle",
		"Base Layer.Pulling",
		"Base Layer.Pushing",
		"Base Layer.Holding",
		"Base Layer.Falling",
		"Base Layer.Walking",
		"Base.Layer.Grabbing"
	};
	
	// Use this for initialization
	void Start () {
		currentState = states.IDLE;
		playerController = GetComponent ("PlayerController") as PlayerController;
		// This is the reference to the Animator
		
		playerAnimator = gameObject.GetComponent<Animator>();
		// Needs an object tagged playerFeet carrying groundingStatus in the scene; Start throws
		// otherwise.
		ground = (groundingStatus) GameObject.FindGameObjectWithTag(tags.playerFeet).GetComponent(typeof(groundingStatus));
		oldPos = playerController.transform.position;
		
		startTime = 0;
		elapsedTime = 0;
	}
	
	void LateUpdate () {
		if (playerAnimator) {
			
			// This is a ref to the AnimatorState in which the character is, at [layerIndex]
			AnimatorStateInfo currentState = playerAnimator.GetCurrentAnimatorStateInfo(0);	
			
			playerAnimator.SetBool("Grounded", ground.isTouchingGround());
			// True whenever the player is in either grab state, movable or not.
			playerAnimator.SetBool("HoldingSomething", playerController.getState() != playerStates.NOTHING);
			playerAnimator.SetBool("aButtonPressed", playerController.APressed);
			bool xSideIsInPositive, velocitySideIsPositive;
			// Sign of the x displacement since last frame; a zero move counts as not positive here
			// and is overridden below.
			xSideIsInPositive = (transform.position.x - oldPos.x > 0) ? true : false;
			
			// verification direction du velocity
			// comme l'animation est inverse ça fonctionne bien ici.
			velocitySideIsPositive = playerController.getDelta() > 2;
			
			// cas valide de marche à droite véritable
			if(xSideIsInPositive == true && velocitySideIsPositive == true || xSideIsInPositive == false && velocitySideIsPositive == false)
				playerAnimator.SetInteger("Movement", 3); // on sait que la velocité est plus grande
			else if(xSideIsInPositive == false && velocitySideIsPositive == true || xSideIsInPositive == true && velocitySideIsPositive == false)	
				playerAnimator.SetInteger("Movement", 1); // on sait que la velocité est plus petite
			// Checked last so a frame with no x movement always sets Movement to 0 whatever the
			// branches above chose.
			if(transform.position.x - oldPos.x == 0f)
				playerAnimator.SetInteger("Movement", 0);
		}
		// Runs even without an Animator so the next frame's displacement stays one frame long.
		oldPos = transform.position;
	}
}
