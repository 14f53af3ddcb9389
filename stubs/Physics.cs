// A stand-in for Unity's physics, not Unity: box colliders, rays and trigger contacts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The world box: the axis-aligned bounds of the eight turned corners.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f);
				Vector3 p = transform.position + transform.rotation * (center + new Vector3(corner.x * size.x, corner.y * size.y, corner.z * size.z));
				min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
				max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
			}
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.Active())
				boxes.AddRange(go.components.FindAll(c => c is BoxCollider).ConvertAll(c => (BoxCollider)c));
			return boxes;
		}

		/// <summary>Every box the ray enters within maxDistance; a box the ray starts inside is not hit.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (BoxCollider box in Boxes())
			{
				// Uses the axis-aligned bounds of a turned box, so a ray can hit the empty corners
				// around it; Unity tests the turned box itself.
				box.Bounds(out Vector3 min, out Vector3 max);
				float enter = float.MinValue, leave = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (System.Math.Abs(d[i]) < 1e-9f)
					{
						if (origin[i] < min[i] || origin[i] > max[i])
							leave = float.MinValue;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					leave = System.Math.Min(leave, System.Math.Max(t1, t2));
				}
				if (enter > 0 && enter <= leave && enter <= maxDistance)
					hits.Add(new RaycastHit { point = origin + d * enter, collider = box });
			}
			return hits.ToArray();
		}

		/// <summary>Boxes that begin to overlap send OnTriggerEnter to the scripts of both objects.</summary>
		internal static void Contacts()
		{
			// Any two overlapping boxes count, with no trigger flag or Rigidbody needed, whereas
			// Unity requires both before it sends OnTriggerEnter.
			List<BoxCollider> boxes = Boxes();
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			Vector3[] min = new Vector3[boxes.Count], max = new Vector3[boxes.Count];
			for (int i = 0; i < boxes.Count; i++)
				boxes[i].Bounds(out min[i], out max[i]);
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (min[i].x <= max[j].x && min[j].x <= max[i].x && min[i].y <= max[j].y && min[j].y <= max[i].y && min[i].z <= max[j].z && min[j].z <= max[i].z)
						now.Add((boxes[i], boxes[j]));
			foreach ((Collider a, Collider b) in now)
				if (!Engine.touching.Contains((a, b)))
				{
					foreach (Component c in a.gameObject.components.ToArray())
						Engine.Send(c, "OnTriggerEnter", b);
					foreach (Component c in b.gameObject.components.ToArray())
						Engine.Send(c, "OnTriggerEnter", a);
				}
			Engine.touching = new HashSet<(Collider, Collider)>(now);
		}
	}
}
