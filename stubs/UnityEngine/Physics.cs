// Stand-in of the Unity engine (not Unity itself): box colliders, ray casts and an orthographic
// camera; no physics engine.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// An axis-aligned box around the object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public bool isTrigger;

		private Vector3 min
		{
			get { return transform.position + center - size * 0.5f; }
		}

		private Vector3 max
		{
			get { return transform.position + center + size * 0.5f; }
		}

		internal bool Contains(Vector3 point)
		{
			return Overlaps(point, point);
		}

		internal bool Overlaps(Collider other)
		{
			return Overlaps(other.min, other.max);
		}

		private bool Overlaps(Vector3 otherMin, Vector3 otherMax)
		{
			for (int i = 0; i < 3; i++)
			{
				if (otherMax[i] < min[i] || otherMin[i] > max[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Distance along a unit direction at which the ray enters the box, or -1 when it misses.
		/// </summary>
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			float near = 0f, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1f;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest solid collider active in the hierarchy within maxDistance; triggers and a
		/// collider that holds the origin are passed through.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (Collider collider in Engine.Active<Collider>().Where(c => !c.isTrigger && !c.Contains(origin)))
			{
				float distance = collider.Enter(origin, direction);
				if (distance >= 0f && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = collider;
					hitInfo.point = origin + direction * distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// Orthographic camera: a screen pixel is world x, y, and rays go along +z.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}
}
