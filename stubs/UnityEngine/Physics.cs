// Stand-in for Unity's physics (Rigidbody, colliders as boxes round their object, Physics.Raycast, OnCollisionEnter):
// written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { FreezePositionY = 4, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		internal HashSet<Collider> touching = new HashSet<Collider>();

		public Vector3 position => transform.position;
		public void MovePosition(Vector3 position) => transform.position = position;
		public void AddForce(Vector3 force) => velocity += force / mass * Engine.step;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		internal override Component Clone()
		{
			var c = (Rigidbody)base.Clone();
			c.touching = new HashSet<Collider>();
			return c;
		}
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Boxes are centred on the object and axis-aligned, so rotation is ignored. Unity's
		/// BoxCollider has a center offset and turns with its transform.
		/// </summary>
		internal (Vector3 min, Vector3 max) Bounds()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale), half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			return (transform.position - half, transform.position + half);
		}

		internal bool Contains(Vector3 p)
		{
			var (min, max) = Bounds();
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		internal bool Touches(Collider other)
		{
			var (min, max) = Bounds();
			var (otherMin, otherMax) = other.Bounds();
			return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
		}
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		static List<Collider> Colliders()
		{
			var found = new List<Collider>();
			foreach (GameObject o in Engine.Scene())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is Collider collider)
							found.Add(collider);
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if (c.Contains(origin))
					continue;
				float enter = 0, exit = float.MaxValue;
				Vector3 normal = Vector3.zero;
				var (min, max) = c.Bounds();
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Axis(origin, axis), v = Axis(d, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (Math.Abs(v) < 1e-7f)
					{
						if (o < lo || o > hi)
							exit = -1;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (Math.Min(t1, t2) > enter)
					{
						enter = Math.Min(t1, t2);
						normal = Vector3.zero;
						if (axis == 0) normal.x = -Math.Sign(v);
						else if (axis == 1) normal.y = -Math.Sign(v);
						else normal.z = -Math.Sign(v);
					}
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && exit >= 0 && enter < nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { collider = c, point = origin + d * enter, normal = normal };
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		internal static void Simulate()
		{
			List<Collider> colliders = Colliders();
			foreach (GameObject o in Engine.Scene())
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (!o.activeInHierarchy || body == null)
					continue;
				// Only FreezeAll stops motion; FreezePositionY is ignored here, while Unity holds
				// each frozen axis.
				if (body.constraints != RigidbodyConstraints.FreezeAll)
				{
					if (body.useGravity)
						body.velocity.y -= 9.81f * Engine.step;
					o.transform.position += body.velocity * Engine.step;
				}
				Collider own = o.GetComponent<Collider>();
				if (own == null)
					continue;
				// Only the scripts on the moving body's object get OnCollisionEnter. Unity also
				// notifies the other object and pushes overlapping bodies apart, which this loop
				// never does.
				foreach (Collider other in colliders)
				{
					if (other.gameObject == o || other.gone)
						continue;
					if (!own.Touches(other))
						body.touching.Remove(other);
					else if (body.touching.Add(other))
						foreach (Component c in o.components.ToArray())
							if (c is MonoBehaviour m && m.enabled && !o.gone)
								Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
				}
			}
		}
	}
}
