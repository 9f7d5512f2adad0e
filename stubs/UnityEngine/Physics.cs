// Part of the plain stand-in of the Unity 4 engine: axis-aligned box colliders, rays, the character
// controller, rigidbodies that only tell whether they move, and a nav agent that walks straight.
using System.Linq;

namespace UnityEngine
{
	/// <summary>Every collider is a box, aligned with the axes, sized and placed by its transform.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal Vector3 Min { get { return Centre - Extent; } }
		internal Vector3 Max { get { return Centre + Extent; } }
		Vector3 Centre { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }

		Vector3 Extent
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}

		internal bool Overlaps (Collider other, float margin = 0)
		{
			Vector3 a0 = Min, a1 = Max, b0 = other.Min, b1 = other.Max;
			for (int i = 0; i < 3; i++)
				if (a1[i] + margin <= b0[i] || b1[i] + margin <= a0[i])
					return false;
			return true;
		}

		internal bool Contains (Vector3 point)
		{
			Vector3 a0 = Min, a1 = Max;
			for (int i = 0; i < 3; i++)
				if (point[i] <= a0[i] || point[i] >= a1[i])
					return false;
			return true;
		}

		/// <summary>Distance along a unit direction to where the ray enters the box, or -1.</summary>
		internal float Enter (Vector3 origin, Vector3 dir)
		{
			float near = 0, far = float.MaxValue;
			Vector3 a0 = Min, a1 = Max;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(dir[i]) < 1e-7f)
				{
					if (origin[i] < a0[i] || origin[i] > a1[i])
						return -1;
					continue;
				}
				float t0 = (a0[i] - origin[i]) / dir[i], t1 = (a1[i] - origin[i]) / dir[i];
				near = Mathf.Max(near, Mathf.Min(t0, t1));
				far = Mathf.Min(far, Mathf.Max(t0, t1));
			}
			return near <= far ? near : -1;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
		/// <summary>Takes the box that bounds the vertices of the object's mesh, in the object's own space.</summary>
		internal void Fit ()
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			if (filter == null || filter.sharedMesh == null || filter.sharedMesh.vertexCount == 0)
				return;
			Vector3[] v = filter.sharedMesh.vertices;
			Vector3 min = new Vector3(v.Min(p => p.x), v.Min(p => p.y), v.Min(p => p.z));
			Vector3 max = new Vector3(v.Max(p => p.x), v.Max(p => p.y), v.Max(p => p.z));
			size = max - min;
			center = (min + max) / 2;
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public CharacterController ()
		{
			size = new Vector3(1, 2, 1);
		}

		/// <summary>Moves, then tells the object's scripts of each collider its box touches, such as the floor.</summary>
		public CollisionFlags Move (Vector3 motion)
		{
			transform.position += motion;
			foreach (Collider c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList())
				if (c != this && c.enabled && !c.isTrigger && Overlaps(c, 0.05f))
					Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, controller = this, moveDirection = motion.normalized });
			return CollisionFlags.None;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public CharacterController controller;
		public Vector3 moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		bool recorded;
		bool moved;
		Vector3 last;

		/// <summary>True once the object stood still for the whole of the last frame.</summary>
		public bool IsSleeping ()
		{
			return !moved;
		}

		/// <summary>At the end of each frame, after scripts and agents have moved their objects.</summary>
		internal void Record ()
		{
			moved = recorded && transform.position != last;
			recorded = true;
			last = transform.position;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object within the distance; colliders the ray starts inside are skipped.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				if (!c.enabled || c.Contains(origin))
					continue;
				float t = c.Enter(origin, dir);
				if (t >= 0 && t <= distance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + dir * t };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}
	}

	/// <summary>Walks its object straight toward the destination at speed on its own floor (x and z only), stopping within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updateRotation = true;
		public Vector3 velocity;
		public Vector3 destination;
		public bool hasPath;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal void Move ()
		{
			velocity = Vector3.zero;
			if (!enabled || !hasPath || Time.deltaTime <= 0)
				return;
			Vector3 to = destination - transform.position;
			to.y = 0;
			float step = Mathf.Min(speed * Time.deltaTime, to.magnitude - stoppingDistance);
			if (step <= 0.0001f)
				return;
			Vector3 motion = to.normalized * step;
			transform.position += motion;
			velocity = motion / Time.deltaTime;
			Vector3 flat = new Vector3(motion.x, 0, motion.z);
			if (updateRotation && flat.sqrMagnitude > 0)
				transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
