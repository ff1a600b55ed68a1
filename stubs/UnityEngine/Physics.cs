// Stand-in for Unity's physics and navigation (UnityEngine): boxes round the transforms, triggers
// between boxes that meet, rays, and agents that walk straight to their goal. Only what the game's
// scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds
		{
			get { return new Bounds(transform.position + center, size); }
		}
	}

	public class CharacterController : Collider
	{
		// Speed in units a second, along the ground.
		public void SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		// The nearest active collider whose box the ray enters.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue, distance;
			foreach (Collider collider in Engine.All<Collider>())
			{
				if (collider.bounds.IntersectRay(new Ray(origin, direction), out distance) && distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}

		// OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each pair of boxes that
		// meet, one of them a trigger.
		internal static void Triggers()
		{
			List<Collider> colliders = Engine.All<Collider>();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.bounds.Intersects(b.bounds))
						now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				if (!touching.Contains(pair))
					Message("OnTriggerEnter", pair);
				Message("OnTriggerStay", pair);
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
			{
				if (!now.Contains(pair))
					Message("OnTriggerExit", pair);
			}
			touching = now;
		}

		static void Message(string message, KeyValuePair<Collider, Collider> pair)
		{
			pair.Key.gameObject.Message(message, pair.Value);
			pair.Value.gameObject.Message(message, pair.Key);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool moving;

		public void SetDestination(Vector3 target)
		{
			destination = target;
			moving = true;
		}

		public void Stop()
		{
			moving = false;
		}

		// Straight at the destination, at speed.
		internal void Move()
		{
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (moving)
				transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}
}
