/*
 * Checks the edge cases the job tests rest on, through their shared helpers: a non-player on the
 * button, when and which way the room turns, blocks at the finish, CheckObjectTag's reach, the
 * Movement values and the pitch clamp.
 */
using UnityEngine;
using Xunit;
using static JobTests;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	static float RoomTurn => Find("Room").transform.rotation.eulerAngles.z;

	[Fact]
	public void Button_ANonPlayerLeavesItUnpressed()
	{
		Open("Chateau");
		Find("Door").transform.position = At("Red button");
		Scenes.Play("5");
		Assert.False(Find("Red button").GetComponent<ButtonTrigger>().redButtonTriggered());
		Assert.Equal(new Vector3(4, 4, 0), At("Cannon ball"));
	}

	[Fact]
	public void Turn_NotWithoutHorizontalNorBeforeTheDelay()
	{
		Open("Chambre");
		Scenes.Play("22, Fire1, Horizontal=1");
		Scenes.Play("10, Fire1");
		Assert.Equal(0f, RoomTurn);

		Open("Chambre");
		Scenes.Play("26, Fire1, Horizontal=1");
		Assert.Equal(0f, RoomTurn);
		Scenes.Play("4, Fire1, Horizontal=1");
		Assert.Equal(270f, RoomTurn, 3);
	}

	[Fact]
	public void Turn_LeftTurnsTheRoomTheOtherWayAndRetagsTheWalls()
	{
		Open("Chambre");
		Scenes.Play("22, Fire1, Horizontal=1");
		Scenes.Play("8, Fire1, Horizontal=-1");
		Assert.Equal(90f, RoomTurn, 3);
		AssertWallTags("WestWall", "NorthWall", "EastWall", "SouthWall");
	}

	[Fact]
	public void Crush_ASlowCastleBlockAndTheAnimationBoumTriggerLeaveTheRoom()
	{
		Open("Chambre");
		var player = Find("Player");
		// Frame 190 falls short of the falling block's crush near frame 199, though the block has
		// passed the boom trigger at y = 30; the slow block met its trigger near frame 23, at
		// about 4.5 m/s.
		Scenes.Play("190");
		Assert.True(At("Slow block").y < -1.5f);
		Assert.True(At("Falling block").y < 29.5f);
		Assert.Same(player, Find("Player"));
	}

	[Fact]
	public void CheckObjectTag_MatchesDirectChildrenOnly()
	{
		Open("Chambre");
		Assert.True(GameController.CheckObjectTag(Find("Crate"), tags.movable));
		// Handle is tagged nonMovable but sits under Anchor, so it is a grandchild of Room; and
		// Anchor's own Untagged tag does not count for Anchor itself.
		Assert.False(GameController.CheckObjectTag(Find("Room"), tags.nonMovable));
		Assert.False(GameController.CheckObjectTag(Find("Anchor"), "Untagged"));
	}

	[Fact]
	public void Movement_IsZeroAtRestOneMovingRightThreeMovingLeft()
	{
		Open("Chateau");
		Scenes.Play("");
		Assert.Equal(0, Parameter("Movement"));
		Scenes.Play("5, Horizontal=1");
		Assert.Equal(1, Parameter("Movement"));
		Scenes.Play("15, Horizontal=-1");
		Assert.Equal(3, Parameter("Movement"));
	}

	[Fact]
	public void MouseLook_ClampsThePitch()
	{
		Open("Chateau");
		Scenes.Play("Mouse Y=5");
		// One frame of Mouse Y=5 is held at a pitch of -60, read as 300, and a swing of -10 from
		// there stops at 60.
		Assert.Equal(300f, Find("Main Camera").transform.localEulerAngles.x, 3);
		Scenes.Play("Mouse Y=-10");
		Assert.Equal(60f, Find("Main Camera").transform.localEulerAngles.x, 3);
	}
}
