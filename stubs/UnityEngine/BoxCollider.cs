// Stand-in for the engine's BoxCollider: an axis-aligned box of size, around center, scaled with
// the object.
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 mid = transform.position + Vector3.Scale(scale, center);
            Vector3 half = Vector3.Scale(scale, size) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = mid - half;
            max = mid + half;
        }
    }
}
