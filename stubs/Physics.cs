// Stand-in for Unity's physics, plain: axis-aligned boxes from the transforms (rotation ignored), no forces.
// Trigger and collision messages, CharacterController.Move, raycasts and the mouse messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal Vector3 Min(Vector3 at) => at - Half;
		internal Vector3 Max(Vector3 at) => at + Half;
		internal Vector3 Half { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }
		internal bool Overlaps(Vector3 at, Collider o)
		{
			Vector3 a0 = Min(at), a1 = Max(at), b0 = o.Min(o.transform.position), b1 = o.Max(o.transform.position);
			return a0.x < b1.x && a1.x > b0.x && a0.y < b1.y && a1.y > b0.y && a0.z < b1.z && a1.z > b0.z;
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component { }

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		/// <summary>Moves axis by axis and stops at solid boxes.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			var flags = CollisionFlags.None;
			Vector3 pos = transform.position;
			Collider[] solid = Physics.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject && !Overlaps(pos, c)).ToArray();
			for (int axis = 0; axis < 3; axis++)
			{
				float d = motion[axis];
				if (d == 0) continue;
				pos[axis] += d;
				foreach (Collider c in solid)
					if (Overlaps(pos, c))
					{
						Vector3 cp = c.transform.position;
						// Unity's CharacterController is a capsule that keeps a skin width and
						// slides along what it hits; this box is only set flush against the face
						// of the box it runs into on that axis.
						pos[axis] = d > 0 ? c.Min(cp)[axis] - Half[axis] : c.Max(cp)[axis] + Half[axis];
						flags |= axis != 1 ? CollisionFlags.Sides : d < 0 ? CollisionFlags.Below : CollisionFlags.Above;
					}
			}
			transform.position = pos;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject hover, pressed;

		internal static void Reset()
		{
			touching.Clear();
			hover = pressed = null;
		}

		internal static IEnumerable<Collider> Colliders() =>
			Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToArray();

		static bool Body(GameObject g) => g.GetComponent<CharacterController>() || g.GetComponent<Rigidbody>();

		/// <summary>Trigger enter/stay/exit and collision enter, sent to both objects.</summary>
		internal static void Step()
		{
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !Body(a.gameObject) && !Body(b.gameObject) || !a.Overlaps(a.transform.position, b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger, was = touching.Contains((a, b));
					if (trigger) Send(a, b, was ? "OnTriggerStay" : "OnTriggerEnter");
					else if (!was && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()))
					{
						// Only OnCollisionEnter is sent, and its Collision carries just the other
						// collider; Unity also sends OnCollisionStay and OnCollisionExit and fills
						// in contacts and relative velocity.
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
					}
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a && b && a.enabled && b.enabled && (a.isTrigger || b.isTrigger)) Send(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Send(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>OnMouseEnter, OnMouseExit, OnMouseDown and OnMouseUp from the mouse ray through Camera.main.</summary>
		internal static void Mouse()
		{
			Camera cam = Camera.main;
			GameObject over = cam && Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
			if (over != hover)
			{
				if (hover) hover.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
				hover = over;
				if (over) over.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
			}
			// Unity also sends OnMouseOver each frame, OnMouseDrag while the button is held and
			// OnMouseUpAsButton; none of those are sent here.
			if (Input.GetMouseButtonDown(0) && over)
			{
				pressed = over;
				over.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetMouseButtonUp(0) && pressed)
			{
				pressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				pressed = null;
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest enabled box along the ray; a box holding the origin, on its faces too, is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Colliders())
			{
				Vector3 p = c.transform.position, lo = c.Min(p), hi = c.Max(p);
				float enter = 0, exit = float.PositiveInfinity;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= origin[i] >= lo[i] && origin[i] <= hi[i];
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (origin[i] < lo[i] || origin[i] > hi[i]) exit = -1;
						continue;
					}
					float t0 = (lo[i] - origin[i]) / d[i], t1 = (hi[i] - origin[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t0, t1));
					exit = Math.Min(exit, Math.Max(t0, t1));
				}
				if (inside || enter > exit || enter > best) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + d * enter };
			}
			return hitInfo.collider != null;
		}
	}
}
