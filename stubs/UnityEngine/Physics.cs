// Stand-in for UnityEngine physics, kept plain: a Rigidbody moves by its velocity and Physics.gravity each
// fixed step; colliders have axis-aligned bounds from their transform; overlapping bounds send
// OnCollisionEnter/Stay/Exit(Collision) or OnTriggerEnter/Stay/Exit(Collider) to both objects (and to the
// rigidbody's object). The only collision response: a body's solid collider is pushed back out of a solid
// collider without a rigidbody (a wall) the way it came in; once its collision is sent with the speed it came
// in with, it loses what speed it still has into the wall. Raycast and OverlapSphere test the same bounds. A
// SpringJoint pulls its body toward its connected anchor; other joints are data.
// Test hook: LayerMask.names, the layer name table (Unity's built-in names by default).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
[Flags]
public enum RigidbodyConstraints
{
	None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
	FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
}

public class Rigidbody : Component
{
	Vector3 vel;
	internal bool sleeping;
	public Vector3 angularVelocity;
	public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
	public float mass = 1f, drag, angularDrag = 0.05f;
	public RigidbodyConstraints constraints;

	public Vector3 velocity { get => vel; set { vel = value; sleeping = false; } }
	public Vector3 position { get => transform.position; set => transform.position = value; }
	public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
	public void MovePosition(Vector3 p) => position = p;
	public void MoveRotation(Quaternion r) => rotation = r;
	/// <summary>
	/// A body sleeps here only through this call, while Unity also puts a body to sleep by itself
	/// once its motion stays below the sleep threshold.
	/// </summary>
	public void Sleep() => sleeping = true;
	public void WakeUp() => sleeping = false;
	public bool IsSleeping() => sleeping;

