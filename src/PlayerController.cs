using UnityEngine;
using System.Collections;

/*
 * Le controlleur du joueur, prend en charge le déplacement du joueur selon les terrains
 * S'occupe de la gestion de colition de reaction à l'environnement (pick up).
 * S'occupe de faire exécuter l'action des scripts enfant (non-pickable)
 * pas fou ce script y'avais sensé y avoir un cameraController ici mais j'ai choisi une autre méthode.
 *
 */
public class PlayerController : MonoBehaviour {
	public float speed;
	public float activationDelayA;
	public bool APressed;
	private CharacterController characterController;
	/// <summary>
	/// Set from input: 0 when pushing right, 1 when pushing left, -1 with no input.
	/// </summary>
	private float isFromLeft;
	/// <summary>
	/// Written each physics step but not read in this class.
	/// </summary>
	private float isGoingLeft;
	private float entryTime;
	private float elapsedTime;
	/// <summary>
	/// Static, so it is shared by every instance and recreated by each instance's Start.
	/// </summary>
	private static ArrayList recentlyTouched;
	private playerStates playerState;
	private playerStates lastPlayerState;
	private GameObject anchored;
	/// <summary>
	/// x offset from player to grabbed crate, captured when the grab starts.
	/// </summary>
	private float delta;
	
	private Vector3 lastPosition;
	
	// Use this for initialization
	void Start () {
		APressed = false;
		recentlyTouched = new ArrayList();
		// ne pas toucher, ceci sert à contenir le dernier state du player pour donner le bon état pour la caméra
		playerState = playerStates.NOTHING;
		lastPlayerState = playerState;
		
		delta = 0f;
		
		entryTime = 0f;
		elapsedTime = 0f;
		isFromLeft = -1f;
		isGoingLeft = 1.0f;
		
		lastPosition = transform.position;
	}
	
	void FixedUpdate () {
		// Get the horizontal and vertical axis.
		float h;
		Vector3 direction, moveposition;
		
		if(transform.position.x - lastPosition.x > 0.0f)
		{
			isGoingLeft = 1f;
		}
		else
			isGoingLeft = -1f;
		
		h = Input.GetAxis("Horizontal");
		// par rapport au monde, (les murs, ground, etc...) du côté de -- standard openGL stuff
		direction = new Vector3(h, 0, 0);
		// Force is scaled by the frame step, so speed must be tuned accordingly.
		rigidbody.AddForce(direction * speed * Time.deltaTime);
		// Reads quaternion components as if they were angles and pins yaw to -90, keeping the
		// player facing one way.
		rigidbody.rotation = Quaternion.Euler(-rigidbody.rotation.x, -90, -rigidbody.rotation.z);

		// quoiqu'il se passe le movable prend priorité, (faut donc éviter de pousser le movable en premier lieu)
		if(playerState == playerStates.OBJECT_MOVABLE_GRABBED) {
			// synchron des locations du player et du recently touched.
			moveposition = new Vector3(rigidbody.transform.position.x + delta, rigidbody.transform.position.y, rigidbody.position.z);
			anchored.rigidbody.MovePosition(moveposition);
			
		}

		// gère l'état bool du joueur lorsqu'il avance pour permettre l'anime->
		// a bit clumsy but didn't find any better way
		lastPosition = transform.position;
	}

	void Update () {		
		// changer setting dans les shortcuts
		if(Input.GetButton("Fire1"))
		{
			APressed = true;
			// Grab state is re-evaluated every frame the button is held.
			updatePlayerState();
		}
		else {
			APressed = false;
			entryTime = 0.0f;
			// Releasing clears the rotation hold timer and the grab, and lastPlayerState keeps the
			// previous value so executePlayerState can unparent the crate.
			playerState = playerStates.NOTHING;
		}

		executePlayerState();
	}

	////////////////////////////////////////////////////////////////////////////////////////////
	/// COLLISION LOGIC ////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////////

	void OnCollisionEnter(Collision other) {
		// Floor and ceiling walls are never remembered, so standing on them never counts as
		// grabbing.
		if(other.gameObject.tag != tags.southWall && other.gameObject.tag != tags.northWall)
			if(!recentlyTouched.Contains(other.gameObject))
				recentlyTouched.Add(other.gameObject);

	}
	
