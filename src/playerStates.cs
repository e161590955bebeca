using UnityEngine;

/* 
 * Un FSM au lieu de if infinit. : OBJECT_MOVABLE_GRABBED work, enfin j'espère
 * I wanted a FSM, i don't want to look what shit they made to understand it.
 * SO here is a FSM.
 */

public enum playerStates
{
	/// <summary>
	/// NOTHING means the button is released; the two grab states are set only while it is held.
	/// </summary>
	NOTHING,
	OBJECT_MOVABLE_GRABBED,
	OBJECT_NON_MOVABLE_GRABBED,
}
