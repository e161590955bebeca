// A stand-in for the Unity engine: game objects, their components and the transform hierarchy.
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a null check; Unity's also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.all.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		// The objects of the scene that is loaded.
		internal static readonly List<GameObject> all = new();
		internal readonly List<Component> components = new();
		public string name;
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws on a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform) AddComponent(typeof(Transform));
			all.Add(this);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T[] GetComponentsInChildren<T>() where T : Component =>
			all.Where(g => g.transform.IsChildOf(transform)).SelectMany(g => g.components.OfType<T>()).ToArray();

		// A script's type is found by its name among the loaded assemblies.
		public Component AddComponent(string type) =>
			AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => t != null));
		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));
		/// <summary>
		/// Unity calls Awake on a new script at once; this stub calls nothing until Frame sends
		/// Start.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var c = (Component) Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the message on each script of the object, as the engine does.
		internal void SendMessage(string message, object argument = null)
		{
			// With no receiver the message is dropped silently; Unity's SendMessage logs an error
			// by default.
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(message, argument);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public string tag => gameObject.tag;
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		// A box at the object's position, its scale as size.
		internal Bounds box => new Bounds(transform.position, Abs(transform.rotation * transform.localScale));
		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// An exception thrown from a message is printed and the frame goes on.
		internal void Call(string message, object argument = null)
		{
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Console.WriteLine($"{GetType().Name}.{message}: {e.InnerException}"); }
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set { var p = position; var r = rotation; parentTransform = value; position = p; rotation = r; }
		}

		public Vector3 position
		{
			// The parent's scale is ignored here, while Unity applies it to localPosition.
			get => parentTransform ? parentTransform.rotation * localPosition + parentTransform.position : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var turn = Quaternion.AngleAxis(angle, axis);
			position = turn * (position - point) + point;
			rotation = turn * rotation;
		}

		public bool IsChildOf(Transform t) => this == t || parentTransform && parentTransform.IsChildOf(t);
	}
}
