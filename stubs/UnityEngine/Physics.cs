// Stand-in for Unity's physics: colliders as world-space axis-aligned boxes and spheres, ray and sphere casts, overlap queries,
// trigger/collision messages between overlapping colliders, layers; Rigidbody holds values (no dynamics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[8] = "H_Car"; names[9] = "H_RoadBlock";
		}
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] ?? "" : ""; }
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return (object)collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return (object)collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool detectCollisions { get; set; } = true;
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		/// <summary>
		/// Moves the transform at once, whereas Unity applies MovePosition during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 p) { position = p; }
		public void MoveRotation(Quaternion r) { rotation = r; }
		/// <summary>
		/// AddForce and AddTorque change nothing, not even velocity, unlike Unity, which
		/// accelerates the body on the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddTorque(Vector3 torque) { }
		public void AddTorque(Vector3 torque, ForceMode mode) { }
		public void Sleep() { }
		public void WakeUp() { }
		/// <summary>
		/// Always false, and Sleep and WakeUp do nothing, unlike Unity, where a body at rest goes
		/// to sleep.
		/// </summary>
		public bool IsSleeping() { return false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.par)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if ((object)r != null) return r;
				}
				return null;
			}
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal virtual bool Sphere(out Vector3 c, out float r) { c = Vector3.zero; r = 0f; return false; }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		internal Vector3 WorldCenter(Vector3 center) { return transform.position + Vector3.Scale(center, transform.lossyScale); }

		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			float t; Vector3 n;
			hitInfo = new RaycastHit();
			if (!Physics.Cast(this, ray.origin, ray.direction, 0f, out t, out n) || t > distance) return false;
			hitInfo = Physics.MakeHit(this, ray.origin + ray.direction * t, n, t);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// Box, capsule and mesh colliders are tested as these world-space axis-aligned bounds,
		/// which ignore the transform's rotation, whereas Unity tests the oriented shape.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(WorldCenter(center), Abs(Vector3.Scale(size, transform.lossyScale))); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		float WorldRadius { get { Vector3 s = Abs(transform.lossyScale); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter(center), new Vector3(r, r, r) * 2f); } }
		internal override bool Sphere(out Vector3 c, out float r) { c = WorldCenter(center); r = WorldRadius; return true; }
	}

	/// <summary>
	/// Casts and overlaps treat this capsule as its bounding box, so the rounded ends count as
	/// solid corners, unlike Unity's true capsule shape.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(radius * 2f, radius * 2f, radius * 2f);
				size[direction] = Math.Max(height, radius * 2f);
				return new Bounds(WorldCenter(center), Abs(Vector3.Scale(size, transform.lossyScale)));
			}
		}
	}

	/// <summary>
	/// The mesh is never read: the collider acts as a box from the transform's position and scale,
	/// unlike Unity, which collides against sharedMesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		static readonly HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>();
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { ignored.Clear(); contacts.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			var k = Pair(collider1, collider2);
			if (ignore) ignored.Add(k); else ignored.Remove(k);
		}
		static KeyValuePair<Collider, Collider> Pair(Collider a, Collider b)
		{
			return a.GetInstanceID() < b.GetInstanceID() ? new KeyValuePair<Collider, Collider>(a, b) : new KeyValuePair<Collider, Collider>(b, a);
		}

		static List<Collider> Live(int layerMask)
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.comps)
				{
					Collider col = c as Collider;
					if ((object)col != null && col.enabled && !col.destroyed) list.Add(col);
				}
			}
			return list;
		}

		// ray (normalized direction) against a collider grown by radius; false when the origin is inside
		internal static bool Cast(Collider col, Vector3 o, Vector3 d, float radius, out float t, out Vector3 normal)
		{
			Vector3 c; float r;
			t = 0f; normal = Vector3.zero;
			if (col.Sphere(out c, out r))
			{
				r += radius;
				Vector3 oc = o - c;
				float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
				if (cc <= 0f) return false;
				float disc = b * b - cc;
				if (disc < 0f) return false;
				t = -b - (float)Math.Sqrt(disc);
				if (t < 0f) return false;
				normal = (o + d * t - c).normalized;
				return true;
			}
			Bounds bb = col.bounds;
			Vector3 min = bb.min - Vector3.one * radius, max = bb.max + Vector3.one * radius;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
			}
			if (axis < 0 || tmin > tmax || tmin < 0f) return false;
			t = tmin;
			normal = Vector3.zero;
			normal[axis] = sign;
			return true;
		}

		internal static RaycastHit MakeHit(Collider col, Vector3 point, Vector3 normal, float distance)
		{
			return new RaycastHit { collider = col, point = point, normal = normal, distance = distance };
		}

		static List<RaycastHit> CastAll(Vector3 origin, Vector3 direction, float radius, float distance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return hits;
			foreach (Collider col in Live(layerMask))
			{
				float t; Vector3 n;
				if (!Cast(col, origin, d, radius, out t, out n) || t > distance) continue;
				Vector3 p = origin + d * t;
				if (radius > 0f) p = col.ClosestPointOnBounds(p);
				hits.Add(MakeHit(col, p, n, t));
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		static bool First(List<RaycastHit> hits, out RaycastHit hitInfo)
		{
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return CastAll(origin, direction, 0f, distance, layerMask).Count > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return First(CastAll(origin, direction, 0f, distance, layerMask), out hitInfo);
		}
		public static bool Raycast(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, distance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return CastAll(origin, direction, 0f, distance, layerMask).ToArray();
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(ray.origin, ray.direction, distance, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, (end - start).magnitude, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return First(CastAll(origin, direction, radius, distance, layerMask), out hitInfo);
		}
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return SphereCast(ray.origin, radius, ray.direction, out hitInfo, distance, layerMask);
		}
		public static bool SphereCast(Ray ray, float radius, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit h;
			return SphereCast(ray.origin, radius, ray.direction, out h, distance, layerMask);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			var list = new List<Collider>();
			foreach (Collider col in Live(layerMask))
			{
				Vector3 c; float r;
				if (col.Sphere(out c, out r) ? (c - position).sqrMagnitude <= (r + radius) * (r + radius) : col.bounds.SqrDistance(position) <= radius * radius)
					list.Add(col);
			}
			return list.ToArray();
		}
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			return OverlapSphere(position, radius, layerMask).Length > 0;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 ca, cb; float ra, rb;
			bool sa = a.Sphere(out ca, out ra), sb = b.Sphere(out cb, out rb);
			if (sa && sb) return (ca - cb).sqrMagnitude <= (ra + rb) * (ra + rb);
			if (sa) return b.bounds.SqrDistance(ca) <= ra * ra;
			if (sb) return a.bounds.SqrDistance(cb) <= rb * rb;
			Bounds x = a.bounds, y = b.bounds;
			return x.min.x <= y.max.x && x.max.x >= y.min.x && x.min.y <= y.max.y && x.max.y >= y.min.y && x.min.z <= y.max.z && x.max.z >= y.min.z;
		}

		// called once a frame after FixedUpdate: Enter messages for new overlaps, Exit for ended ones
		internal static void Step()
		{
			List<Collider> live = Live(AllLayers);
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
					var k = Pair(a, b);
					if (!ignored.Contains(k) && Overlap(a, b)) now.Add(k);
				}
			foreach (var k in now)
				if (!contacts.Contains(k)) Message(k.Key, k.Value, true);
			foreach (var k in contacts)
			{
				if (now.Contains(k)) continue;
				Collider a = k.Key, b = k.Value;
				if (a.destroyed || b.destroyed || !a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				Message(a, b, false);
			}
			contacts = now;
		}

		static void Message(Collider a, Collider b, bool enter)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			string name = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit");
			Deliver(a, name, trigger ? (object)b : MakeCollision(a, b));
			Deliver(b, name, trigger ? (object)a : MakeCollision(b, a));
		}

		static Collision MakeCollision(Collider self, Collider other)
		{
			Vector3 p = other.ClosestPointOnBounds(self.bounds.center);
			var cp = new ContactPoint { point = p, normal = (self.bounds.center - p).normalized, thisCollider = self, otherCollider = other };
			Vector3 v1 = self.attachedRigidbody != null ? self.attachedRigidbody.velocity : Vector3.zero;
			Vector3 v2 = other.attachedRigidbody != null ? other.attachedRigidbody.velocity : Vector3.zero;
			// Only one contact point is reported, the other collider's nearest bounds point to
			// this collider's centre, whereas Unity reports the actual contact points.
			return new Collision { collider = other, contacts = new[] { cp }, relativeVelocity = v2 - v1 };
		}

		static void Deliver(Collider self, string name, object arg)
		{
			Send(self.gameObject, name, arg);
			Rigidbody rb = self.attachedRigidbody;
			if ((object)rb != null && !ReferenceEquals(rb.gameObject, self.gameObject)) Send(rb.gameObject, name, arg);
		}

		static void Send(GameObject go, string name, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.comps.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				var m = Engine.FindMethod(c.GetType(), name);
				if (m != null) Engine.Invoke(c, m, new[] { arg });
			}
		}
	}
}
