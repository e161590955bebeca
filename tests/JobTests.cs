/*
 * Loads each level through Scenes.Register and Application.Load, drives it with Scenes.Play input
 * lines, and checks positions, angles, tags, the loaded level and Animator parameters. The helpers
 * are shared with RuleTests through a static using. Each test opens its level first, because the
 * scene lives in the engine's static lists and Load replaces it.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played through the start's levels and input.
public class JobTests
{
	/// <summary>
	/// A name that is not registered gives index -1, and levels[-1] throws.
	/// </summary>
	internal static void Open(string level)
	{
		Scenes.Register();
		Application.Load(Application.levels.FindIndex(l => l.name == level));
	}

	internal static GameObject Find(string name) => GameObject.FindObjectsOfType<GameObject>().First(g => g.name == name);
	internal static Vector3 At(string name) => Find(name).transform.position;
	internal static object Parameter(string name) => Find("Player").GetComponent<Animator>().parameters[name];
	internal static void AssertWallTags(params string[] northEastFloorWest) =>
		Assert.Equal(northEastFloorWest, new[] { "North wall", "East wall", "Floor", "West wall" }.Select(w => Find(w).tag));

	[Fact]
	public void Menu_Fire1LoadsTheCastle()
	{
		Open("Menu");
		Scenes.Play("");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Fire1 was not held the frame before, and a load asked for during a frame runs at the end
		// of that frame, so one frame is enough.
		Scenes.Play("Fire1");
		Assert.Equal("Chateau", Application.loadedLevelName);
	}

	[Fact]
	public void Walk_PushesThePlayerAlongXAndTheCameraKeepsItsOffset()
	{
		Open("Chateau");
		Scenes.Play("10, Horizontal=1");
		// speed 500 scaled by the 0.02 s step gives 0.2 m/s more each frame.
		Assert.Equal(0.22f, At("Player").x, 3);
		Assert.Equal(270f, Find("Player").transform.rotation.eulerAngles.y, 3);
		// Struct equality is exact, so the camera must sit at precisely the player's position plus
		// the offset.
		Assert.Equal(At("Player") + new Vector3(0, 1, -10), At("Main Camera"));
	}

	[Fact]
	public void MouseLook_TurnsTheCameraYawAndPitch()
	{
		Open("Chateau");
		Scenes.Play("2, Mouse X=1, Mouse Y=1");
		Assert.Equal(new Vector3(330, 30, 0), Find("Main Camera").transform.localEulerAngles);
	}

	[Fact]
	public void Castle_TheButtonFiresTheCannonBallAtTheDoorAndTheRoomLoads()
	{
		Open("Chateau");
		Scenes.Play("40, Horizontal=1");
		Assert.True(At("Cannon ball").x > 4);
		Assert.Equal(4f, At("Cannon ball").y);
		// Launched once: the ball keeps the speed of its one push.
		float x = At("Cannon ball").x;
		Scenes.Play("10");
		Assert.Equal(x + 0.2f, At("Cannon ball").x, 3);
		Scenes.Play("60");
		Assert.Equal("Chambre", Application.loadedLevelName);
	}

	[Fact]
	public void Drag_Fire1AgainstTheCrateCarriesItAndReleasingLetsItGo()
	{
		Open("Chambre");
		Scenes.Play("22, Fire1, Horizontal=-1");
		var crate = Find("Crate").transform;
		Assert.Equal(Find("Player").transform, crate.parent);
		float offset = crate.position.x - At("Player").x;
		Scenes.Play("10, Fire1, Horizontal=-1");
		Assert.True(At("Player").x < -1.5f);
		Assert.Equal(offset, crate.position.x - At("Player").x, 0.15f);
		Scenes.Play("5");
		float left = crate.position.x;
		Scenes.Play("5");
		Assert.Null(crate.parent);
		Assert.Equal(left, crate.position.x);

		// A wall entered in the same step as the crate: the crate, not the wall, is moved.
		Open("Chambre");
		Find("West wall").transform.position = At("Crate");
		// Call prints a script's exception and goes on, so the output is captured to catch a throw
		// that the frame would otherwise hide.
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Scenes.Play("25, Fire1, Horizontal=-1");
		Console.SetOut(console);
		Assert.Equal(Find("Player").transform, Find("Crate").transform.parent);
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void Turn_HoldingTheAnchorWithHorizontalTurnsTheRoomAndRetagsTheWalls()
	{
		Open("Chambre");
		Scenes.Play("30, Fire1, Horizontal=1");
		Assert.Equal(270f, Find("Room").transform.rotation.eulerAngles.z, 3);
		// The room's -90° turn about z reads as 270, and it swings the anchor, 2 m right of the
		// origin, down to y = -2.
		Assert.Equal(-2f, At("Anchor").y, 3);
		AssertWallTags("EastWall", "SouthWall", "WestWall", "NorthWall");
	}

	[Fact]
	public void Crush_AFastCastleBlockOnTheFinishTriggerReloadsTheRoom()
	{
		Open("Chambre");
		Scenes.Play("205");
		Assert.Equal("Chambre", Application.loadedLevelName);
		// The block falls 0.001962·n(n+1) m by frame n, so it meets the crush trigger's top at y =
		// 0 near frame 199; the rebuilt block then drops under 0.1 m in the frames left.
		Assert.True(At("Falling block").y > 70);
	}

	[Fact]
	public void Animation_TheAnimatorGetsGroundedHoldingAndTheButton()
	{
		Open("Chambre");
		// The feet box, -0.8 to -0.4 in y, overlaps the floor's -1.6 to -0.6 at the first physics
		// step.
		Scenes.Play("");
		Assert.Equal(true, Parameter("Grounded"));
		Assert.Equal(false, Parameter("HoldingSomething"));
		Assert.Equal(false, Parameter("aButtonPressed"));
		Scenes.Play("22, Fire1, Horizontal=-1");
		Assert.Equal(true, Parameter("HoldingSomething"));
		Assert.Equal(true, Parameter("aButtonPressed"));
		// Moving left with the crate grabbed on the left.
		Assert.Equal(3, Parameter("Movement"));
	}

	[Fact]
	public void Restart_Fire2ReloadsTheLevel()
	{
		Open("Chateau");
		Scenes.Play("10, Horizontal=1");
		var player = Find("Player");
		Scenes.Play("Fire2");
		Assert.Equal("Chateau", Application.loadedLevelName);
		Assert.NotSame(player, Find("Player"));
		Assert.Equal(Vector3.zero, At("Player"));
		// Held on, it reloads no more.
		player = Find("Player");
		// Load does not clear the held buttons, so Fire2 stays held across the reload and
		// GetButtonDown is false in all five frames.
		Scenes.Play("5, Fire2");
		Assert.Same(player, Find("Player"));
	}
}
