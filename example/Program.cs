using System.Globalization;
using UnityEngine;

// Each line is played, then the level and its objects are printed.
Scenes.Register();
string line;
while ((line = Console.ReadLine()) != null)
{
	Scenes.Play(line);
	Console.WriteLine(Application.loadedLevelName);
	foreach (var go in GameObject.FindObjectsOfType<GameObject>())
	{
		var parent = go.transform.parent;
		var animator = go.GetComponent<Animator>();
		Console.WriteLine($"  {go.name} [{go.tag}] at {go.transform.position} turned {go.transform.rotation.eulerAngles}"
			+ (parent ? " in " + parent.gameObject.name : "")
			+ (animator ? " " + string.Join(" ", animator.parameters.Select(p => $"{p.Key}={p.Value}")) : ""));
	}
}

// The game's three levels, built from its scripts on plain boxes, in the order the engine numbers them.
public static class Scenes
{
	public static void Register()
	{
		Application.levels.Clear();
		Application.levels.Add(("Menu", () => new GameObject("Menu").AddComponent<MenuController>()));
		Application.levels.Add(("Chateau", Chateau));
		Application.levels.Add(("Chambre", Chambre));
		Application.Load(0);
	}

	// A line of input: how many frames it lasts, the buttons held and the axes set, split by commas,
	// for example "30, Fire1, Horizontal=1".
	public static void Play(string line)
	{
		int frames = 1;
		Input.buttons.Clear();
		Input.axes.Clear();
		foreach (var item in line.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
		{
			var axis = item.Split('=');
			if (axis.Length == 2)
				Input.axes[axis[0].Trim()] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			else if (int.TryParse(item, out var count))
				frames = count;
			else
				Input.buttons.Add(item);
		}
		for (int i = 0; i < frames; i++)
			Application.Frame();
	}

	static void Chateau()
	{
		Level(null);
		new GameObject("Castle").AddComponent<CastleLevelController>();
		var button = Box("Red button", tags.redButton, new Vector3(3, 0.25f, 0), new Vector3(1, 0.5f, 1));
		button.collider.isTrigger = true;
		button.AddComponent<ButtonTrigger>();
		var ball = Box("Cannon ball", tags.winningTrigger, new Vector3(4, 4, 0), new Vector3(1, 1, 1));
		Body(ball, false);
		ball.AddComponent<CannonTrigger>();
		Box("Door", tags.door, new Vector3(6.5f, 4, 0), new Vector3(1, 2, 1));
	}

	static void Chambre()
	{
		new GameObject("Boundary") { tag = tags.boundary }.AddComponent<Boundary>();
		var room = new GameObject("Room").transform;
		Child("Rotation reference", tags.rotates, room);
		Level(room);
		var anchor = Box("Anchor", "Untagged", new Vector3(2, 0, 0), new Vector3(1, 1, 1), room);
		Body(anchor, true);
		Child("Handle", tags.nonMovable, anchor.transform);
		var crate = Box("Crate", "Untagged", new Vector3(-2, 0, 0), new Vector3(1, 1, 1));
		Body(crate, false);
		Child("Grip", tags.movable, crate.transform);
		// The first block lands at about 39 m/s after 4 s, through the animationBoum trigger; the second at about 4 m/s.
		Body(Box("Falling block", tags.castle, new Vector3(5, 78, 5), new Vector3(1, 1, 1)), true);
		Trigger("Crush trigger", tags.winningTrigger, new Vector3(5, -1, 5));
		Trigger("Boom trigger", tags.explosionTrigger, new Vector3(5, 30, 5));
		Body(Box("Slow block", tags.castle, new Vector3(-5, 1, 5), new Vector3(1, 1, 1)), true);
		Trigger("Soft trigger", tags.winningTrigger, new Vector3(-5, -1, 5));
	}

	// What each level has: the player with its feet on the floor, the camera, the game controller and the walls.
	static void Level(Transform room)
	{
		var player = Box("Player", tags.player, Vector3.zero, new Vector3(1, 1, 1));
		Body(player, false);
		var controller = player.AddComponent<PlayerController>();
		controller.speed = 500;
		controller.activationDelayA = 0.1f;
		player.AddComponent<Animator>();
		player.AddComponent<AnimationController>();
		var feet = Box("feet", tags.playerFeet, new Vector3(0, -0.6f, 0), new Vector3(0.5f, 0.4f, 0.5f), player.transform);
		feet.collider.isTrigger = true;
		feet.AddComponent<groundingStatus>();
		var camera = new GameObject("Main Camera") { tag = tags.mainCamera };
		camera.transform.position = new Vector3(0, 1, -10);
		camera.AddComponent<CameraController>();
		camera.AddComponent<MouseLook>();
		new GameObject("GameController") { tag = tags.gameController }.AddComponent<GameController>().heavyThing = 100;
		Box("North wall", tags.northWall, new Vector3(0, 8, 0), new Vector3(17, 1, 4), room);
		Box("East wall", tags.eastWall, new Vector3(8, 3.5f, 0), new Vector3(1, 10, 4), room);
		Box("Floor", tags.southWall, new Vector3(0, -1.1f, 0), new Vector3(17, 1, 4), room);
		Box("West wall", tags.westWall, new Vector3(-8, 3.5f, 0), new Vector3(1, 10, 4), room);
	}

	// A box with a collider and a renderer, its scale as size.
	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, Transform parent = null)
	{
		var box = new GameObject(name) { tag = tag };
		box.transform.parent = parent;
		box.transform.position = position;
		box.transform.localScale = size;
		box.AddComponent<Collider>();
		box.AddComponent<Renderer>();
		return box;
	}

	// An empty object at its parent's place.
	static void Child(string name, string tag, Transform parent)
	{
		var child = new GameObject(name) { tag = tag }.transform;
		child.parent = parent;
		child.localPosition = Vector3.zero;
	}

	static void Trigger(string name, string tag, Vector3 position)
	{
		var trigger = Box(name, tag, position, new Vector3(2, 1, 2));
		trigger.collider.isTrigger = true;
		trigger.AddComponent<TriggerActivation>();
	}

	static void Body(GameObject go, bool gravity) => go.AddComponent<Rigidbody>().useGravity = gravity;
}
