// Stand-in for the Unity engine: axis-aligned box colliders, ray and overlap queries, rigidbodies, cameras.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void GetBox(float grow, out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override void GetBox(float grow, out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			// The box stays aligned to the world axes and ignores the transform's rotation, unlike
			// a Unity BoxCollider, which turns with its object; lossyScale only resizes it.
			Vector3 h = new Vector3(Math.Abs(size.x * s.x) / 2 + grow, Math.Abs(size.y * s.y) / 2 + grow, Math.Abs(size.z * s.z) / 2 + grow);
			min = c - h;
			max = c + h;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true;
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = transform.position - explosionPosition;
			float falloff = Mathf.Max(0, 1 - d.magnitude / explosionRadius);
			AddForce((d.normalized + Vector3.up * upwardsModifier * 0.1f).normalized * explosionForce * falloff);
		}

		// one physics step: gravity and drag, then landing on the top of a collider below, where ground friction slows it
		internal void Move(float dt)
		{
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			velocity = velocity * (1 - drag * dt);
			Collider own = GetComponent<Collider>();
			Vector3 min, max, step = velocity * dt;
			if (own != null) own.GetBox(0, out min, out max); else min = max = transform.position;
			float ground = float.NegativeInfinity;
			foreach (Collider c in Physics.Colliders(~0))
			{
				Vector3 lo, hi;
				c.GetBox(0, out lo, out hi);
				// Only tops of boxes below are found as ground, and nothing stops sideways or
				// upward motion into other colliders, unlike Unity's rigidbodies, which collide on
				// every side.
				if (c != own && hi.y <= min.y + 1e-4f && hi.y >= min.y + step.y && max.x + step.x > lo.x && min.x + step.x < hi.x && max.z + step.z > lo.z && min.z + step.z < hi.z)
					ground = Math.Max(ground, hi.y);
			}
			if (ground > float.NegativeInfinity)
			{
				step.y = ground - min.y;
				Vector3 slide = new Vector3(velocity.x, 0, velocity.z);
				velocity = slide.normalized * Math.Max(0, slide.magnitude - 6 * dt);
			}
			transform.position += step;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		const int k_DefaultLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (GameObject go in Engine.Live())
				foreach (Collider c in go.GetComponents<Collider>())
					if (c.enabled && !c.isTrigger && ((1 << go.layer) & layerMask) != 0) yield return c;
		}

		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool found = false;
			float best = maxDistance;
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 min, max;
				c.GetBox(radius, out min, out max);
				float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float tNear = 0, tFar = float.PositiveInfinity;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (o[i] <= lo[i] || o[i] >= hi[i]) inside = false;
					if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) miss = true; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > tNear) { tNear = t1; axis = i; }
					if (t2 < tFar) tFar = t2;
					if (tNear > tFar) miss = true;
				}
				if (inside || miss || axis < 0 || tNear > best) continue;
				found = true;
				best = tNear;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = -Math.Sign(d[0]); else if (axis == 1) n.y = -Math.Sign(d[1]); else n.z = -Math.Sign(d[2]);
				hitInfo.point = origin + dir * tNear;
				hitInfo.normal = n;
				hitInfo.distance = tNear;
				hitInfo.collider = c;
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray.origin, ray.direction, 0, out hitInfo, Mathf.Infinity, k_DefaultLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Cast(ray.origin, ray.direction, 0, out hitInfo, distance, k_DefaultLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Cast(ray.origin, ray.direction, 0, out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Cast(origin, direction, 0, out hitInfo, Mathf.Infinity, k_DefaultLayers); }
		/// <summary>
		/// The ray is cast against boxes grown by the radius, so box corners and edges stop the
		/// cast as if they were square, unlike Unity's sphere sweep, which rounds them.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance) { return Cast(origin, direction, radius, out hitInfo, distance, k_DefaultLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Cast(origin, direction, radius, out hitInfo, distance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			RaycastHit hit;
			return Cast(start, end - start, 0, out hit, (end - start).magnitude, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, k_DefaultLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> hits = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				Vector3 min, max;
				c.GetBox(0, out min, out max);
				Vector3 p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if (Vector3.Distance(p, position) <= radius) hits.Add(c);
			}
			return hits.ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
				{
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
