// A stand-in for the Unity engine: bodies, colliders and a plain physics step with no collision response.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool freezeRotation;
		Vector3 force;
		Vector3? target;

		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void AddForce(Vector3 f) => force += f;
		public void MovePosition(Vector3 p) => target = p;

		internal void Step(float step)
		{
			velocity += force * (step / mass);
			if (useGravity)
				velocity += new Vector3(0, -9.81f, 0) * step;
			position = target ?? position + velocity * step;
			force = Vector3.zero;
			target = null;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Bounds bounds => box;
	}

	public class Renderer : Component
	{
		public Bounds bounds => box;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	static class Physics
	{
		// The pairs of colliders that overlap.
		internal static readonly HashSet<(Collider, Collider)> contacts = new();

		internal static void Step(float step)
		{
			foreach (var body in Object.FindObjectsOfType<Rigidbody>())
				body.Step(step);
			var colliders = Object.FindObjectsOfType<Collider>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Any overlapping pair is reported here, with or without a Rigidbody, while
					// Unity sends these messages only when one of the two has one.
					if (a.bounds.Intersects(b.bounds))
					{
						if (!contacts.Add((a, b)))
							continue;
						if (trigger)
						{
							a.gameObject.SendMessage("OnTriggerEnter", b);
							b.gameObject.SendMessage("OnTriggerEnter", a);
						}
						else
						{
							a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
							b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
						}
					}
					else if (contacts.Remove((a, b)) && trigger)
					{
						a.gameObject.SendMessage("OnTriggerExit", b);
						b.gameObject.SendMessage("OnTriggerExit", a);
					}
				}
		}
	}
}
