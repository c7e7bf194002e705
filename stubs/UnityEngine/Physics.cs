// Stand-in for Unity 4's box colliders, Rigidbody.SweepTest and RaycastHit: axis-aligned boxes in
// world space, headless. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// World box as centre and half extents, from the object's position and scale.
		internal void WorldBox(out Vector3 c, out Vector3 h)
		{
			Vector3 s = transform.lossyScale;
			c = transform.position + Vector3.Scale(s, center);
			Vector3 w = Vector3.Scale(s, size);
			h = new Vector3(Math.Abs(w.x) / 2f, Math.Abs(w.y) / 2f, Math.Abs(w.z) / 2f);
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 c1, h1, c2, h2;
			WorldBox(out c1, out h1);
			other.WorldBox(out c2, out h2);
			return Math.Abs(c1.x - c2.x) < h1.x + h2.x && Math.Abs(c1.y - c2.y) < h1.y + h2.y && Math.Abs(c1.z - c2.z) < h1.z + h2.z;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		// Sweeps this object's boxes along direction; the nearest other collider met within distance
		// is the hit. Boxes that already overlap at the start are not reported.
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			List<BoxCollider> others = Engine.Colliders(null);
			foreach (BoxCollider own in Engine.Colliders(gameObject))
			{
				Vector3 c1, h1;
				own.WorldBox(out c1, out h1);
				foreach (BoxCollider other in others)
				{
					if (other.gameObject == gameObject || own.Overlaps(other)) continue;
					Vector3 c2, h2;
					other.WorldBox(out c2, out h2);
					float enter = 0f, exit = float.MaxValue;
					if (!Slab(c1.x, h1.x + h2.x, c2.x, direction.x, ref enter, ref exit)) continue;
					if (!Slab(c1.y, h1.y + h2.y, c2.y, direction.y, ref enter, ref exit)) continue;
					if (!Slab(c1.z, h1.z + h2.z, c2.z, direction.z, ref enter, ref exit)) continue;
					if (enter < exit && enter <= distance && enter < best)
					{
						best = enter;
						hitInfo.collider = other;
					}
				}
			}
			return hitInfo.collider != null;
		}

		// Narrows [enter, exit] to the times at which the moving centre is within reach on one axis.
		static bool Slab(float from, float reach, float target, float d, ref float enter, ref float exit)
		{
			if (d == 0f) return Math.Abs(from - target) < reach;
			float t1 = (target - reach - from) / d, t2 = (target + reach - from) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return true;
		}
	}
}