	// must always be up to no object weird shit happen then
	// keeps a state, and do not clear the ArrayList. Easier to keep track of things this way.
	void updatePlayerState() {
		// Saved before the update so executePlayerState can detect the transition into or out of a
		// grab.
		lastPlayerState = playerState;
		
		if(Input.GetAxis("Horizontal") > 0) {
			isFromLeft = 0;
		}
		else if(Input.GetAxis("Horizontal") < 0) {
			isFromLeft = 1;
		}
		else{
			isFromLeft = -1;
		}
		
		if(recentlyTouched.Count != 0){
			foreach (GameObject obj in recentlyTouched) {
				// A later movable entry overrides an earlier one, but the first non-movable match
				// wins and stops the scan.
				if(GameController.CheckObjectTag(obj, tags.movable) && obj.tag != tags.player)
				{
					playerState = playerStates.OBJECT_MOVABLE_GRABBED;
					anchored = obj;
				}
				else if(GameController.CheckObjectTag(obj, tags.nonMovable) && obj.tag != tags.player)
				{
					playerState = playerStates.OBJECT_NON_MOVABLE_GRABBED;
					return;
				}
				
			}
		}
		
	}
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// EXECUTE LOGIC //////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////////
	
	void executePlayerState() {
		switch(playerState)
		{
		case playerStates.NOTHING:
			// The touched list is emptied only when the button is released.
			recentlyTouched.Clear();
			if(lastPlayerState == playerStates.OBJECT_MOVABLE_GRABBED)
				anchored.transform.parent = null;
			break;
		case playerStates.OBJECT_MOVABLE_GRABBED:
			if(lastPlayerState == playerStates.NOTHING) {
				// Parented only on the first frame of the grab; delta then stays fixed for the
				// whole drag.
				anchored.transform.parent = this.transform;
				delta = anchored.transform.position.x - this.transform.position.x;
				
			}
			// let the child execute it by stil registering it as the last state.
			break;
		case playerStates.OBJECT_NON_MOVABLE_GRABBED:
			foreach (GameObject obj in recentlyTouched) {
				rotateScene rotatingScene = obj.GetComponent("rotateScene") as rotateScene;
				
				// Only touched objects with rotateScene that also overlap the player's renderer
				// bounds start a rotation.
				if(rotatingScene != null)
					if(renderer.bounds.Intersects(obj.renderer.bounds))
					{
						if(anchored != null && anchored.transform.parent != null) {
							anchored.transform.parent = null;
						}
						anchored = null;
						
						// Zero means no hold is timing; the first overlapping frame starts the
						// timer.
						if(entryTime == 0f)
							entryTime = Time.time;
						
						// if we are touching, we rotate, but we have to wait the amount of tiem that is permited.
						elapsedTime = Time.time - entryTime;
						// Must hold for longer than activationDelayA seconds; then the timer
						// resets, so a continued hold fires again after another delay.
						if(elapsedTime > activationDelayA) {
							if(isFromLeft == 0) {
								rotatingScene.initRotateScene(true);
							}
							if(isFromLeft == 1)
								rotatingScene.initRotateScene(false);
							// Without horizontal input isFromLeft is -1 and nothing rotates, but
							// the timer still resets.
							isFromLeft = -1;
							entryTime = 0f;
						}
					}
						
			}
			break;
		}
	}
	
	////////////////////////////////////////////////////////////////////////////////////////////
	/// AFTER THE MIGHTY BATTLE //////////////////////////////////////////////////////////////// 
	////////////////////////////////////////////////////////////////////////////////////////////
	
	public playerStates getState(){ return playerState; }
	public float getDelta()
	{ 
		if(playerState == playerStates.OBJECT_MOVABLE_GRABBED) {
			// Only the sign of delta matters: 3 for a crate to the right, 1 for the left.
			return delta > 0f ? 3f : 1f; // hack ugly mais cest juste pour verifier si cest positif ou negatif
		 
		}
		return 0f;
	}
}
