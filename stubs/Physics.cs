// Stand-in for the game engine's (UnityEngine's) colliders, raycasts and camera: plain axis-aligned
// boxes and an orthographic camera; not the engine.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			var d = transform.position - other.transform.position;
			var s = (size + other.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}

		/// <summary>How far along the ray it is hit, or -1.</summary>
		internal float Distance(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			var o = ray.origin - transform.position;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] / 2, d = ray.direction[i];
				if (Math.Abs(d) < 1e-6f)
				{
					if (Math.Abs(o[i]) > half)
						return -1;
					continue;
				}
				float t1 = (-half - o[i]) / d, t2 = (half - o[i]) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			foreach (var c in Engine.components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy))
			{
				var d = c.Distance(ray);
				if (d >= 0 && (hit.collider == null || d < hit.distance))
					hit = new RaycastHit { collider = c, distance = d };
			}
			return hit.collider != null;
		}
	}

	/// <summary>Orthographic, looking along its forward; orthographicSize is half the screen's height.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera mainCamera { get { return Engine.components.OfType<Camera>().FirstOrDefault(c => c.gameObject.activeInHierarchy); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			var point = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 0);
			return new Ray(transform.position + transform.rotation * point, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
		}
	}
}
