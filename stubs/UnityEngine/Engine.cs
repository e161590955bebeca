// A stand-in for the Unity engine: levels, the frame that runs the scripts, input, time and the Animator.
namespace UnityEngine
{
	public static class Application
	{
		// The levels the host registers, each a name and what builds its objects; the index is their order.
		public static readonly List<(string name, Action build)> levels = new();
		static int? pending;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => levels[loadedLevel].name;

		public static void LoadLevel(int index) => pending = index;
		public static void LoadLevel(string name) => pending = levels.FindIndex(l => l.name == name);

		// Replaces the scene at once; the scripts' LoadLevel waits for the end of the frame.
		public static void Load(int index)
		{
			GameObject.all.Clear();
			Physics.contacts.Clear();
			pending = null;
			loadedLevel = index;
			levels[index].build();
		}

		public static void Frame()
		{
			MonoBehaviour[] scripts;
			while ((scripts = Scripts().Where(s => !s.started).ToArray()).Length > 0)
				foreach (var s in scripts)
				{
					s.started = true;
					s.Call("Start");
				}
			Send("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Send("Update");
			Send("LateUpdate");
			Input.held.Clear();
			Input.held.UnionWith(Input.buttons);
			Time.time += Time.deltaTime;
			if (pending is int index)
				Load(index);
		}

		static MonoBehaviour[] Scripts() => Object.FindObjectsOfType<MonoBehaviour>();
		static void Send(string message)
		{
			foreach (var s in Scripts())
				s.Call(message);
		}
	}

	// The buttons and axes the host sets for the frame.
	public static class Input
	{
		public static readonly HashSet<string> buttons = new();
		public static readonly Dictionary<string, float> axes = new();
		// The buttons held in the frame before.
		internal static readonly HashSet<string> held = new();
		public static bool GetButton(string name) => buttons.Contains(name);
		public static bool GetButtonDown(string name) => buttons.Contains(name) && !held.Contains(name);
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, object> parameters = new();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo();
	}

	public struct AnimatorStateInfo { }

	public class CharacterController : Component { }

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}
}
