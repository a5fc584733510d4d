// Stand-in for the Unity engine (4.x API), not the engine itself: vectors, the orthographic main
// camera, box colliders with raycasts and 2D triggers, and 2D bodies, with only the members that the
// game's scripts call.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>
	/// Orthographic, looking down z: 5 world units from the screen's centre to its top.
	/// </summary>
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main { get { return GameObject.Find ("MainCamera")?.GetComponent<Camera> (); } }

		float unitsPerPixel { get { return 10f / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x - Screen.width / 2f) * unitsPerPixel, c.y + (position.y - Screen.height / 2f) * unitsPerPixel, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (Screen.width / 2f + (position.x - c.x) / unitsPerPixel, Screen.height / 2f + (position.y - c.y) / unitsPerPixel, position.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 position) { return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, nearClipPlane)), new Vector3 (0, 0, 1)); }
	}

	/// <summary>A 3D box around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Holds (Vector3 point) { return Math.Abs (point.x - transform.position.x) <= size.x / 2 && Math.Abs (point.y - transform.position.y) <= size.y / 2; }
	}

	public static class Physics
	{
		/// <summary>Hits the collider under the ray's point that is nearest the camera.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			hitInfo.collider = Host.Running (Host.objects.ToList ()).OfType<Collider> ().Where (c => c.Holds (ray.origin)).OrderBy (c => c.transform.position.z).FirstOrDefault ();
			return hitInfo.collider != null;
		}
	}

	/// <summary>A 2D box around its object's position; z is left out.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		/// <summary>One fixed step (0.02 s) of the force.</summary>
		public void AddForce (Vector2 force) { velocity = new Vector2 (velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f); }
	}
}