	static Vector3 Delta(Vector3 f, float mass, ForceMode mode) => mode switch
	{
		ForceMode.Force => f / mass * Time.fixedDeltaTime,
		ForceMode.Acceleration => f * Time.fixedDeltaTime,
		ForceMode.Impulse => f / mass,
		_ => f,
	};
	public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += Delta(force, mass, mode); }
	public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
	public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
	/// <summary>
	/// Torque is divided by mass here, while Unity applies it through the body's inertia tensor, so
	/// a body's shape and size change how fast it spins there.
	/// </summary>
	public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) { angularVelocity += Delta(torque, mass, mode); sleeping = false; } }
	public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
	{
		AddForce(force, mode);
		AddTorque(Vector3.Cross(position - this.position, force), mode);
	}
	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
	{
		var d = position - (explosionPosition - Vector3.up * upwardsModifier);
		float dist = d.magnitude;
		if (explosionRadius > 0 && dist > explosionRadius) return;
		float falloff = explosionRadius > 0 ? 1 - dist / explosionRadius : 1;
		AddForce((dist > 0 ? d / dist : Vector3.up) * explosionForce * falloff, mode);
	}

	internal Vector3 moved;
	internal void Integrate(float dt)
	{
		moved = Vector3.zero;
		if (isKinematic || sleeping) return;
		if (useGravity) vel += Physics.gravity * dt;
		vel *= 1f / (1f + drag * dt);
		angularVelocity *= 1f / (1f + angularDrag * dt);
		var c = constraints;
		if ((c & RigidbodyConstraints.FreezePositionX) != 0) vel.x = 0;
		if ((c & RigidbodyConstraints.FreezePositionY) != 0) vel.y = 0;
		if ((c & RigidbodyConstraints.FreezePositionZ) != 0) vel.z = 0;
		if (freezeRotation) angularVelocity = Vector3.zero;
		if ((c & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
		if ((c & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
		if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
		moved = vel * dt;
		transform.position += moved;
		float w = angularVelocity.magnitude;
		if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
	}
}

public sealed class PhysicMaterial : Object { public float bounciness, dynamicFriction = 0.6f, staticFriction = 0.6f; }

public class Collider : Component
{
	public bool enabled = true, isTrigger;
	public PhysicMaterial material, sharedMaterial;
	public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	// Axis-aligned bounds of a local box (center, size) through the transform.
	internal Bounds Box(Vector3 center, Vector3 size)
	{
		var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
		for (int i = 0; i < 8; i++)
			b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
		return b;
	}
	public virtual Bounds bounds => Box(Vector3.zero, Vector3.one);
	public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
		(hitInfo = Physics.Hit(this, ray, maxDistance)).collider != null;
}
public class BoxCollider : Collider
{
	public Vector3 center, size = Vector3.one;
	public override Bounds bounds => Box(center, size);
}
public class SphereCollider : Collider
{
	public Vector3 center;
	public float radius = 0.5f;
	public override Bounds bounds => Box(center, Vector3.one * radius * 2);
}
public class CapsuleCollider : Collider
{
	public Vector3 center;
	public float radius = 0.5f, height = 2f;
	public int direction = 1;
	public override Bounds bounds { get { var s = Vector3.one * radius * 2; s[direction] = Math.Max(height, radius * 2); return Box(center, s); } }
}
/// <summary>
/// sharedMesh and convex are never read, so a mesh collider's bounds are the base unit box around
/// its transform, while Unity takes the shape from the mesh.
/// </summary>
public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }

public struct ContactPoint
{
	public Vector3 point, normal;
	public Collider thisCollider, otherCollider;
}

public class Collision
{
	public Collider collider;
	public Rigidbody rigidbody;
	public Vector3 relativeVelocity;
	public ContactPoint[] contacts;
	public GameObject gameObject => collider.gameObject;
	public Transform transform => collider.transform;
}

public struct RaycastHit
{
	public Collider collider;
	public Vector3 point, normal;
	public float distance;
	/// <summary>
	/// Filled for every collider here, while Unity fills it only for hits on a MeshCollider and
	/// leaves it zero for other colliders.
	/// </summary>
	public Vector2 textureCoord;
	public Transform transform => collider?.transform;
	public Rigidbody rigidbody => collider?.attachedRigidbody;
}

public struct LayerMask
{
	static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
	public static string[] names = new string[32];
	static LayerMask() => Reset();
	internal static void Reset() { names = new string[32]; for (int i = 0; i < 32; i++) names[i] = i < builtIn.Length ? builtIn[i] : ""; }

	public int value;
	public static implicit operator int(LayerMask m) => m.value;
	public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
	public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] : "";
	public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
}

public static class Physics
{
	public const int DefaultRaycastLayers = ~4, AllLayers = -1, IgnoreRaycastLayer = 4;
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
	static readonly bool[,] layerIgnored = new bool[32, 32];
	static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

	internal static void Reset()
	{
		gravity = new Vector3(0, -9.81f, 0);
		ignored.Clear(); Array.Clear(layerIgnored, 0, layerIgnored.Length); touching.Clear();
		LayerMask.Reset();
	}

	static (Collider, Collider) Key(Collider a, Collider b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
	public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { if (ignore) ignored.Add(Key(a, b)); else ignored.Remove(Key(a, b)); }
	public static void IgnoreLayerCollision(int a, int b, bool ignore = true) => layerIgnored[a, b] = layerIgnored[b, a] = ignore;
	public static bool GetIgnoreLayerCollision(int a, int b) => layerIgnored[a, b];

	static List<Collider> Colliders() => Engine.Live(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();

	internal static void Simulate(float dt)
	{
		foreach (SpringJoint joint in Engine.Live(typeof(SpringJoint))) joint.Pull();
		foreach (Rigidbody rb in Engine.Live(typeof(Rigidbody))) rb.Integrate(dt);
		var cols = Colliders();
		var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
		var boxes = cols.Select(c => c.bounds).ToArray();
		var now = new Dictionary<(Collider, Collider), bool>();
		var stops = new List<(Rigidbody body, int axis, float side)>();
		for (int i = 0; i < cols.Count; i++)
			for (int j = i + 1; j < cols.Count; j++)
			{
				Collider a = cols[i], b = cols[j];
				Rigidbody ra = bodies[i], rb = bodies[j];
				if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb) continue;
				if ((ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) continue;
				if (ignored.Contains(Key(a, b)) || layerIgnored[a.gameObject.layer & 31, b.gameObject.layer & 31]) continue;
				bool trigger = a.isTrigger || b.isTrigger;
				if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
				if (!boxes[i].Intersects(boxes[j])) continue;
				now[Key(a, b)] = trigger;
				if (!trigger && (ra == null || rb == null)) PushOut(ra ?? rb, ra == null ? b : a, ra == null ? a : b, stops);
			}
		var before = touching;
		touching = now;
		foreach (var p in now) Notify(p.Key.Item1, p.Key.Item2, p.Value, before.ContainsKey(p.Key) ? "Stay" : "Enter");
		foreach (var p in before)
			if (!now.ContainsKey(p.Key) && p.Key.Item1 && p.Key.Item2) Notify(p.Key.Item1, p.Key.Item2, p.Value, "Exit");
		foreach (var (body, axis, side) in stops)
			if (body.velocity[axis] * side < 0) { var v = body.velocity; v[axis] = 0; body.velocity = v; }
	}

	// Moves the body back along the axis on which its collider entered the wall (the one on which it lay furthest out
	// before this step's move), by their overlap; its speed into the wall is taken after the collision is sent.
	static void PushOut(Rigidbody body, Collider mine, Collider wall, List<(Rigidbody, int, float)> stops)
	{
		Bounds a = mine.bounds, b = wall.bounds;
		Vector3 overlap = Vector3.Min(a.max, b.max) - Vector3.Max(a.min, b.min);
		Vector3 before = Vector3.Min(a.max - body.moved, b.max) - Vector3.Max(a.min - body.moved, b.min);
		int axis = 0;
		for (int i = 1; i < 3; i++) if (before[i] < before[axis]) axis = i;
		if (overlap[axis] <= 0) return;
		float side = a.center[axis] >= b.center[axis] ? 1 : -1;
		var p = body.position;
		p[axis] += overlap[axis] * side;
		body.position = p;
		stops.Add((body, axis, side));
	}

	static void Notify(Collider a, Collider b, bool trigger, string when)
	{
		Tell(a, (trigger ? "OnTrigger" : "OnCollision") + when, trigger ? b : (object)Collide(a, b));
		Tell(b, (trigger ? "OnTrigger" : "OnCollision") + when, trigger ? a : (object)Collide(b, a));
	}
	static void Tell(Collider c, string message, object arg)
	{
		if (!c) return;
		var body = c.attachedRigidbody;
		c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		if (body != null && body.gameObject != c.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}
	static Collision Collide(Collider self, Collider other)
	{
		Bounds a = self.bounds, b = other.bounds;
		Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max), overlap = hi - lo;
		int axis = 0;
		for (int i = 1; i < 3; i++) if (overlap[i] < overlap[axis]) axis = i;
		var normal = Vector3.zero;
		normal[axis] = a.center[axis] >= b.center[axis] ? 1 : -1;
		Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
		return new Collision
		{
			collider = other, rigidbody = ro,
			relativeVelocity = (rs != null ? rs.velocity : Vector3.zero) - (ro != null ? ro.velocity : Vector3.zero),
			contacts = new[] { new ContactPoint { point = (lo + hi) * 0.5f, normal = normal, thisCollider = self, otherCollider = other } },
		};
	}

	internal static RaycastHit Hit(Collider c, Ray ray, float maxDistance)
	{
		var b = c.bounds;
		if (!b.IntersectRay(ray, out var d) || d > maxDistance) return default;
		var p = ray.GetPoint(d);
		var rel = p - b.center;
		int axis = 0;
		for (int i = 1; i < 3; i++)
			if (Math.Abs(rel[i]) / Math.Max(b.extents[i], 1e-6f) > Math.Abs(rel[axis]) / Math.Max(b.extents[axis], 1e-6f)) axis = i;
		var n = Vector3.zero;
		n[axis] = rel[axis] >= 0 ? 1 : -1;
		// The texture coordinate of a hit is where it lies across the box's x and y, 0 to 1.
		var uv = new Vector2((p.x - b.min.x) / Math.Max(b.size.x, 1e-6f), (p.y - b.min.y) / Math.Max(b.size.y, 1e-6f));
		return new RaycastHit { collider = c, point = p, normal = n, distance = d, textureCoord = uv };
	}

	/// <summary>
	/// Hits come back sorted nearest first here, while Unity's RaycastAll gives them in no set
	/// order.
	/// </summary>
	public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0).Select(c => Hit(c, ray, maxDistance))
			.Where(h => h.collider != null).OrderBy(h => h.distance).ToArray();
	public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
	{
		hitInfo = RaycastAll(ray, maxDistance, layerMask).FirstOrDefault();
		return hitInfo.collider != null;
	}
	public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Raycast(ray, out _, maxDistance, layerMask);
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
	public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers) =>
		Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.SqrDistance(position) <= radius * radius).ToArray();
}

