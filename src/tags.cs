/*
 * Holds the tag strings that the scripts pass to FindGameObjectWithTag and compare with
 * GameObject.tag. Each value must match a tag defined in the project exactly, letter case
 * included, or lookups find nothing and comparisons fail.
 */
using UnityEngine;


// les tags pour etre sur qu'il ne soit pas false.
public class tags : MonoBehaviour {
	public const string centerOfScene = "CenterOfScene";
	public const string player = "Player";
	public const string gameController = "GameController";
	public const string mainCamera = "MainCamera";
	public const string gravityTrigger = "gravityTrigger";
	public const string eastWall = "EastWall";
	public const string northWall = "NorthWall";
	public const string southWall = "SouthWall";
	public const string westWall = "WestWall";
	public const string rotates = "Rotates";
	public const string boundary = "Boundary";
	public const string movable = "Movable";
	/// <summary>
	/// Lower-case first letter, unlike most others.
	/// </summary>
	public const string nonMovable = "nonMovable";
	/// <summary>
	/// The value differs from the constant's name, so scenes must use this string.
	/// </summary>
	public const string winningTrigger = "Finish";
	public const string explosionTrigger = "animationBoum";
	public const string castle = "castle";
	public const string playerFeet = "playerFeet";
	public const string originOfScene = "originOfScene";
	public const string redButton = "redButton";
	public const string door = "door";
	
}
