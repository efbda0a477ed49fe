// Stand-in for Unity's physics (UnityEngine), plainly: every collider is a sphere of a radius around its
// object. Overlaps with a trigger among them send OnTriggerEnter, OnTriggerStay and OnTriggerExit to the
// scripts of both objects; rays find the nearest sphere; rigidbodies move by their velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force / mass * Engine.fixedStep;
		}
	}

	public class CharacterController : Component
	{
		public bool SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			// Always true in this stub, with no gravity or blocking; Unity's SimpleMove applies
			// gravity and returns whether the controller is grounded.
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
		}

		internal static void Step()
		{
			// No gravity here, unlike Unity's default Rigidbody.
			foreach (var body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			var all = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Unity also needs a Rigidbody on one of the two objects before it sends
					// trigger messages; this stub checks for none.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					Tell(a, b, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
				}
			foreach (var pair in contacts)
				if (!now.Contains(pair)) Tell(pair.Item1, pair.Item2, "OnTriggerExit");
			contacts = now;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			foreach (var pair in new[] { Tuple.Create(a, b), Tuple.Create(b, a) })
				if (pair.Item1.gameObject.activeInHierarchy)
					foreach (var script in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToArray())
						Engine.Send(script, message, pair.Item2);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return SphereCast(origin, 0, direction, out hitInfo, maxDistance);
		}

		/// <summary>The nearest collider that a sphere moved along the ray touches; one that holds the origin is passed over.</summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			var dir = direction / direction.magnitude;
			foreach (var c in Colliders())
			{
				float reach = c.radius + radius;
				var toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, dir);
				float aside = Vector3.Dot(toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= reach || along < 0 || aside > reach * reach) continue;
				float distance = along - (float)Math.Sqrt(reach * reach - aside);
				if (distance <= hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}
}