public class Joint : Component
{
	public Rigidbody connectedBody;
	public Vector3 anchor, connectedAnchor, axis = Vector3.right;
	/// <summary>
	/// Never checked in this stub, so no joint breaks, while Unity removes a joint whose force or
	/// torque goes past these limits and sends OnJointBreak.
	/// </summary>
	public float breakForce = Mathf.Infinity, breakTorque = Mathf.Infinity;
	public bool enableCollision;
}
public class HingeJoint : Joint { public bool useSpring, useMotor, useLimits; }
public class SpringJoint : Joint
{
	public float spring = 2f, damper = 0.2f, minDistance, maxDistance, tolerance = 0.025f;
	// Beyond maxDistance (or within minDistance) the spring pulls its body's anchor toward the connected anchor
	// (a world point without a connected body) by its stretch, and the damper brakes their relative speed.
	internal void Pull()
	{
		var body = GetComponent<Rigidbody>();
		if (body == null) return;
		Vector3 to = (connectedBody != null ? connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor) - transform.TransformPoint(anchor);
		float d = to.magnitude, stretch = d > maxDistance ? d - maxDistance : d < minDistance ? d - minDistance : 0;
		Vector3 relative = body.velocity - (connectedBody != null ? connectedBody.velocity : Vector3.zero);
		body.AddForce((d > 0 ? to / d * stretch * spring : Vector3.zero) - relative * damper);
	}
}
public class FixedJoint : Joint { }
public class CharacterJoint : Joint { }
public class ConfigurableJoint : Joint { }
